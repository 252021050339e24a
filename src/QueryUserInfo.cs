/*
 * Asks the server for one user's details: the UserInfo view is given the ID first, then an admin
 * query message carrying that ID is sent.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.net;

public class QueryUserInfo : MonoBehaviour {

	[SerializeField]
	private InputField userInput;

	[SerializeField]
	private UserInfo userInfo;


	public void query(){
		
		if (userInput != null && !userInput.text.Trim ().Equals (string.Empty)) {

			// int.Parse throws if the trimmed-non-empty text is not a whole number.
			query (int.Parse (userInput.text));
		}
	}


	public void query(int userID){
		userInfo.setUserID (userID);
		GameSocket.instance.send (new MsgOneInt ((short)GameRoomConfig.SERVER_ADMIN_QUERY_USER_INFO, userID));
	}
}
