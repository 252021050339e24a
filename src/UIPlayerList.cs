/*
 * Shows the player IDs of one room in an integer list and refreshes whenever the shared
 * room-player data changes for that room. It subscribes in Start and unsubscribes in OnDestroy,
 * and other components pick the room through setRoomID.
 */
using UnityEngine;
using com.priravo.uicomp;
using UnityEngine.UI;
using com.priravo.utils;
using com.priravo.room.message;
using com.priravo.net;
using com.priravo.gate.message;

public class UIPlayerList : MonoBehaviour {

	[SerializeField]
	IntListShow list = null;

    public int roomID = 0;
	// Use this for initialization
	void Start () {
        GameDataCenter.roomPlayers.onDataChange += onRoomPlayerChange;
        // A room ID of 0 or below means no room, so there is no initial fill.
        if (roomID > 0)
        {
            onRoomPlayerChange(roomID);
        }
	}

    void OnDestroy()
    {
        GameDataCenter.roomPlayers.onDataChange -= onRoomPlayerChange;
    }

    public void setRoomID(int roomID)
    {
        this.roomID = roomID;
        onRoomPlayerChange(roomID);
    }

	void onRoomPlayerChange(int roomID)
	{
		// The change event fires for every room, and only the watched room updates the list.
		if (this.roomID == roomID)
		{
            MsgKVIntArray info = GameDataCenter.roomPlayers.getData(roomID);
            if(info != null)
            {
                list.setData(info.getValue());
            }
            else
            {
                // Clears the list when the room has no player data.
                list.setData(null);
            }
		}
	}
}
