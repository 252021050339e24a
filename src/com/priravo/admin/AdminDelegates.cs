/*
 * Declares callbacks for admin events and for single admin order items.
 */
namespace com.priravo.admin {
	public delegate void OnAdminEvent();

	public delegate void OnOrderItem(com.priravo.admin.message.MsgAdminOrderItem item);
}
