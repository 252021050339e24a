/*
 * Write-only CLOSE_ROOM request sending room id then mode as ints; the one-argument constructor
 * leaves mode at 0.
 */
using UnityEngine;

namespace com.priravo.admin.message
{
	public class MsgAdminCloseRoom : com.priravo.net.OnlyWriteMessage
	{
		private int roomID;
		private int mode;

		
		public MsgAdminCloseRoom (int roomID): base ()
		{
			this.protocalCode = AdminProtocalCode.CLOSE_ROOM;
			this.roomID = roomID;
		}
		
		public MsgAdminCloseRoom (int roomID, int mode) : base ()
		{
			this.protocalCode = AdminProtocalCode.CLOSE_ROOM;
			this.roomID = roomID;
			this.mode = mode;
		}

		public override byte[] write (ByteBufferV0 buf)
		{
			buf.WriteInt (roomID);
			buf.WriteInt (mode);
			return buf.ToArray ();
		}
	}
}
