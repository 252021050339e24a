/*
 * Shows a tile as a background plus a face image. Value 0 hides the face and uses the closed
 * background. Otherwise the open background is shown with face sprite (value - 1) + style * 9, so
 * value 1 of style 2 uses sprite 18.
 */
using UnityEngine;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker
{
	public class MajiangCell2 : TwoImagePokerCell
	{
		[SerializeField]
		private UnityEngine.UI.Image cell;
		[SerializeField]
		private Sprite[] pockers;
		[SerializeField]
		private Sprite closePokerBg;
		[SerializeField]
		private Sprite openPokerBg;

		public override void setPokerCode(short code)
		{
			base.setPokerCode(code);
			short pokerValue = Poker.getPokerValue(code);
			if(pokerValue == 0)
			{
				cell.gameObject.SetActive(false);
				bgImage.sprite = closePokerBg;
			}
			else
			{
				bgImage.sprite = openPokerBg;
				short pokerStyle = Poker.getPokerStyle(code);
				cell.gameObject.SetActive(true);
				cell.sprite = pockers[(pokerValue - 1) + pokerStyle * 9];
			}
		}
	}
}
