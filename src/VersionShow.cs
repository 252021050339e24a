/*
 * Shows GameConfig.VERSION_INFO in the assigned Text once at start.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game;

public class VersionShow : MonoBehaviour {

	[SerializeField]
	private Text text;

	void Start () {
		text.text = GameConfig.VERSION_INFO;
	}
}
