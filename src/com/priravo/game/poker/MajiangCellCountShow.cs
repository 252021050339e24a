/*
 * Shows the number left for a tile as total minus the count recorded for its cleared code, e.g. 4
 * - 3 = 1, in whichever text and image displays are assigned. The base setter runs only when the
 * code changes, but the count is refreshed on every call.
 */
using UnityEngine;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker
{
	public class MajiangCellCountShow : MajiangCellShowStat
	{
		[SerializeField]
		private UnityEngine.UI.Text numText;
		[SerializeField]
		private ImageString imageNum;
        [SerializeField]
        private int total=4;
		public override void setPokerCode (short code)
		{
			if(pokerCode != code)
			{
				base.setPokerCode (code);
			}
			short pokercode = Poker.getClearPokerCode(code);
			int t=total - PokerStatDataCenter.pokerCountDic.getData(pokercode);
            if (numText != null)
            {
				numText.text =t.ToString();
            }

            if (imageNum != null)
            {
			
				imageNum.setValue(t.ToString());
            }
		}

		

	}
}
