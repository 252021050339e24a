/*
 * Stores the chosen head icon on the local user, sends the user record and hides this panel; it
 * does nothing if there is no user.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHeadEditor : MonoBehaviour
{

	public void setHead (int headIndex)
	{

		com.priravo.gate.message.MsgUserInfo myUser = GameDataCenter.getMyUser ();
		if (myUser != null) {
			myUser.headIcon = headIndex;
			GameSocket.instance.send (myUser);
			gameObject.SetActive (false);
		}
	}
}
