/*
 * Registers the cell with PokerCellStatMaker whenever its tile code changes and unregisters it in
 * resetStat, which OnDestroy also calls. statContainer is exposed through getStatContianer.
 */
using UnityEngine;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker
{
	public class MajiangCellShowStat : MajiangCell2
	{
		[SerializeField]
		private Transform statContainer;
		
		void OnDestroy()
		{
			resetStat();
		}

		public override void setPokerCode (short code)
		{
			if(pokerCode != code)
			{
				base.setPokerCode (code);
				PokerCellStatMaker.Reg(this);
			}
		}

		public override Transform getStatContianer ()
		{
			return statContainer;
		}

		public override bool resetStat ()
		{
			PokerCellStatMaker.UnReg(this);
			return base.resetStat();
		}
	}
}
