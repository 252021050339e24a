/*
 * Reads a playback code typed into an input field and, if it parses to a positive integer, sends
 * it to the game server; parse errors are logged.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.net;

public class PlayBackCodePanel : MonoBehaviour {

	[SerializeField]
	private InputField input;
	/// <summary>
	/// Gets the playback code.
	/// </summary>
	public void getPlaybackCode(){
		if (input != null) {
			try{
				int code = int.Parse(input.text.Trim());
				// Zero and negative codes are dropped without sending anything.
				if(code > 0){
					GameSocket.instance.send (new MsgOneInt(GameProtocolCode.PLAYBACK_GET_SHARE, code));
				}
			}catch(System.Exception e){
				GLog.error(e);
			}

		}
	}
}
