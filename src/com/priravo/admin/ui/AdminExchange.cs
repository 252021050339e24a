/*
 * Requests the order list by sending an empty MsgAdminOrderItem, whose write adds no body.
 */
using UnityEngine;
using com.priravo.admin.message;

namespace com.priravo.admin.ui
{
	public class AdminExchange : MonoBehaviour
	{
		// Use this for initialization
		void Start ()
		{
		}

		public void getOrderList ()
		{
			com.priravo.admin.message.MsgAdminOrderItem item = new com.priravo.admin.message.MsgAdminOrderItem ();
			GameSocket.instance.send (item);
		}
	}
}
