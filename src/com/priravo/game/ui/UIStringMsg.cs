/*
 * Sends a MsgOneString to the server, either with the inspector code and a given string, or with a
 * given code and the input field's text.
 */
using com.priravo.net;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.ui
{
	public class UIStringMsg : MonoBehaviour
	{
		public short MsgCode;

		public InputField msgInput;

		public void sendMsg(string msg)
		{
			GameSocket.instance.send(new MsgOneString(MsgCode, msg));
		}

		public void sendMsgByCode(int msgCode)
		{
			if (msgInput != null)
			{
				// Casting to short keeps only the low 16 bits of codes outside the short range.
				GameSocket.instance.send(new MsgOneString((short)msgCode, msgInput.text));
			}
		}
	}
}
