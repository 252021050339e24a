/*
 * Returns the shared MajiangHuChecker instance, unfiltered, as the checker for this
 * UIMajiangHuPaiChecker.
 */
using UnityEngine;
using com.priravo.game.poker.core;
using com.priravo.game.poker.majiang;

namespace com.priravo.game.poker.ui
{
	public class UIAllMajiangHuPaiChecker : UIMajiangHuPaiChecker
	{
		protected override AbstractPokerTypeChecker getChecker()
		{
			return MajiangHuChecker.instance;
		}
	}
}
