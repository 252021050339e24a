/*
 * Shows this object only to the owner of the current room while the table is in game state 1 or 14
 * and the round is at most allowCloseMinRound; in every other case it hides itself. Start
 * subscribes to table state changes always, and to room changes only when keepChange is set, then
 * runs the check once so the first state is right.
 */
using UnityEngine;
using com.priravo.game.message;
using com.priravo.room.message;


public class UIColseRoom : MonoBehaviour
{

	[SerializeField]
	private bool keepChange = false;
	[SerializeField]
	private int allowCloseMinRound = 0;



	void Start ()
	{	
		GameTable.instance.onTableGameStatChange += onTableGameStatChange;
		if(keepChange){			
			GameDataCenter.onMyRoomChange += onMyRoomChange;
		}
		onMyRoomChange();
	}

	void OnDestroy ()
	{

		if(keepChange){			
			GameDataCenter.onMyRoomChange -= onMyRoomChange;
		}
		GameTable.instance.onTableGameStatChange -= onTableGameStatChange;
	}


	void onTableGameStatChange ()
	{
		changeShow ();
	}

	private void onMyRoomChange ()
	{
		changeShow();
	}

	private void changeShow(){
		MsgRoomInfo roomInfo = GameDataCenter.roomDataCenter.getData (GameDataCenter.getCurrentRoomID ());
		if ( roomInfo != null && roomInfo.ownerID == GameDataCenter.getUserID () && GameTable.instance.getTableGameStat() != null) {
			int stat = GameTable.instance.getTableGameStat().getGameStat();
			if(stat == 1 || stat == 14){
                if (GameTable.instance.getTableGameStat().getGameRound() <= allowCloseMinRound)
                {
                    gameObject.SetActive(true);
                    return;
                }
			}
		}
		// Hiding does not remove the handlers, so a later table or room change can show the object
		// again. Example: with allowCloseMinRound 0 the object shows only while the round is 0 or
		// below.
		gameObject.SetActive (false);
	}
}
