/*
 * Sends a MsgOneInt with the inspector message code and the given value.
 */
using com.priravo.net;
using UnityEngine;

namespace com.priravo.game.ui
{
	public class UITwoIntMsg : MonoBehaviour
	{
		public short msgCode;

		public void sendMsg (int v)
		{
			MsgOneInt msg = new MsgOneInt (msgCode, v);
			GameSocket.instance.send (msg);
		}
	}
}
