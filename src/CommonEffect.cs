using UnityEngine;

/// <summary>
/// Destroys itself once timeLeng milliseconds of game clock have passed since Start.
/// </summary>
public class CommonEffect : MonoBehaviour {
    double startTime = 0;
    public int timeLeng = 5000;
	// Use this for initialization
	void Start () {
        // Uses the game clock rather than Unity time, so the lifetime follows whatever ClockTimer
        // reports.
        startTime = ServiceLocator<ClockTimer>.Instance.GameMillisecond;
	}
	
	// Update is called once per frame
	void Update () {

        double tTime = ServiceLocator<ClockTimer>.Instance.GameMillisecond - startTime;
        if (tTime > timeLeng) {
            Destroy(gameObject);
        }
	}
}
