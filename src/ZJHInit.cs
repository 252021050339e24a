/*
 * Registers a new ZJHGameInit with the game switch under id 130 at startup.
 */
using UnityEngine;
using com.priravo.game;
using com.priravo.game.poker.zjh;

public class ZJHInit : MonoBehaviour {
	// Use this for initialization
	void Start () {
        GameSwitch.getInstance().reg(130,new ZJHGameInit());
	}
}
