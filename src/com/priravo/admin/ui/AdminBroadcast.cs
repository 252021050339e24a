/*
 * Reads the broadcast text, repeat count and interval from input fields. After the user confirms
 * in an Alert dialog, it sends a MsgAdminBroadcastInfo for room 0 and can clear the text field.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.admin.message;

namespace com.priravo.admin.ui
{
	public class AdminBroadcast : MonoBehaviour
	{
		[SerializeField]
		private InputField input;
		[SerializeField]
		private InputField inputSendNum;
		[SerializeField]
		private InputField inputSpaceTime;
		
		
		[SerializeField]
		private bool clearOnSend;

		// Use this for initialization
		void Start ()
		{
		}

		public void sendBroadcast ()
		{
			if (input == null) {
				return;
			}
			// Whitespace-only text sends nothing. Defaults are 1 send and 30000 ms, and a blank
			// optional field keeps its default. The interval is entered in seconds, so "5" gives
			// 5000. Non-numeric input makes Parse throw before any message is built.
			if (!input.text.Trim ().Equals (string.Empty)) {
				int a=1;
				long b=30000;
				string c;
				if(inputSendNum!=null){
					if(!(c = inputSendNum.text.Trim()).Equals (string.Empty)){
						a= int.Parse(c);
					}
				}
				if(inputSpaceTime!=null){
					if(!(c = inputSpaceTime.text.Trim()).Equals (string.Empty)){
						b= long.Parse(c)*1000;
					}
				}
				
				// The untrimmed text is what gets sent.
				sendBroadcast (input.text, a,b);
			}
		}
		
		public void sendBroadcast (string info, int sendNum, long spaceTime)
		{
			Alert.alert ("确定发送公告吗？", (int code) => {
				if (code == Alert.YES) {
					MsgAdminBroadcastInfo m = new MsgAdminBroadcastInfo (0, info, sendNum, spaceTime);
					GameSocket.instance.send (m);
					if (clearOnSend && input != null) {
						input.text = string.Empty;
					}
				}
			});
		}
	}
}
