/*
 * Write-only TRANSFER_ACCOUNTS request sending target user id, goods type and amount as three
 * ints, in that order.
 */
using UnityEngine;

namespace com.priravo.admin.message
{
	public class MsgAdminTransferAccounts : com.priravo.net.OnlyWriteMessage
	{
		private int toUserID;
		private int goodsType;//1房卡 0金币 2喇叭 3手机话费 4无卡金币
		private int goodsNum;

		
		public MsgAdminTransferAccounts (int toUserID, int goodsType,int goodsNum)
		{
			this.protocalCode = AdminProtocalCode.TRANSFER_ACCOUNTS;
			this.toUserID = toUserID;
			this.goodsType = goodsType;
			this.goodsNum = goodsNum;
		}
		public override byte[] write (ByteBufferV0 buf)
		{
			buf.WriteInt (toUserID);
			buf.WriteInt (goodsType);
			buf.WriteInt (goodsNum);
			return buf.ToArray ();
		}
	}
}
