/*
 * Bit flags for a mahjong seat's status, added to the base player flags so one int can hold
 * several allowed actions at once, plus masks that group them.
 */
using UnityEngine;

namespace com.priravo.game.poker
{
	/// <summary>
	/// PASS, DA, PENG and HU repeat the base class values, so a name from either class tests the
	/// same bit.
	/// </summary>
	public class MajiangGamePlayerStat : PokerGamePlayerStat
	{
		//可操作的牌。
		//取消操作。
		//没吃、碰、杠牌。
		public const int PASS = 0x100;
		//能出牌，（能炒牌）
		public const int DA = 0x200;
		
		//吃，可显示碰牌面板和取消按钮。
		public const int CHI = 0x400;
		//碰，可显示吃，可显示吃牌面板和取消按钮,碰操作完之后也可以听牌显示听牌面板
		public const int PENG = 0x800;
		//杠,可显示碰杠面板和取消按钮。
		public const int GANG = 0x1000;

		/// <summary>
		/// Ready-hand prompt bit; a hand already declared ready uses the separate TINGED bit.
		/// </summary>
		public const int TING = 0x2000;
		//可胡牌。E.G,糊
		public const int HU = 0x4000;
		//碰后听牌。
		public const int PENG_TING = 0x8000;
		//	 吃后听牌
		public const int CHI_TING = 0x10000;
		
		public const int GANG2 = 0x80000;	//杠后扣
		
		//摸牌
		public const int MO = 0x100000;
		
		//麻将操作相关状态。
		public const int ALL_UI_STAT = CHI
			+ PENG + GANG + TING + HU + PENG_TING + CHI_TING + PASS + DA;

		//碰杠之后必要移除的
		public const int CPG_LATER_REMOVE_STAT = GANG + PENG + TING + HU + PENG_TING + CHI_TING + CHI + PASS;
		
		//麻将每轮检查
		public const int OUT_ROUND_CHECKS = HU | TING | PENG_TING | CHI_TING | PENG | CHI | GANG; //把允许放铳的玩家查到

		//比如，以听牌状态听牌了之后为TING_ED状态，无其他操作。
		//手牌检查结果
		public const int TINGED = 0x2000000;
	}
}
