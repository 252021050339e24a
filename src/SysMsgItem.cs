/*
 * Shows one system message in a list cell: setData keeps the object only if it is an MsgSysMsg,
 * and update fills the title as "[title]info", the date and the type tag, or blanks them and shows
 * tag 0.
 */
using UnityEngine;
using UnityEngine.UI;

using com.priravo.uicomp;
using com.priravo.gate.message;

public class SysMsgItem : AbstractListItem
{
	[SerializeField]
	private Text title;
	[SerializeField]
	private Text date;
	[SerializeField]
	private UIDisplayTagSwitch typeTag;
	private MsgSysMsg msg;
	public override void setData (object data)
	{
		if (data is MsgSysMsg) {
			msg = (MsgSysMsg)data;
		} else {
			msg = null;
		}
		update ();
	}
	public override void setData (int data)
	{
	}
	private void update ()
	{
		if (msg != null) {
			title.text = "[" + msg.title + "]" + msg.info;
			date.text = msg.date;
			if (typeTag != null) {
				typeTag.showTag (msg.type);
			}
		} else {
			title.text = string.Empty;
			date.text = string.Empty;
			if (typeTag != null) {
				typeTag.showTag (0);
			}
		}
	}
}
