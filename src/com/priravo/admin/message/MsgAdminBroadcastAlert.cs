/*
 * Write-only BROADCAST_ALERT request; every constructor sets that code, and the body goes out as
 * roomID, channels, info, title.
 */
using UnityEngine;

namespace com.priravo.admin.message
{
	public class MsgAdminBroadcastAlert : com.priravo.net.OnlyWriteMessage
	{
		private int roomID;
		private int channels;

		private string info = string.Empty;
		private string title = string.Empty;

		public MsgAdminBroadcastAlert (int roomID) : base()
		{

			this.protocalCode = AdminProtocalCode.BROADCAST_ALERT;
			this.roomID = roomID;
		}

		public MsgAdminBroadcastAlert (int roomID, string info) : base()
		{
			this.protocalCode = AdminProtocalCode.BROADCAST_ALERT;
			this.roomID = roomID;
			this.info = info;
		}

		public MsgAdminBroadcastAlert (string info) : base()
		{
			this.protocalCode = AdminProtocalCode.BROADCAST_ALERT;
			this.info = info;
		}

		/// <summary>
		/// No constructor sets channels or title, and the info-only one leaves roomID unset, so
		/// these go out as 0 or as an empty string.
		/// </summary>
		public override byte[] write (ByteBufferV0 buf)
		{
			buf.WriteInt (this.roomID);
			buf.WriteInt (channels);
			writeString (info, buf);
			writeString (title, buf);
			return buf.ToArray ();
		}
	}
}
