/*
 * Shared store of bet table info looked up by room, plus raise settings: a maximum, a step and a
 * list of presets. Each setter calls its listener right away on the caller's thread. getSeatBets
 * gives 0 when the room, its seat array or that seat is missing.
 */
using UnityEngine;
using com.priravo.game.poker.message;
using com.priravo.utils;

namespace com.priravo.game.poker
{
	public class PokerBetDataCenter : DataCenter<MsgPokerBetTableInfo>
	{
		public static PokerBetDataCenter instance = new PokerBetDataCenter();
		
		public OnIntEvent onAddBetMaxChange;
		public OnIntEvent onBetStepChange;


		/// <summary>
		/// Starts at -1 and the step at 1 until the setters change them.
		/// </summary>
		private int addBetMax = -1;
		
		private int addBetStep = 1;
		private int[] addBetConfigs;
		
		public OnEvent onAddBetConfigChange;
		
		
		public int[] getAddBetConfigs ()
		{
			return addBetConfigs;
		}
		
		public void setAddBetConfigs (int[] configs)
		{
			addBetConfigs = configs;
			if (onAddBetConfigChange != null) {
				onAddBetConfigChange ();
			}
		}

		public void setAddBetMax (int value)
		{
			this.addBetMax = value;
			if(onAddBetMaxChange != null)
				onAddBetMaxChange(addBetMax);
		}
		public void setBetStep (int value)
		{
			this.addBetStep = value;
			if(onBetStepChange != null)
				onBetStepChange(addBetStep);
		}
		
		public int getAddBetMax ()
		{
			return addBetMax;
		}
		
		public int getBetStep ()
		{
			return addBetStep;
		}
		
		
		public int getSeatBets (int roomID, int seatIndex)
		{
			MsgPokerBetTableInfo betTable = getData (roomID);
			if (betTable != null) {
				if (betTable.seatBets != null && betTable.seatBets.Length > seatIndex) {
					return betTable.seatBets [seatIndex];
				}
			}
			return 0;
		}
	}
	

}
