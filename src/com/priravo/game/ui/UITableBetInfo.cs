/*
 * Fills the ante, max bet and current pool texts for a room from PokerBetDataCenter, formatted by
 * GameUnitConversion.getScoreString. All of them are blanked when the room has no bet data, and
 * any unassigned text is skipped.
 */
using com.priravo.game.message;
using com.priravo.game.poker;
using com.priravo.game.poker.message;
using com.priravo.net;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.ui
{
public class UITableBetInfo : MonoBehaviour
{
	[SerializeField]
	Text antsText;
	[SerializeField]
	Text maxBetText;
	[SerializeField]
	Text currentBetPoolText;

	public void setRoomID(int roomID)
	{
			// Values are read once per call, so the method has to be called again to refresh.
			MsgPokerBetTableInfo msg=PokerBetDataCenter.instance.getData(roomID);

			if(msg!=null)
			{
				if(antsText!=null)
				{
					antsText.text=GameUnitConversion.getScoreString(msg.currentAntes);
				}
				
				if(maxBetText!=null)
				{
					maxBetText.text=GameUnitConversion.getScoreString(msg.maxBet);
				}
				
				if(currentBetPoolText!=null)
				{
					currentBetPoolText.text=GameUnitConversion.getScoreString(msg.currentBets);
				}
			}
			else
			{
				if(antsText!=null)
				{
					antsText.text=string.Empty;
				}
				
				if(maxBetText!=null)
				{
					maxBetText.text=string.Empty;
				}
				
				if(currentBetPoolText!=null)
				{
					currentBetPoolText.text=string.Empty;
				}
			}
	}
}
}
