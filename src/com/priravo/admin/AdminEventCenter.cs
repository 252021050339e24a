/*
 * A single shared instance relays admin UI events; selectOrderItem and alertSound raise their
 * events and do nothing when no handler is attached.
 */
using com.priravo.admin.message;

namespace com.priravo.admin
{
	public class AdminEventCenter
	{
		public static  AdminEventCenter instance = new AdminEventCenter();
		public event  OnOrderItem onSelectOrderItem;
		public event OnAdminEvent onAlertSound;

		public AdminEventCenter ()
		{
		}
		public void selectOrderItem(MsgAdminOrderItem item){
			if (onSelectOrderItem != null) {
				onSelectOrderItem (item);
			}
		}

		public void alertSound(){
			if(onAlertSound!=null){
			onAlertSound();
			}
		}
	}
}
