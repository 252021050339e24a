/*
 * One buy/exchange order as read from an ORDER reply: five ints, then the username, accounts, time
 * and mtime strings, in that order.
 */
using UnityEngine;
namespace com.priravo.admin.message
{
	public class MsgAdminOrderItem:com.priravo.net.AbstratMessage
	{
		public int id;
		public int buy;// 0换/1买
		public int money;
		public int goodsID;// 商品id
		public int goodsNum;
		public string username;
		public string accounts;
		public string time;
		public string mtime;
		
		public MsgAdminOrderItem ()
		{
			this.protocalCode = AdminProtocalCode.ORDER;
		}
		
		public override void read (ByteBufferV0 buf)
		{
			this.id = buf.ReadInt ();
			this.buy = buf.ReadInt ();
			this.money = buf.ReadInt ();
			this.goodsID = buf.ReadInt ();
			this.goodsNum = buf.ReadInt ();
			this.username = this.readString (buf);
			this.accounts = this.readString (buf);
			this.time = this.readString (buf);
			this.mtime = this.readString (buf);
		}

		/// <summary>
		/// Writes no body, so sending a fresh instance, as AdminExchange does, is a bare ORDER
		/// request.
		/// </summary>
		public override byte[] write (ByteBufferV0 buf)
		{
			return buf.ToArray ();
		}

	}

	

}
