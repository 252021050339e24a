/*
 * Chooses the checker from serialized getters by MajiangConfig.HuCheckIndex. An index at or past
 * the end falls back to 0, so index 5 with three getters uses the first.
 */
using UnityEngine;
using com.priravo.game.poker.core;
using com.priravo.game.poker.majiang;
using com.priravo.game.ui;

namespace com.priravo.game.poker.ui
{
	public class ServerSettingMajiangHuPaiChecker : UIMajiangHuPaiChecker
	{
		[SerializeField]
		private AbstractHuCheckerGetter[] huCheckers;

		protected override AbstractPokerTypeChecker getChecker()
		{
			int index = MajiangConfig.HuCheckIndex;
			if (index >= huCheckers.Length)
			{
				index = 0;
			}
            
            
			return huCheckers[index].getChecker();
		}
	}
}
