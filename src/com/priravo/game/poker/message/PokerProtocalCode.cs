/*
 * Message codes shared with the server, as short constants. Each reader class sets protocalCode to
 * its value here (for example 1006, 1010, 1015, 1024), so a code and its reader's constructor must
 * change together.
 */
namespace com.priravo.game.poker.message
{
	public class PokerProtocalCode
	{
		//大厅相关

		/**
		 * 发把牌or明牌
		 */
		public const short X_POKERS = 1006;
		/**
		 * 新一局开始
		 */
		public const short NEW_GAME = 1008;
		/**
		 * 更新纸牌
		 */
		public const short UPDATE_POKERS = 1010;
		/**
		 * 更新纸牌数量
		 */
		public const short UPDATE_POKERS_COUNT = 1011;
		
		public const short UPDATE_POKERS_STAT = 1012;
		
		public const short UPDATE_POKERS_WEIPAI_SEAT = 1013;
		/**
		 * 纸牌状态
		 */
		public const short GAME_STAT = 1015;
		/**
		 * 一回合出牌完成
		 */
		public const short CHU_PAI = 1020;
		/**
		 * 重新生成牌块通知UI切分牌
		 */
		public const short COMBINATION_RESET_UI_NOTE = 1021;
		/**
		 * 新生成牌块
		 */
		public const short COMBINATION = 1022;
		/**
		 * 删除多个组合牌
		 */
		public const short COMBINATION_UI_NOTE = 1023;
		/**
		 * 删除一个组合牌
		 */
		public const short COMBINATION_REMOVE = 1024;
		/**
		 * 删除多个组合牌
		 */
		public const short COMBINATION_REMOVE_UI_NOTE = 1025;
		/**
		 * 清理出牌区
		 */
		public const short CLEAR_CHU_PAI = 1026;

		public const short XIA_ZHUANG = 1030;

		public const short AUTO_MODE = 1040;
		
		/**
		 * 游戏正常结束结算每局游戏
		 */
		public const short GAME_ACCOUNT_MUL = 1048;
		
		/**
		 * 游戏结束结算
		 */
		public const short GAME_ACCOUNT = 1050;
		
		/**
		 * 游戏玩家比牌
		 */
		public const short PK_RESULT = 1052;
		
		/**
		 * 下注信息，庄，闲，倍数
		 */
		public const short POKER_BET_INFO = 1060;
		/**
		 * 闲家／庄家下注
		 */
		public const short POKER_BET = 1062;
		
		/**
		 * 下注追加，地龙开放
		 */
		public const short POKER_BET_APPAND_STAT = 1064;
		
		/**
		 * 下注追加
		 */
		public const short POKER_BET_APPAND = 1066;

		
		/**
		 * 更新最大可幼稚筹码
		 */
		public const short POKER_MAX_ADD_BET=1070;
		
		/**
		 * 加注步长
		 */
		public const short POKER_ADD_BET_STEP=1072;
		
		/**
		 * 加注步长
		 */
		public const short POKER_ADD_BET_CONFIG=1074;
		
		
		/**
		 * 通知抢庄
		 */
		public const short POKER_QIANG_ZHUANG=1080;
		
		
		/**
		 * 显示摇色子界面
		 */
		public const short SEZI_UI_STAT=1100;
		
		/**
		 * 摇色子
		 */
		public const short SEZI_THROW=1102;
		

		public const short SEZI_RESULT=1104;

		/// <summary>
		/// From here on, codes move to the 2000s for DDZ-prefixed messages, the 3000s for
		/// MAJIANG-prefixed ones, and 4100. The values are spaced out, mostly by two, not packed.
		/// </summary>
		public const short DDZ_JIAO_FEN = 2010;
		
		public const short DDZ_JIAO_FEN_UI_STAT=2012;
		/**
		 * 斗地主游戏状态
		 */
		public const short DDZ_GAME_STAT=2020;
		
		/**
		 * 加倍，1:加倍，0:不加倍，-1:强制加倍
		 */
		public const short DDZ_JIA_BEI = 2030;
		
		/// <summary>
		/// Equals DDZ_GAME_STAT (2020), so a switch on the code alone cannot tell the two apart or
		/// list both as case labels.
		/// </summary>
		public const short PDK_GAME_STAT = 2020;

		public const short MAJIANG_QUE = 3000;
		public const short MAJIANG_QUE_UI_STAT = 3002;

		public const short MAJIANG_SWITCH_POKER_START=3003;
		public const short MAJIANG_SWITCH_POKER_UI_STAT=3004;
		public const short MAJIANG_SWITCH_POKER=3006;

		/**
		 * 请求配置创建胡牌检测器的索引（目前从3开始新添加）
		 */
		public const short MAJIANG_CONFIG_HU_CHECKER_INDEX=3100;

		public const short MAJIANG_GS_FILTER31=3101;
		
		/**
		 * 退筒and止下刀
		 */
		public const short TUI_TONG_ZHI_XIA_DAO = 4100;
	}
}
