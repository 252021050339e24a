/*
 * MONITORING_ROOM message used both ways: write sends room id and mode, while read takes only the
 * room id, which AdminDecoder stores as the monitored room.
 */
using UnityEngine;

namespace com.priravo.admin.message
{
	public class MsgAdminMonitoringRoom : com.priravo.net.AbstratMessage
	{
		public int roomID;
		public int mode;

		public MsgAdminMonitoringRoom ()
		{
			this.protocalCode = AdminProtocalCode.MONITORING_ROOM;	
		}
		public MsgAdminMonitoringRoom (int roomID)
		{
			this.protocalCode = AdminProtocalCode.MONITORING_ROOM;	
			this.roomID = roomID;
		}
		
		/// <summary>
		/// addMode true sends mode 1 and false sends -1; the other constructors leave mode at 0.
		/// </summary>
		public MsgAdminMonitoringRoom (int roomID, bool addMode)
		{
			this.protocalCode = AdminProtocalCode.MONITORING_ROOM;	
			this.roomID = roomID;
			if(addMode){
				this.mode = 1;
			}else{
				this.mode = -1;
			}
		}


		public override void read (ByteBufferV0 buf)
		{
			this.roomID = buf.ReadInt ();
		}

		public override byte[] write (ByteBufferV0 buf)
		{
			buf.WriteInt (this.roomID);
			buf.WriteInt (mode);
			return buf.ToArray ();
		}
	}
}
