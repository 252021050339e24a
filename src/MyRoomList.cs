/*
 * Shows the user's own rooms in a VList. Start subscribes to GameDataCenter.onMyRoomListChange,
 * draws the cached list, then sends ROOM_MY_CREATE_LIST, and OnDestroy unsubscribes.
 */
using com.priravo.gate.message;
using com.priravo.net;
using com.priravo.uicomp;
using UnityEngine;

public class MyRoomList : MonoBehaviour
{
    [SerializeField]
    private VList list;

    void Start()
    {
        // Subscribing before the request is sent means a change raised by the reply is not missed.
        GameDataCenter.onMyRoomListChange += onListChange;

        onListChange();
        getData();
    }

    void OnDestroy()
    {
        GameDataCenter.onMyRoomListChange -= onListChange;
    }


    void onListChange()
    {
        if (list != null)
        {
            list.setData(GameDataCenter.roomDataCenter.getDatas(GameDataCenter.getMyRoomList()));
        }
    }

    public void getData()
    {
        //开始发送请求自己房间列表
        GameSocket.instance.send(new EmptyMessage(GameProtocolCode.ROOM_MY_CREATE_LIST));
    }
}
