/*
 * Asks the user for a share ID, parses it as an int and sends it over GameSocket with
 * PLAYBACK_GET_SHARE. Any exception from parsing (non-numeric, empty or out-of-range text) or from
 * sending shows an error alert instead.
 */
using System;
using UnityEngine;
using com.priravo.net;

namespace com.priravo.playback
{
    public class PlaybackSearch : MonoBehaviour
    {
        public void search()
        {
            AlertInput.alert("请输入录像回放ID号", "搜索分享回放", new AlertInputCallBack((int ynCode, string ids) =>
            {
                if (ynCode == AlertInput.YES)
                {
                    try
                    {
                        int shareID = int.Parse(ids);
                        GameSocket.instance.send(new MsgOneInt(GameProtocolCode.PLAYBACK_GET_SHARE, shareID));
                    }
                    catch (Exception)
                    {
                        Alert.alert("请输入正确分享ID");
                    }
                }
            }));
        }
    }
}
