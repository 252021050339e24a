using UnityEngine;
using com.priravo.room;
using com.priravo.room.message;

public class facetest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// i becomes the sender id; the target -1 and key 0 are passed as they are.
	/// </summary>
	public void test(int i) {
		//制造自己的ID
		int IDFrom = i ; 
		int IDTo = -1; 
		int playerkey = 0;

		MsgAnimFace data = new MsgAnimFace(IDFrom ,IDTo ,playerkey) ;
		AnimFaceContraler.instance.HanlderPlayFace(data);
	}
}
