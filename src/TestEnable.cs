using UnityEngine;

public class TestEnable : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Logs on every enable, including the first activation, before Start runs.
    /// </summary>
    void OnEnable()
    {
        GLog.log("..");
    }
}
