/*
 * Returns the shared KDDMajiangHuChecker instance as the checker for this UIMajiangHuPaiChecker.
 */
using UnityEngine;
using com.priravo.game.poker.core;
using com.priravo.game.poker.majiang;

namespace com.priravo.game.poker.ui
{
	public class UIKDDMajiangHuPaiChecker : UIMajiangHuPaiChecker
	{
		protected override AbstractPokerTypeChecker getChecker()
		{
			return KDDMajiangHuChecker.instance;
		}
	}
}
