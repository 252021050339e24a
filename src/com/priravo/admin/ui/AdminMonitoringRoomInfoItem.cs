/*
 * Room row that asks the server to monitor its room, with mode 0, and does nothing when no room
 * info is set.
 */
namespace com.priravo.admin.ui
{
	public class AdminMonitoringRoomInfoItem : AdminRoomInfoItem
	{
		public AdminMonitoringRoomInfoItem ()
		{
		}
		
		public void monitoring ()
		{
			if (roomInfo != null) {
				int roomID = roomInfo.roomID;
				message.MsgAdminMonitoringRoom m = new message.MsgAdminMonitoringRoom (roomID);
				GameSocket.instance.send (m);
			}
		}
	}
}
