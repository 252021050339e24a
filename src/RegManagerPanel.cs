/*
 * Shows a panel for setting the friend ID only while the local user's friendID is 10 or less. It
 * destroys itself otherwise, or when no user is known. It checks again whenever the user data
 * center reports a change to the local user, and sends typed IDs to the server.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.gate.message;

public class RegManagerPanel: MonoBehaviour
{
	[SerializeField]
	private InputField inputText;

	[SerializeField]
	private bool closeAble = true;

	// Use this for initialization
	void Start ()
	{
		GameDataCenter.userDataCenter.onDataChange += userDataChange;
		check ();
	}

	void OnDestroy ()
	{
		GameDataCenter.userDataCenter.onDataChange -= userDataChange;
	}

	void check ()
	{
		if (GameDataCenter.getMyUser () != null) {
			if (GameDataCenter.getMyUser ().friendID <= 10) {
				gameObject.SetActive (true);
			} else {
				GameObject.Destroy (gameObject);	
			}
		} else {
			GameObject.Destroy (gameObject);
		}  
	}
	
	public void closeRemove ()
	{
		if (closeAble) {
			GameObject.Destroy (gameObject);	
		}
	}

	private void userDataChange (int id)
	{
		if (id == GameDataCenter.getUserID ()) {
			check ();
		}	
	}

	/// <summary>
	/// Blank or non-integer input is ignored and nothing is sent.
	/// </summary>
	public void setManagerID ()
	{
		if (inputText != null) {
			string text = inputText.text.Trim ();
			if (!text.Equals (string.Empty)) {
				try {
					int id = int.Parse (text);
					setManagerID (id);
				} catch (System.Exception) {
				}
			}
		}
	}

	public void setManagerID (int id)
	{
		MsgSetFriendID msg = new MsgSetFriendID (id);
		GameSocket.instance.send (msg);	
	}
}
