using UnityEngine;

namespace com.priravo.game.poker{
	public class MajiangSysInit : MonoBehaviour {	
		// Use this for initialization
		void Start () {
			DefaultMajiangGameData.instance.init();
		}
	}
}
