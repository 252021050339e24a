/*
 * Builds the outgoing BUY_GOODS request, writing mallTag, goodsID and num as ints, followed by the
 * accounts and reg strings.
 */
using com.priravo.net;

namespace com.priravo.gate.message
{
	public class MsgBuyGoods : OnlyWriteMessage
	{
		int mallTag;	// 商城标签 0为闲游街币商城 1为棋牌游戏币商城
		int goodsID;
		int num;
		string accounts;
		string reg;
		/// <summary>
		/// This constructor leaves mallTag at its default of 0, which is still written first.
		/// </summary>
		public MsgBuyGoods (int goodsID, int num, string accounts, string reg)
		{
			this.goodsID = goodsID;
			this.num = num;
			this.accounts = accounts;
			this.reg = reg;
			protocalCode = GameProtocolCode.BUY_GOODS;
		}
		/// <summary>
		/// 商城添加标签
		/// </summary>
		/// <param name="goodsID">Goods ID.</param>
		/// <param name="num">Number of goods.</param>
		/// <param name="accounts">Accounts.</param>
		/// <param name="reg">Reg.</param>
		/// <param name="mallTag">Mall tag. 0 为闲游街币商城 1 为棋牌游戏币商城</param>
		public MsgBuyGoods (int goodsID, int num, string accounts, string reg, int mallTag)
		{
			this.goodsID = goodsID;
			this.num = num;
			this.accounts = accounts;
			this.reg = reg;
			this.mallTag = mallTag;
			protocalCode = GameProtocolCode.BUY_GOODS;
		}
		public override byte[] write (ByteBufferV0 buf)
		{
			// The writes and ToArray happen under a lock on the buffer, so another writer locking
			// the same buffer cannot interleave with them.
			lock (buf) {
			
				buf.WriteInt(mallTag);
				buf.WriteInt (goodsID);
				buf.WriteInt (num);
				writeString (accounts, buf);
				writeString (reg, buf);
				return buf.ToArray ();
			}
		}
	}
}
