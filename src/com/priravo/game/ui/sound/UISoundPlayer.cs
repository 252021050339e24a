/*
 * Plays tagged UI sounds for game UI messages: init hooks GameEventCenter's onUIMsg before
 * building the tag map, clear unhooks it, and each message plays its UI tag with a random variant.
 */
using UnityEngine;
using UnityEngine.UI;

using com.priravo.net;
using com.priravo.game.message;

namespace com.priravo.game.ui.sound
{
	public class UISoundPlayer:TagSoundPlayer
	{
		protected override void init ()
		{
			GameEventCenter.instance.onUIMsg += onUIMsg;
			base.init ();

		}
		protected override void clear ()
		{
			base.clear ();
			GameEventCenter.instance.onUIMsg -= onUIMsg;
		}
		private void onUIMsg (AbstratMessage msg)
		{
			MsgGameUI uiMsg = (MsgGameUI)msg;
			if (uiMsg != null) {
				playTagSound (uiMsg.getUI (), uiMsg.getUserID (),uiMsg.getSeatIndex(), -1);
			}
		}
	}
}
