/*
 * Holds admin-wide static state: the order list and the id of the room being monitored, whose
 * setter notifies listeners only when the id really changes.
 */
using com.priravo.game;
using com.priravo.utils;
using com.priravo.admin.message;

namespace com.priravo.admin{
public class AdminDataCenter{
	public static OnIntEvent onCurrentMonitoringRoomChange;
	public static  DataCenter<MsgAdminOrderItem> adminOrderDic = new DataCenter<MsgAdminOrderItem>();
	
	private static int currentMonitoringRoomID;
	
	/// <summary>
	/// Example: current 5, set 5 does nothing; set 7 stores it and fires with 7. The id starts at
	/// 0, so setting 0 first fires nothing.
	/// </summary>
	public static void setCurrentMonitoringRoomID(int roomID){
		if(currentMonitoringRoomID!=roomID){
			currentMonitoringRoomID =roomID;
			if(onCurrentMonitoringRoomChange!=null){
				onCurrentMonitoringRoomChange(currentMonitoringRoomID);
			}
		}
	}
	public static int getCurrentMonitoringRoomID(){
		return currentMonitoringRoomID;
	}
}
}
