/*
 * Debug label that shows bullets plus moving targets and their total each frame, e.g. "12+30=42".
 */
using UnityEngine;
using UnityEngine.UI;

public class TestUI : MonoBehaviour {
	public Text bulletNum ;//子弹数量
	private GameData GD;
	void Start () {
		this.GD = ManagerComponent<GameData>.Instance;
	}
	
	void Update () {
		int all = GD.bulletList.Count + GD.activeList.Count;
		bulletNum.text = GD.bulletList.Count +"+"+ GD.activeList.Count+"="+all;
	}
}
