/*
 * Room row for a fishing room: a PDPTagFloat in the room's admin data sets the slider, and slider
 * changes are sent back as a MsgAdminRoomSetting holding the slider value.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using com.priravo.pdp;
using com.priravo.admin.message;

namespace com.priravo.admin.ui.fisher
{
	public class AdminFisherRoomItem : AdminRoomInfoItem
	{
		[SerializeField]
		private Text gameStatText;

		[SerializeField]
		private Slider slider;

		public AdminFisherRoomItem ()
		{
		}


		public override void setData (object data)
		{
			base.setData (data);
		}

		protected override void setAdminData (AbstractProtocalDataParser adp)
		{
			base.setAdminData (adp);
			if (adp is PDPTagFloat) {
				PDPTagFloat pdpF = (PDPTagFloat)adp;
				setOffset (pdpF.getValue (0));
			}
		}

		public void setOffset (float v)
		{
			if (slider != null) {
				slider.value = v;
			}
		}

		private Coroutine sendCoroutine;

		/// <summary>
		/// Each change restarts a one-second wait, so only the value left after a second without
		/// changes is sent. Drags at 0, 0.5 and 0.8 s send once, at 1.8 s.
		/// </summary>
		public void onSliderChange ()
		{
			if (roomInfo == null) {
				return;
			}
			
			if (sendCoroutine != null) {
				StopCoroutine (sendCoroutine);
			}
			
			sendCoroutine = StartCoroutine (toSend ());
		}
		
		System.Collections.IEnumerator toSend ()
		{
			yield return new WaitForSeconds(1);
			
			this.sendCoroutine = null;
			
			PDPTagFloat pdp = new PDPTagFloat ();
			pdp.setValue (0, 0, slider.value);
			
			MsgAdminRoomSetting roomSetting = new MsgAdminRoomSetting (roomInfo.roomID, pdp.toArray ());
			GameSocket.instance.send (roomSetting);
		}
	}
}
