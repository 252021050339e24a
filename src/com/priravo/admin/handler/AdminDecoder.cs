/*
 * Decodes admin server messages by protocol code. Each body is parsed at once on the calling
 * thread, while changes to AdminDataCenter are queued onto Unity's main thread through LoomRun.
 * Orders are added, successful buy/exchange replies remove their order, and monitoring replies set
 * the current room; other codes are ignored.
 */
using UnityEngine;
using com.priravo.gate.message;
using com.priravo.net;
using com.priravo.admin.message;
using com.priravo.admin;

namespace com.priravo.admin.handler
{
	public class AdminDecoder : ChannelHandleContext
	{
		public AdminDecoder ()
		{
		}

		public override void decode (ChannelHandleContext ctx, ByteBufferV0 inBuff, short code)
		{
			switch (code) {
			case AdminProtocalCode.ORDER:
				MsgAdminOrderItem item = new MsgAdminOrderItem ();
				item.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					AdminDataCenter.adminOrderDic.addData (item.id, item);
				});
				break;
			case AdminProtocalCode.BUY_EXCHANGE:
				MsgAdminBuyOrExchange buy = new MsgAdminBuyOrExchange ();
				buy.read (inBuff);
				// Only success flag 1 removes the order; a failed reply leaves it in the list.
				if (buy.succes == 1) {
					LoomRun.QueueOnMainThread (() => {
						AdminDataCenter.adminOrderDic.removeData (buy.id);
					});
				}
				break;
			case AdminProtocalCode.MONITORING_ROOM:
				MsgAdminMonitoringRoom mRoom = new MsgAdminMonitoringRoom ();
				mRoom.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					AdminDataCenter.setCurrentMonitoringRoomID (mRoom.roomID);					
				});
				break;
			default:
				break;
			}
		}
	}
}
