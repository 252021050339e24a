/*
 * Write-only ROOM_SETTING request: room id, then the int array via writeArray, such as the packed
 * slider value from AdminFisherRoomItem.
 */
using UnityEngine;

namespace com.priravo.admin.message
{
	public class MsgAdminRoomSetting : com.priravo.net.OnlyWriteMessage
	{
		private int roomID;
		private int[] data;

		public MsgAdminRoomSetting (int roomID, int[] data)
		{
			protocalCode = AdminProtocalCode.ROOM_SETTING;
			this.roomID = roomID;
			this.data = data;
		}

		public override byte[] write (ByteBufferV0 buf)
		{
			buf.WriteInt (roomID);
			this.writeArray (data, buf);
			return buf.ToArray ();
		}
	}
}
