/*
 * Keeps this object visible while the local player's seat is not ready and hides it once it is,
 * checking again after every table state message. The handler stays subscribed from Start to
 * OnDestroy, so it keeps running while the object is hidden and can show it again.
 */
using UnityEngine;
using com.priravo.room.message;

public class UIGameReadyStatKeep : MonoBehaviour
{


    void Start()
    {
        checkSetEvent(true);
        updateReadyStat();
    }


    void OnDestroy()
    {

        checkSetEvent(false);
    }

    protected void checkSetEvent(bool addEvent)
    {
        if (addEvent)
        {
            GameTable.instance.onTableStatChangeHandler += onTableStatChangeHandler;
        }
        else
        {
            GameTable.instance.onTableStatChangeHandler -= onTableStatChangeHandler;
        }
    }

    private void onTableStatChangeHandler(MsgTableStat msg)
    {
        updateReadyStat();
    }

    private void updateReadyStat()
    {
        int mySeatIndex = GameTable.instance.getMySeatIndex();
        if (GameTable.instance.isReady(mySeatIndex))
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
}
