/*
 * Keeps itself alive across scene loads and, on each scene-load event, restarts a ten-second timer
 * that then asks GameControler to check for a load error.
 */
using System.Collections;
using UnityEngine;
using com.priravo.game;

public class SceneLoadChecker : MonoBehaviour {
	
	void Start() {
		DontDestroyOnLoad(gameObject);
		GameControler.instance.onLoadScene += onLoadScene;
	}
	
	private void onLoadScene () {
		
		// Dropping any running timer first means only the most recent scene load is checked, ten
		// seconds after it began.
		StopAllCoroutines();
		StartCoroutine(checkLoadScene());
		
	}
	
	IEnumerator checkLoadScene() {
		
		 yield return new WaitForSeconds(10.0f);
		 GameControler.instance.checkLoadError();
	}
}
