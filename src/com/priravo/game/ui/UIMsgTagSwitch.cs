/*
 * Shows UI tags sent through GameEventCenter's UI messages on a tag switch. The handler is
 * attached in onInit and removed in onClear. Each message is treated as MsgGameUI and applied only
 * to the matching seat, unless ignoreSeatIndexMode is set.
 */
using com.priravo.game.message;
using UnityEngine;

namespace com.priravo.game.ui
{
	public class UIMsgTagSwitch : UIBaseSeat
	{
		[SerializeField]
		private UIDisplayTagSwitch tagSwitch;

		[SerializeField]
		private bool ignoreSeatIndexMode;

        protected override void onInit()
        {
			GameEventCenter.instance.onUIMsg += onUIMsg;
            base.onInit();
        }

        protected override void onClear()
        {
            base.onClear();
			GameEventCenter.instance.onUIMsg -= onUIMsg;
		}
		private void onUIMsg(com.priravo.net.AbstratMessage msg)
		{
			MsgGameUI msgGameUI = (MsgGameUI)msg;
			if (msgGameUI != null)
			{
				// With ignoreSeatIndexMode every message is applied, whatever seat it names.
				if (ignoreSeatIndexMode || msgGameUI.getSeatIndex() == getSeatIndex())
				{
					this.tagSwitch.showTag(msgGameUI.getUI());
				}
			}
		}
	}
}
