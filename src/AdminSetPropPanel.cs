/*
 * Edits a room property from an admin panel. One instance registers itself as a static singleton,
 * and other code opens it for a room through setRoomProp. Its buttons then send the entered key
 * and value, or a room-settings update broadcast, to the server over GameSocket.
 */
using System;
using System.Security.Cryptography;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using com.priravo.game;
using com.priravo.game.mall;
using com.priravo.top.ui;
using com.priravo.net;
using com.priravo.top;
using com.priravo.gate.message;
using com.priravo.gate.room.ui;
using com.priravo.room.message;
using com.priravo.uicomp;
using com.priravo.admin.ui;
using com.priravo.admin.message;

public class AdminSetPropPanel : MonoBehaviour {

    [SerializeField]
    private InputField idText;
    [SerializeField]
    private InputField keyText;
    [SerializeField]
    private InputField valueText;

    /// <summary>
    /// Shared instance, set by the first panel to run Start and cleared when that panel is
    /// destroyed.
    /// </summary>
    static AdminSetPropPanel panel;

    /// <summary>
    /// Message code passed to MsgAdminSetProp; setRoomProp resets it to 10022 each time it opens
    /// the panel.
    /// </summary>
    public short code = 10022;

    [SerializeField]
    private bool closeAble = true;

    public static bool setRoomProp(int id)
    {
        if (panel != null)
        {
            panel.code = 10022;
            panel.setId(id);
            panel.gameObject.SetActive(true);
            return true;
        }
        // No panel has registered yet, or the registered one was destroyed, so the caller learns
        // the panel could not be shown.
        return false;
    }

    public void setId(int id)
    {
        if (idText!=null)
        {
            idText.text = id.ToString();
        }
    }

    void Start()
    {
        if (panel == null)
        {
            panel = this;
            // The panel hides right after registering and stays hidden until setRoomProp activates
            // it.
            gameObject.SetActive(false); 
        }
    }

    void OnDestroy()
    {
        if (panel == this)
        {
            panel = null;
        }
    }

    public void setProp()
    {
        
        if (idText != null && keyText != null && valueText !=null)
        {
            String idStr = idText.text.Trim();
            String keyStr = keyText.text.Trim();
            String valueStr = valueText.text.Trim();
            if (!idStr.Equals(String.Empty) && !valueStr.Equals(String.Empty) && !keyStr.Equals(String.Empty))
            {
                try
                {
                    int id = int.Parse(idStr);
                    setProp(id, keyStr,valueStr);
                    // Returning here skips the error alert below. A parse failure instead logs the
                    // exception and falls through to that alert.
                    return;
                }
                catch (Exception ex)
                {
                    GLog.error(ex);
                }
            }
        }
        Alert.alert("请输入正确参数！");
    }

    public void setProp(int id, string key, string value)
    {
        MsgAdminSetProp msg = new MsgAdminSetProp(code, id, key, value);
        GameSocket.instance.send(msg);
    }

    public void publishProp()
    {
        String idStr = idText.text.Trim();
        int id = 0;
        // A blank ID field sends room ID 0.
        if (!idStr.Equals(String.Empty))
        {
            id = int.Parse(idStr); 
        }
        publishProp(id);
    }

    public void publishProp(int roomID)
    {
        MsgOneInt msg = new MsgOneInt(AdminProtocalCode.ROOM_SETTING_UPDATE_BROADCAST, roomID);
        GameSocket.instance.send(msg); 
    }
}
