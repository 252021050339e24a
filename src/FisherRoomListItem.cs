/*
 * Shows one room as a list row with its name, description, player counts, id and rate. While it
 * holds a room, the row stays current by listening to the room data center's change and remove
 * events. setData fills or clears the labels and turns that subscription on or off. Start
 * re-applies any room already assigned, and OnDestroy unsubscribes. toRoom joins the room at once,
 * or first asks for a password that is hashed with MD5Utils.PHP_MD5 before it goes to
 * GameControler.toRoom.
 */
using com.priravo.game;
using com.priravo.game.message;
using com.priravo.pdp;
using com.priravo.room.message;
using com.priravo.utils;
using com.priravo.uicomp;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 房间列表项
/// </summary>
public class FisherRoomListItem : AbstractListItem
{
    [SerializeField]
    private Text     name;
    [SerializeField]
    private Text     info;
    [SerializeField]
    private Text     playerNum;
    [SerializeField]
    private Text     playerTotal;
    [SerializeField]
    private Button     enterBtn;
    [SerializeField]
    private Text     roomID;
    [SerializeField]
    private Text     rate;

    /// <summary>
    /// Records whether the handlers are attached, so the setEvent(true) made by every setData call
    /// subscribes only once, and setEvent(false) only removes handlers that were actually added.
    /// </summary>
    private  bool      eventAdded;

    protected MsgRoomInfo roomInfo;
    #region monobehaviour

    // Use this for initialization
    void Start()
    {
        init();
    }

    void OnDestroy()
    {
        clear();
    }

    #endregion

    #region functions
    protected virtual void init()
    {
        setData(roomInfo);

    }

    protected virtual void clear()
    {
        setEvent(false);
    }

    /// <summary>
    /// Does nothing when the requested mode already matches eventAdded.
    /// </summary>
    void setEvent(bool addMode)
    {
        if (addMode != eventAdded)
        {
            eventAdded = addMode;
            if (addMode)
            {
                GameDataCenter.roomDataCenter.onDataChange += onRoomInfoChange;
                GameDataCenter.roomDataCenter.onDataRemove += onRoomInfoChange;
            }
            else
            {
                GameDataCenter.roomDataCenter.onDataChange -= onRoomInfoChange;
                GameDataCenter.roomDataCenter.onDataRemove -= onRoomInfoChange;

            }
        }
    }

    /// <summary>
    /// Both change and removal events land here. Events for other room ids are ignored. The
    /// matching room is read again by id; if getData returns null, setData takes the clearing
    /// branch and unsubscribes.
    /// </summary>
    void onRoomInfoChange(int id)
    {
        if (roomInfo != null && roomInfo.roomID == id)
        {
            MsgRoomInfo info = GameDataCenter.roomDataCenter.getData(id);
            setData(info);
        }
    }

    #endregion

    #region AbstractListItem

    /// <summary>
    /// data must be a MsgRoomInfo or null; any other type makes the cast throw.
    /// </summary>
    override public void setData(object data)
    {
        roomInfo = (MsgRoomInfo)data;
        if (roomInfo != null)
        {
            setEvent(true);
            if (name != null)
            {
                name.text = roomInfo.name;
            }
            if (info != null)
            {
                info.text = roomInfo.info;
            }
            if (playerNum != null)
            {
                playerNum.text = roomInfo.playerNum.ToString();
            }
            if (playerTotal != null)
            {
                playerTotal.text = roomInfo.maxPlayerNum.ToString();
            }
            if (enterBtn != null)
            {
                // Enter stays enabled while seats remain, or when maxPlayerNum is -1, which the
                // code treats as no limit. For example, 3 of 4 players is enabled, 4 of 4 is
                // disabled, and 10 of -1 is enabled.
                enterBtn.interactable = roomInfo.playerNum < roomInfo.maxPlayerNum || roomInfo.maxPlayerNum == -1 ;
               
            }
            if (roomID != null)
            {
                roomID.text = roomInfo.roomID.ToString();
            }
           
                if (roomInfo.rule != null)
                {
                    // The rate label shows the value stored under tag 1 of the room rule,
                    // multiplied by 100; it is skipped when the room has no rule.
                    GameRoomRuleData data1 = new GameRoomRuleData();
                    data1.setData(roomInfo.rule);
                    if (data1 != null)
                    {
                        if (rate != null)
                        {
                            rate.text = (data1.getValueByTag(1) * 100).ToString();
                        }
                    }
                }
        }
        else
        {
            // A null room unsubscribes and blanks every label except the rate, and disables the
            // enter button.
            setEvent(false);

            if (name != null)
            {
                name.text = string.Empty;
            }
            if (info != null)
            {
                info.text = string.Empty;
            }
            if (playerNum != null)
            {
                playerNum.text = string.Empty;
            }
            if (playerTotal != null)
            {
                playerTotal.text = string.Empty;
            }
            if (enterBtn != null)
            {
                enterBtn.interactable = false;
            }

            if (roomID != null)
            {
                roomID.text = string.Empty;
            }
        }
    }

    #endregion

    /// <summary>
    /// Does nothing until a room is set.
    /// </summary>
    public void toRoom()
    {
        if (roomInfo != null)
        {
            if (roomInfo.hasPassword)
            {
                // The alert callback is onInput.
                AlertInput.alert("请输入房间密码", "房间密码", onInput);
            }
            else
            {
                GameControler.instance.toRoom(roomInfo.roomID);
            }
        }
    }
    void onInput(int code, string input)
    {
        // The typed password is hashed before it is sent; the code argument is not read.
        GameControler.instance.toRoom(roomInfo.roomID, MD5Utils.PHP_MD5(input));
    }
}
