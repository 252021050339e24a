/*
 * Moves a coin in local space to the target at a fixed speed. Each coin starts 0.03 seconds later
 * per index, so a row of coins leaves in sequence. On arrival it plays the gold or silver coin
 * sound and destroys itself.
 */
using UnityEngine;

public class FlyCoin : MonoBehaviour {

	// Use this for initialization
	private  bool _gold;
	void Start () {
        
	}

    public void Setup(Vector2 targetPos,int i,bool gold) {
        _gold = gold;
        iTween.MoveTo(gameObject, iTween.Hash("looktarget", targetPos,
            "speed", 800f,
            "x", targetPos.x,
            "y", targetPos.y,
            "islocal", true,
            "easeType", "easeOutQuad",
            "loopType", "none",
            "delay", 0.03 * i,
            "oncomplete", "AnimEnd1"));
    }

    void AnimEnd1() {
        G.Ins.gameSound.playCoin(_gold);
        Destroy(gameObject);
    }
}
