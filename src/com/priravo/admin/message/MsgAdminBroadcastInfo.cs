/*
 * Write-only BROADCAST_INFO request carrying room id, text, repeat count and interval; sendNum and
 * spaceTime are public, so they can also be set after a shorter constructor.
 */
using UnityEngine;
namespace com.priravo.admin.message
{
	public class MsgAdminBroadcastInfo : com.priravo.net.OnlyWriteMessage
	{
		private int roomID;
		private string info = string.Empty;
		public int sendNum;
		public long spaceTime;

		public MsgAdminBroadcastInfo (int roomID)
		{
			this.protocalCode = AdminProtocalCode.BROADCAST_INFO;	
			this.roomID = roomID;
		}

		public	MsgAdminBroadcastInfo (int roomID, string info)
		{
			this.protocalCode = AdminProtocalCode.BROADCAST_INFO;	
			this.roomID = roomID;
			this.info = info;
		}

		public	MsgAdminBroadcastInfo (string info)
		{
			this.protocalCode = AdminProtocalCode.BROADCAST_INFO;	
			this.info = info;
		}

		public	MsgAdminBroadcastInfo (int roomID, string info, int sendNum, long spaceTime)
		{
			this.protocalCode = AdminProtocalCode.BROADCAST_INFO;	
			this.roomID = roomID;
			this.info = info;
			this.sendNum = sendNum;
			this.spaceTime = spaceTime;
		}


		/// <summary>
		/// Wire order: int roomID, string info, int sendNum, long spaceTime. AdminBroadcast passes
		/// spaceTime in milliseconds, e.g. 30 seconds as 30000.
		/// </summary>
		public override byte[] write (ByteBufferV0 buf)
		{
			buf.WriteInt (roomID);
			this.writeString (info, buf);
			buf.WriteInt (sendNum);
			buf.WriteLong (spaceTime);
			return buf.ToArray ();
		}
	}
}
