/*
 * Base view for one seat on the game result screen. Given a MsgGameAccountMul, it shows the seat's
 * user, win/lose/tie tags and formatted score, each read at seatIndex from the message arrays.
 * Subclasses override setGameResult and call this version first. A null message clears the user
 * and, with hideNoData, hides the view.
 */
using com.priravo.game.poker.message;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.ui
{
	public class UIWinLoseSeat : MonoBehaviour
	{
		[SerializeField]
		protected UserInfo userInfo;

		[SerializeField]
		protected int seatIndex;
		
		[SerializeField]
		Text winScoreText;
		
		//输赢
		[SerializeField]
		GameObject[] winTags;
		[SerializeField]
		GameObject[] loseTags;
		[SerializeField]
		GameObject[] tiedTags;
		
		[SerializeField]
		UIGameSeatStataticsItem gameSeatStataticsItem;
		
		[SerializeField]
		bool hideNoData;
		
		/// <summary>
		/// Sets the seat before the virtual update, so overrides see the new index.
		/// </summary>
		public void setGameResult (MsgGameAccountMul accountMsg, int seatIndex)
		{
			this.seatIndex = seatIndex;
			setGameResult (accountMsg);
		}
		
		public virtual void setGameResult (MsgGameAccountMul accountMsg)
		{
			if (gameSeatStataticsItem != null) {
				gameSeatStataticsItem.setSeatIndex (seatIndex);
			}
			
			if (accountMsg != null) {
			
				if (hideNoData) {
					// Visible only when the seat has a positive user id.
					bool active = (accountMsg.userIDs != null) && (accountMsg.userIDs.Length > seatIndex) && (accountMsg.userIDs [seatIndex] > 0);
					gameObject.SetActive (active);
				}
			
				if (userInfo != null&&accountMsg.userIDs!=null&&accountMsg.userIDs.Length>seatIndex) {
					userInfo.setUserID (accountMsg.userIDs [seatIndex]);
				}
				
				// Example: a result of -5 shows loseTags and hides the win and tied tags.
				if (accountMsg.gameResults.Length > seatIndex) {
					showGameObject (winTags, accountMsg.gameResults [seatIndex] > 0);
					showGameObject (loseTags, accountMsg.gameResults [seatIndex] < 0);
					showGameObject (tiedTags, accountMsg.gameResults [seatIndex] == 0);
				}
				
				// Each array is bounds-checked against seatIndex on its own, so a short array
				// leaves only that part unchanged.
				if (accountMsg.scores.Length > seatIndex) {
					if (winScoreText != null) {
						winScoreText.text = GameUnitConversion.getScoreString (accountMsg.scores [seatIndex]);
					}
				}
			} else {
				if (userInfo != null) {
					userInfo.setUserID(0);
				}
				
				if (hideNoData) {
					gameObject.SetActive(false);
				}
			}
		}
		
		/// <summary>
		/// Sets every object in the group to the same state.
		/// </summary>
		void showGameObject (GameObject[] gObjs, bool mode)
		{
			if (gObjs != null) {
				for (int i=0; i<gObjs.Length; i++) {
					gObjs [i].SetActive (mode);
				}
			}
		}
	}

}
