/*
 * Moves the wave linearly to targetX in local space and stores its current x in the static lineX
 * every frame. lineX is reset to 0 both when a wave starts and when it finishes and destroys
 * itself.
 */
using UnityEngine;

public class SeaWave : MonoBehaviour {
    public static float lineX = 0;

    public void Play(float targetX) {
        lineX = 0;
        iTween.MoveTo(gameObject, iTween.Hash(
            "speed", 600f,
            "x", targetX,
            "islocal",true,
            "easeType", iTween.EaseType.linear,
            "loopType", "none",
            "oncomplete", "AnimEnd1"));
    }

    void AnimEnd1() {
        lineX = 0;
        Destroy(gameObject);
    }

    void Update() {
        lineX = gameObject.transform.localPosition.x;
        CPDebug.Log("lineX: " + lineX.ToString());
    }
}
