/*
 * Wraps MajiangHuChecker in an MJFilterChecker over the serialized filterTypes, 1024 and 2048 by
 * default. The wrapper is created on first use and reused, so later edits to filterTypes are not
 * seen.
 */
using UnityEngine;
using com.priravo.game.poker.core;
using com.priravo.game.poker.majiang;

namespace com.priravo.game.poker.ui
{
	public class UIFilterMajiangHuPaiChecker : UIMajiangHuPaiChecker
	{
		[SerializeField]
		private int[] filterTypes = new int[] { 1024, 2048 };
		
		private MJFilterChecker checkerFilter;
		
		protected override AbstractPokerTypeChecker getChecker()
		{
			if (checkerFilter == null)
			{
				checkerFilter = new MJFilterChecker(MajiangHuChecker.instance, filterTypes);
			}
			return checkerFilter;
		}
	}
}
