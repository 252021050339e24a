/*
 * Admin view of a roulette table's int array, with fixed slots for game state, winning number,
 * open mode and per-colour bet totals. getInfo formats the bets as a three-line money summary.
 */
using UnityEngine;
using com.priravo.pdp;

namespace com.priravo.admin.data
{
	public class RouletteTableAdminData : AbstractProtocalDataParser
	{
		public RouletteTableAdminData ()
		{
		}

		public RouletteTableAdminData (int[] data)
		{
			setData (data);
		}

		public override string getInfo ()
		{
			// Colour indices are red 2, green 0 and black 1, so the lines read rawData[6],
			// rawData[4] and rawData[5].
			return "红:" + GameUnitConversion.getMoneyString (getColorBets (2)) + "\n绿:"
			+ GameUnitConversion.getMoneyString (getColorBets (0)) + "\n黑:"
			+ GameUnitConversion.getMoneyString (getColorBets (1));
		}

		public int getColorBets (int colorIndex)
		{
			if (rawData != null) {
				return rawData [4 + colorIndex];
			}
			return 0;
		}

		public int getGameStat ()
		{
			if (rawData == null) {
				return 0;
			}
			return rawData [1];
		}

		public int getOpenNum ()
		{
			if (rawData == null) {
				return 0;
			}
			return rawData [2];
		}

		public bool getOpenMode ()
		{
			if (rawData == null) {
				return false;
			}
			// Only the value 1 counts as true.
			return rawData [3] == 1;
		}

		/// <summary>
		/// Returns a fresh parser with no data rather than a copy of this one's rawData.
		/// </summary>
		public override AbstractProtocalDataParser newInstance ()
		{
			return new RouletteTableAdminData ();
		}
	}
}
