/*
 * Write-only VITUAL_PLAYER_NUM request sending the room id, then vitualNum, as two ints.
 */
using UnityEngine;

namespace com.priravo.admin.message
{
	public class MsgAdminVitualPlayerNumSet : com.priravo.net.OnlyWriteMessage
	{
		private int roomID;
		private int vitualNum;
		
		public MsgAdminVitualPlayerNumSet (int roomID, int vitualNum)
		{
			protocalCode = AdminProtocalCode.VITUAL_PLAYER_NUM;
			this.roomID = roomID;
			this.vitualNum = vitualNum;
		}

		public override byte[] write (ByteBufferV0 buf)
		{
			buf.WriteInt (roomID);
			buf.WriteInt (vitualNum);
			return buf.ToArray ();
		}
	}
}
