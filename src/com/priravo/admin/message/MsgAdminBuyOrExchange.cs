/*
 * BUY_EXCHANGE message that is asymmetric: write sends the order id with the entered account and
 * reg strings, while read takes only the order id and a success byte from the reply.
 */
using UnityEngine;

namespace com.priravo.admin.message
{
	public class MsgAdminBuyOrExchange:com.priravo.net.AbstratMessage
	{
		public int id;
		private string resultNum;
		private string reg;
		/// <summary>
		/// AdminDecoder treats 1 as success.
		/// </summary>
		public byte succes;
		
		
		public MsgAdminBuyOrExchange ()
		{
			this.protocalCode = AdminProtocalCode.BUY_EXCHANGE;
		}
	
		public MsgAdminBuyOrExchange (int id, string resultNum, string reg)
		{
			this.protocalCode = AdminProtocalCode.BUY_EXCHANGE;
			this.id = id;
			this.resultNum = resultNum;
			this.reg = reg;
		}

		public override void read (ByteBufferV0 buf)
		{
			this.id = buf.ReadInt ();
			this.succes = buf.ReadByte ();
		}

		public override byte[] write (ByteBufferV0 buf)
		{
			buf.WriteInt (this.id);
			this.writeString (resultNum, buf);
			this.writeString (this.reg, buf);
			return buf.ToArray ();
		}
	}
}
