/*
 * Tests the socket by sending a random number. If no matching reply is recorded within one second,
 * refresh closes the socket and connects again one second later.
 */
using UnityEngine;
using System.Collections;
using com.priravo.net;

public class NetRefreshBtn : MonoBehaviour {
	

	private int testIntValue;
	
	private Coroutine testConnectCor;
	
	private Coroutine cor;

	public void testConnect(){
		testIntValue = new System.Random ().Next ();
		GameSocket.instance.send (new MsgOneInt (5, testIntValue));
		
		// A second call restarts the wait and replaces testIntValue, so only the newest probe is
		// checked.
		if(testConnectCor != null){
			StopCoroutine (testConnectCor);
		}
		
		testConnectCor = StartCoroutine (testConnectLater ());
	}
	
	private IEnumerator testConnectLater(){
		testConnectCor = null;
		yield return new WaitForSeconds (1);
		
		// When the reply was recorded, its entry is removed so the dictionary does not keep old
		// probes.
		if (GameDataCenter.testConnectDic.hasData (testIntValue)) {
			GameDataCenter.testConnectDic.removeData (testIntValue);
		} else {
			refresh();
		}
	}

	public void refresh(){
		GameSocket.instance.close ();

		if(cor != null){
			StopCoroutine (cor);
		}

		cor = StartCoroutine (reconnect ());
	}

	private IEnumerator reconnect(){
		cor = null;
		yield return new WaitForSeconds (1);
		GameSocket.instance.connect();
	}
}
