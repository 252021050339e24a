/*
 * DDZ game stat codes: even steps from dealing (4) through jiao fen, jia bei, chu pai and
 * settlement to wait (14), with start, end and ready taken from AbstractGameStat.
 */
namespace com.priravo.game.poker.ddz
{
	public class PokerDdzGameStat
	{
		public const byte START = AbstractGameStat.START;		//2;
		public const byte UPDATE_POKERS = 4;					//发牌和显示抢地主最高分倍数
		public const byte JIAO_FEN = 6;							//叫分过程中
		public const byte JIA_BEI = 8;      					//叫倍过程中
		public const byte CHU_PAI = 10;							//出牌过程中
		public const byte JIE_SHUAN = 12;						//结算
		public const byte WAIT = 14;                                           //等待
		public const byte END = AbstractGameStat.END;          //16; 	 	//游戏结束
		public const byte READY = AbstractGameStat.READY;   //0;     		//准备状态
	}
}
