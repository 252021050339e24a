/*
 * Survives scene loads, and when background running is off, closes the game socket on losing focus
 * and reconnects on regaining it.
 */
using UnityEngine;
using com.priravo.game.ui;
using com.priravo.net;

public class BackKeep : MonoBehaviour {
	[SerializeField]
	bool backRunMode = true;
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);

	}

	void OnApplicationFocus(bool hasFocus) {
		if (!backRunMode) {
			if (hasFocus) {
				if (!GameSocket.instance.isConnected) {
					GameSocket.instance.connect();
				}
			} else {
				GameSocket.instance.close ();
			}
		}

	}
}
