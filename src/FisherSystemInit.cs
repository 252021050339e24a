using UnityEngine;
using com.priravo.game;

public class FisherSystemInit : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Every scene change after this point uses the fade-to-black transition prefab.
        GameControler.instance.SMSceneMgr.TransitionPrefab = "Transitions/SMFadeBlackTransition";
    }

    // Update is called once per frame
    void Update()
    {

    }
}
