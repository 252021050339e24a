/*
 * Keeps a spread ID entry panel only while the spread data center has no record for the local
 * user. Once a record exists, or when no user is known, the panel destroys itself. Changes for the
 * local user run check again, and a valid typed ID goes to the server as an int message with code
 * 550.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.gate.message;
using com.priravo.net;

public class SpreadSetPanel : MonoBehaviour { 

	[SerializeField]
	private InputField inputText;
	
	private int id;

	[SerializeField]
	private bool closeAble = true;

	// Use this for initialization
	void Start () {
		GameDataCenter.spreadDataCenter.onDataChange += userDataChange;
		check ();
	}

	void OnDestroy(){
		GameDataCenter.spreadDataCenter.onDataChange -= userDataChange;
	}

	void check(){
		if (GameDataCenter.getMyUser () != null) {
			// Stores the local user ID in the field; the parameters named id in the handler and
			// setSpreadID hide it.
			id = GameDataCenter.getMyUser ().userID;
			if (GameDataCenter.spreadDataCenter.getData (id) == null) {
				gameObject.SetActive (true);
			} else {
				GameObject.Destroy (gameObject);	
			}
		} else {
			GameObject.Destroy (gameObject);
		}  
	}
	
	public void closeRemove(){
		if (closeAble) {
			GameObject.Destroy (gameObject);	
		}
	}
	
	private void userDataChange(int id){
		if (id == GameDataCenter.getUserID ()) {
			check ();
		}	
	}
	
	public void setSpreadID(){
		if (inputText != null) {
			string text = inputText.text.Trim ();
			if (!text.Equals (string.Empty)) {
				try {
					int id = int.Parse (text);
					setSpreadID(id);
				} catch (System.Exception) {
				}
			}
		}	
	}
	
	public void setSpreadID(int id){
		MsgOneInt msg = new MsgOneInt (550, id);
		GameSocket.instance.send (msg);	
	}
}
