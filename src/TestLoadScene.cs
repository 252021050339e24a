/*
 * loadScene starts a coroutine that asks GameControler to load match, then majiang one frame
 * later, and logs the loaded scene name one second after that.
 */
using UnityEngine;
using System.Collections;
using com.priravo.game;

public class TestLoadScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
		
	public void loadScene(){
		StartCoroutine (toLoad());
	}
	IEnumerator toLoad(){
		
			
		GameControler.instance.testLoad ("match");
		yield return new WaitForEndOfFrame ();
		GameControler.instance.testLoad ("majiang");
	
		yield return new WaitForSeconds (1);
		
		GLog.log ("---->>>"+Application.loadedLevelName+"  ");

	}
}
