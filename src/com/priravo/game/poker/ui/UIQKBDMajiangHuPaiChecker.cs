/*
 * Hu-card checker UI that always checks with the shared QKBDMajiangHuChecker instance.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.majiang;

namespace com.priravo.game.poker.ui
{
	public class UIQKBDMajiangHuPaiChecker : UIMajiangHuPaiChecker
	{
		public UIQKBDMajiangHuPaiChecker ()
		{
		}

		protected override AbstractPokerTypeChecker getChecker ()
		{
			return QKBDMajiangHuChecker.instance;
		}
	}
}
