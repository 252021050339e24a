/*
 * Bursts six shard sprites outward, then waits until a countdown passes. In each of the first six
 * frames, it clones the template at a random scale and sends the clone toward a random local
 * point. After that, each frame compares clock time since Start with GameCfg.CDTIMELENGTH. Once
 * that time is exceeded, it destroys the effect together with its shard children.
 */
using UnityEngine;

public class FrozenEffect : MonoBehaviour {
    public SpriteRenderer sp;
    int num=6;
    Random ra = new Random();
    double startTime = 0;
	// Use this for initialization
	void Start () {
        startTime = ServiceLocator<ClockTimer>.Instance.GameMillisecond;
    }

    // Update is called once per frame
    void Update () {
        if (num>0) {

            SpriteRenderer t = GameObject.Instantiate(sp);
            t.gameObject.transform.parent = gameObject.transform;
            // The integer form of Random.Range excludes its upper bound, so n1 is one of 0.4, 0.5,
            // 0.6 or 0.7.
            float n1 = (float)(UnityEngine.Random.Range(4, 8)) / 10;
            t.gameObject.transform.localScale = new Vector3(n1, n1, 1);
            t.gameObject.transform.localPosition = Vector3.zero;
            // Targets fall from -600 to 594 in x, in steps of 6, and from -500 to 495 in y, in
            // steps of 5.
            iTween.MoveTo(t.gameObject, iTween.Hash(
                "x", UnityEngine.Random.Range(-100, 100) * 6, 
                "y", UnityEngine.Random.Range(-100, 100) * 5, 
                "islocal",true,
                "speed", 300f, 
                "easeType",iTween.EaseType.easeInOutBack, 
                "loopType", "none"));
            num--;
        }
        else {
            double tTime = ServiceLocator<ClockTimer>.Instance.GameMillisecond - startTime;
            if (tTime > GameCfg.CDTIMELENGTH) {
                Destroy(gameObject);
            }
        }
	}
}
