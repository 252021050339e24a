/*
 * Reads two integer IDs from input fields and sends them to the server in an AdminMsgSetFriendID
 * message over GameSocket. The parameterless setManagerID does the reading and parsing, and the
 * two-int overload builds and sends the message.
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

public class AdminRegManagerPanel : MonoBehaviour {

    [SerializeField]
    private InputField inputText;
    [SerializeField]
    private InputField userInputText;

    [SerializeField]
    private bool closeAble = true;

    public void setManagerID()
    {
        if (inputText != null && userInputText!=null)
        {
            String inputString = inputText.text.Trim();
            String userStr = userInputText.text.Trim();
            // Both fields must be non-blank after trimming. Otherwise nothing is sent and no alert
            // is shown.
            if (!inputString.Equals(String.Empty) && !userStr.Equals(String.Empty))
            {
                // If either value is not a valid int, int.Parse throws and the catch returns
                // quietly, so no message goes out.
                try
                {
                    int id = int.Parse(inputString);
                    int userID = int.Parse(userStr);
                    setManagerID(id, userID);
                }
                catch (Exception)
                {
                    return;
                }
            }
        }
    }

    public void setManagerID(int id,int userID)
    {

        AdminMsgSetFriendID msg = new AdminMsgSetFriendID(id,userID);
        GameSocket.instance.send(msg);
    }
}
