/*
 * Removes the CODE_FENG_ZHONG tiles from the hand and drawn-tile lists returned by the base
 * controller, so later checks see only the other tiles.
 */
using UnityEngine;
using com.priravo.game.poker;
using com.priravo.game.poker.core;

namespace com.priravo.game.majiang.ui
{
	public class UIHongZhongMajiangControler : MyMaJiangUI
	{
		private short[] hongZhongPokers = new short[]{Majiang.CODE_FENG_ZHONG};

		protected override short[] getMyHandPokers ()
		{
			short[] pokers = base.getMyHandPokers ();
			if(pokers != null)
			{
				pokers = PokerUtils.getSubSamePokers(pokers, hongZhongPokers, MajiangSort.majiangSorter);
			}
			return pokers;
		}

		protected override short[] getMoPaiPokers ()
		{
			short[] pokers = base.getMoPaiPokers ();
			if(pokers != null)
			{
				pokers = PokerUtils.getSubSamePokers(pokers, hongZhongPokers, MajiangSort.majiangSorter);

				// A drawn list that holds nothing else becomes null rather than an empty array.
				if(pokers == null || pokers.Length == 0)
				{
					return null;
				}
				return pokers;
			}
			return null;
		}
	}

}
