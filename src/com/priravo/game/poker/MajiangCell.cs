/*
 * Shows a tile as one sprite. Value 0 gives the face-down sprite; otherwise the index is (value -
 * 1) + style * 9, so value 3 of style 1 uses sprite 11.
 */
using UnityEngine;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker
{
	public class MajiangCell : OneImagePokerCell
	{
		[SerializeField]
		private UnityEngine.UI.Image cell;
		[SerializeField]
		private Sprite[] pockers;
		[SerializeField]
		private Sprite closePoker;

		public override void setPokerCode(short code)
		{
			base.setPokerCode(code);
			short pokerValue = Poker.getPokerValue(code);
			if(pokerValue == 0)
			{
				cell.sprite = closePoker;
			}
			else
			{
				short pokerStyle = Poker.getPokerStyle(code);
				cell.sprite = pockers[(pokerValue - 1) + pokerStyle * 9];
			}
		}
	}
}
