/*
 * Activates a panel whenever GameDataCenter raises onMyRoomListChange and the room list is not
 * null. Nothing here deactivates the panel, so once shown it stays shown. The subscription lasts
 * from Start to OnDestroy.
 */
using com.priravo.gate.message;
using com.priravo.net;
using com.priravo.uicomp;
using UnityEngine;

public class MyRoomListKeep : MonoBehaviour
{
    [SerializeField]
    private GameObject panel;

    void Start()
    {
        GameDataCenter.onMyRoomListChange += onListChange;       
    }

    void OnDestroy()
    {
        GameDataCenter.onMyRoomListChange -= onListChange;
    }


    void onListChange()
    {
        if (panel != null)
        {
            if (GameDataCenter.getMyRoomList() != null)
            {
                panel.SetActive(true);
            }
        }
    }

}
