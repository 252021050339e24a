/*
 * Takes coins or room cards away from a player. sub checks the ID and amount, scales coins by
 * moneyScale and asks for confirmation. On YES it sends a MsgTwoInt carrying the player ID and the
 * amount, under a message code chosen by the goods type.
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

public class AdminXiaFenAccount : MonoBehaviour {

    [SerializeField]
    private InputField userIDText;
    [SerializeField]
    private InputField numText;
    [SerializeField]
    private Toggle moneyToggle;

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
        int uid = int.Parse(userIDstr);
        float num = float.Parse(numStr);

        int goodsType = 0;
        if (!moneyToggle.isOn)
        {
             // Room cards are marked -1 here. The value only selects the message code below and is
             // never sent itself.
             goodsType= -1;
        }
        if (goodsType == 0)
        {
            num *= GameUnitConversion.moneyScale;
        }
        String typeStr = moneyToggle.isOn ? "金币" : "房卡";
        if (num > 0)
        {
            Alert.alert("确定将用户：" + userIDstr + " " + typeStr + ":" + numStr + " 转出吗？", (int code) => {
                if (code == Alert.YES)
                {
                    // Coins use code 10034 and room cards 10032. The amount sent is the scaled
                    // float truncated to int.
                    short type = 10034;
                    if (goodsType== -1)
                    {
                        type = 10032;
                    }
                    MsgTwoInt msg = new MsgTwoInt(type,uid,(int)num);
                    GameSocket.instance.send(msg);
                }
            });
        }
        else
        {
            Alert.alert("请输入正确数额！");
        }

    }
}
