/*
 * sub checks the player ID and amount fields and scales coin amounts into the internal unit. It
 * then asks for confirmation through Alert and sends MsgAdminTransferAccounts over GameSocket only
 * when the answer is YES.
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

/// <summary>
/// Sends coins or room cards to a player after confirmation; goodsType 0 means coins and 1 room
/// cards.
/// </summary>
public class AdminTransferAccount : MonoBehaviour {

    [SerializeField]
    InputField userIDText;
    [SerializeField]
    InputField numText;
    [SerializeField]
    Toggle moneyToggle;

    /// <summary>
    /// When true, the amount field is cleared after a confirmed send. The player ID field is left
    /// as it is.
    /// </summary>
    [SerializeField]
    private bool sendClearMode = true;

    public void sub()
    {
        String userIDstr = userIDText.text.Trim();
        if (userIDstr.Equals(String.Empty))
        {
            Alert.alert("请输入玩家ID号");
            return;
        }
        String numStr = numText.text.Trim();
        if (numStr.Equals(String.Empty))
        {
            Alert.alert("请输入数额！");
            return;
        }
        // Non-numeric text makes these parses throw, which ends sub before any alert or send.
        int uid = int.Parse(userIDstr);
        float num = float.Parse(numStr);
        int goodsType = 0;
        if (!moneyToggle.isOn)
        {
            goodsType= 1;
        }
        if (goodsType == 0)
        {
            // Coin amounts are multiplied by GameUnitConversion.moneyScale so the message carries
            // the internal unit. Room-card amounts keep the typed value, and the cast below
            // truncates either kind to int.
            num *= GameUnitConversion.moneyScale;
        }
        String typeStr = moneyToggle.isOn? "金币":"房卡";
        // Zero or negative amounts get an error alert instead of a confirmation. The confirmation
        // text shows numStr as typed, not the scaled value.
        if (num > 0)
        {
            Alert.alert("确定转账给用户："+userIDstr+" "+ typeStr + ":"+numStr, (int code) => {
                if (code == Alert.YES)
                {
                    MsgAdminTransferAccounts msg = new MsgAdminTransferAccounts(uid, goodsType, (int)num);
                    GameSocket.instance.send(msg);
                    if (sendClearMode)
                    {
                        numText.text = String.Empty;
                    }
                }
            });
        }
        else
        {
            Alert.alert("请输入正确数额！");
        }

    }

}
