/*
 * Renders a zipai card by choosing a sprite from its poker code's value and style.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker
{
	public class ZipaiCell : OneImagePokerCell
	{
		[SerializeField]
		Sprite[] pockers;
		[SerializeField]
		Sprite closePoker;
		[SerializeField]
		Image cell;
		
		public override void setPokerCode(short code)
		{
			base.setPokerCode(code);

			short v = core.Poker.getPokerValue(code);
			if(v == 0){
				cell.sprite = closePoker;
				return;
			}
			short s = core.Poker.getPokerStyle(code);
			// Ten sprites per style: style 1, value 3 picks index 12.
			cell.sprite = pockers[v - 1 +  s * 10];
		}
	}
}
