/*
 * Builds the set of hint services for thirteen-card play. The constructor passes each finder to
 * regService together with the PokerTypes constant it should report from getPokerServiceType.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;


namespace com.priravo.game.poker.thirtween.core.services
{
	/// <summary>
	/// 13张牌过水玩法
	/// </summary>
	public class ThirtweenPokerServiceManager:AbstractPokerServiceManager
	{
		/// <summary>
		/// Shared instance. Because the constructor is public, further managers can still be
		/// created, and each one registers its own finders.
		/// </summary>
		public static readonly ThirtweenPokerServiceManager instance=new ThirtweenPokerServiceManager();
		public ThirtweenPokerServiceManager()
		{
			// Fourteen finders are registered, one per constant, in the order listed here.
			regService(new ThirtweenFindDui1d1Service(PokerTypes.TYPE_DUI_YI_DA_YI));
			regService(new ThirtweenFindDui1d3Service(PokerTypes.TYPE_DUI_YI_DA_SAN));
			regService(new ThirtweenFindDui2d1Service(PokerTypes.TYPE_LIANGDUI_DA_YI));
			regService(new ThirtweenFindTiao3Service(PokerTypes.TYPE_SANTIAO));
			regService(new ThirtweenFindTiao3d2Service(PokerTypes.TYPE_SANTIAO_DAI_DUI));
			regService(new ThirtweenFindTiao5Service(PokerTypes.TYPE_FOUR_A));
			regService(new ThirtweenFindShun5Service(PokerTypes.TYPE_SHUN));
			regService(new ThirtweenFindTongHua5Service(PokerTypes.TYPE_TONGHUA));
			regService(new ThirtweenFindTongHua5DuiService(PokerTypes.TYPE_TONGHUA_DUI));
			regService(new ThirtweenFindTongHua5DDuiService(PokerTypes.TYPE_TONGHUA_DDUI));
			regService(new ThirtweenFindTongHuaShun3Service(PokerTypes.TYPE_TONGHUASHUN3));
			regService(new ThirtweenFindTongHuaShun5Service(PokerTypes.TYPE_TONGHUASHUN5));
			regService(new ThirtweenFindHuLuService(PokerTypes.TYPE_HULU));
			regService(new ThirtweenFindTieZhiService(PokerTypes.TYPE_TIEZHI));
		}
	}
}
