/*
 * Instantiates the keepLiveObjects prefabs once per run, guarded by a static flag so a reloaded
 * scene does not create them again, then destroys its own GameObject and can keep the screen from
 * sleeping.
 */
using UnityEngine;

public class SystemInit : MonoBehaviour {

	[SerializeField]
	private GameObject[] keepLiveObjects;
   
	[SerializeField]
	private bool keepScreen = true;
    private static bool inited = false;

    		void Start () {
        if (!inited)
        {
            inited = true;
            foreach (var item in keepLiveObjects)
            {
                Instantiate(item);
            }
        }
        Destroy(this.gameObject);
		if (keepScreen) {
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
	}
	
}
