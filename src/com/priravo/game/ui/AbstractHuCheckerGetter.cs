/*
 * Base component for serialized getters that supply an AbstractPokerTypeChecker, as picked by
 * ServerSettingMajiangHuPaiChecker.
 */
using UnityEngine;
using com.priravo.game.poker.core;

namespace com.priravo.game.ui
{
	public abstract class AbstractHuCheckerGetter : MonoBehaviour, IMajiangHuChecker
	{
		public abstract AbstractPokerTypeChecker getChecker();
    }
}
