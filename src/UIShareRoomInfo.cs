/*
 * Extends RoomInfoCurrent to fill a share message of the form preMsg + room ID + endMsg after the
 * base class has stored the room data.
 */
using com.priravo.gate.room.ui;
using com.priravo.room.message;
using UnityEngine;
using UnityEngine.UI;

public class UIShareRoomInfo : RoomInfoCurrent
{
    [SerializeField]
    private Text roomInfoShareText;
    [SerializeField]
    private InputField roomInfoShareTextInput;
    [SerializeField]
    private string preMsg = "我在斗地主，房间：";
    [SerializeField]
    private string endMsg = "快来和我一起快乐地玩耍吧！";
        

    public override void setData(object data)
    {
        // base.setData must run first because roomInfo is read from it. With no room info, both
        // targets keep their old text, and either UI target may be left unassigned.
        base.setData(data);
        if (roomInfo != null)
        {
            if (roomInfoShareTextInput != null)
            {
                roomInfoShareTextInput.text = preMsg + roomInfo.roomID + endMsg;
            }
            if (roomInfoShareText != null)
            {
                roomInfoShareText.text =preMsg + roomInfo.roomID + endMsg;
            }
        }
    }

}
