/*
 * Shows or hides the vote-to-end button according to table state. It evaluates once at Start,
 * again on every table game state change, and also on room changes when keepChange is set.
 */
using com.priravo.room.message;
using UnityEngine;

/// <summary>
/// 牌局详细信息中的投票结束游戏按钮
/// </summary>
public class UIVoteEndGame : MonoBehaviour
{

		//已修改状态保持
		[SerializeField] bool keepChange;
		//牌桌轮数大于该值时允许关闭
		[SerializeField] int allowCloseMinRound;
		//true-游戏中显示投票按钮,false-反之
		[SerializeField] bool gamingShowMode=true;

		void Start ()
		{
				GameTable.instance.onTableGameStatChange += onTableGameStatChange;

				if (keepChange) {
						GameDataCenter.onMyRoomChange += onMyRoomChange;
				}

				onMyRoomChange ();
		}

		/// <summary>
		/// Removes the same handlers Start added, so keepChange must not change between the two
		/// calls.
		/// </summary>
		void OnDestroy ()
		{
				if (keepChange) {
						GameDataCenter.onMyRoomChange -= onMyRoomChange;
				}

				GameTable.instance.onTableGameStatChange -= onTableGameStatChange;
		}

		private void onTableGameStatChange ()
		{
				changeShow ();
		}

		private void onMyRoomChange ()
		{
			changeShow ();
		}

		void changeShow ()
		{
				MsgRoomInfo room;
				room = GameDataCenter.roomDataCenter.getData (GameDataCenter.getCurrentRoomID ());

				// Counts as in game only when room data and table stat both exist and the round
				// exceeds allowCloseMinRound. Example: with 0, round 1 qualifies, so
				// gamingShowMode true shows the button.
				if (room != null && GameTable.instance.getTableGameStat () != null && GameTable.instance.getTableGameStat ().getGameRound () > allowCloseMinRound) {
						this.gameObject.SetActive (gamingShowMode);
				} else {
					this.gameObject.SetActive (!gamingShowMode);
				}
		}	
}
