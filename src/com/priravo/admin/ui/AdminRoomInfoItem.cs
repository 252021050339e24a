/*
 * List item for a room in admin views, adding to the base RoomListItem display. When the data
 * implements IAdminRoomInfo, it also shows earnings, the parsed admin data text and the virtual
 * player count. Its buttons close the room, set the virtual player count through an input dialog,
 * or open AdminSetPropPanel for the room.
 */
using System;
using System.Security.Cryptography;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using com.priravo.utils;
using com.priravo.game;
using com.priravo.game.mall;
using com.priravo.top.ui;
using com.priravo.net;
using com.priravo.top;
using com.priravo.gate.message;
using com.priravo.gate.room.ui;
using com.priravo.room.message;
using com.priravo.uicomp;
using com.priravo.game.ddz.ui;
using com.priravo.game.ddz;
using com.priravo.admin.message;
using com.priravo.admin.ui;
using com.priravo.pdp;

namespace com.priravo.admin.ui
{
    public class AdminRoomInfoItem : RoomListItem
    {
        [SerializeField]
        Text vitualPlayerNumText;
        [SerializeField]
        Text earningsText;

        [SerializeField]
        Text adminDataText;

        public override void setData(object data)
        {
            base.setData(data);

            // Any other data clears these three fields, so values from earlier data do not stay on
            // screen.
            if (data is IAdminRoomInfo)
            {
                if (earningsText != null)
                {
                    earningsText.text = GameUnitConversion.getMoneyString(((IAdminRoomInfo)data).getEarnings());
                }

                // The parser returned by getParser for the room's admin data may be null. In that
                // case the text is emptied, but setAdminData is still called with null.
                AbstractProtocalDataParser adp = AbstractProtocalDataParser.getParser(((IAdminRoomInfo)data).getAdminData());

                if (adminDataText!=null)
                {
                    if (adp != null)
                    {
                        adminDataText.text = adp.getInfo();
                    }
                    else
                    {
                        adminDataText.text = string.Empty;
                    }
                }
                setAdminData(adp);
                if (vitualPlayerNumText != null)
                {
                    vitualPlayerNumText.text = ((IAdminRoomInfo)data).getVitualPlayerNum().ToString();
                }
            }
            else
            {
                if (earningsText != null)
                {
                    earningsText.text = string.Empty;
                }
                if (adminDataText != null)
                {
                    adminDataText.text = string.Empty;
                }
                if (vitualPlayerNumText != null)
                {
                    vitualPlayerNumText.text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Hook for subclasses to show more of the parsed admin data. The base version does
        /// nothing, and overrides must accept null.
        /// </summary>
        protected virtual void setAdminData(AbstractProtocalDataParser adp)
        {

        }

        public void closeRoom()
        {
            // The close request is sent only after YES, and only if the base item holds a
            // roomInfo.
            Alert.alert("确定强制关闭此房间吗？", (int ynCode) => {
                if (ynCode == Alert.YES)
                {
                    if (roomInfo != null)
                    {
                        int id = roomInfo.roomID;
                        MsgAdminCloseRoom msg = new MsgAdminCloseRoom(id);
                        GameSocket.instance.send(msg);
                    }
                }
            });
        }

        public void setVitualPlayerNum()
        {
            AlertInput.alert("请输入虚拟在线人数", "虚拟在线人数设置", onInputComplete);
        }

        private void onInputComplete(int isOk,string input)
        {
            if (isOk==AlertInput.YES)
            {
                if (roomInfo != null)
                {
                    int id = roomInfo.roomID;
                    try
                    {
                        // Non-numeric input makes int.Parse throw. The error is logged and an
                        // alert is shown, and nothing is sent.
                        int vnum = int.Parse(input);
                        GameSocket.instance.send(new MsgAdminVitualPlayerNumSet(id,vnum));
                    }
                    catch (Exception e)
                    {
                        GLog.log(e.ToString());
                        Alert.alert("请输入虚拟在线人数！");
                    }
                }
            }
        }

        public void setProp()
        {
            if (roomInfo != null)
            {
                int id = roomInfo.roomID;
                // If no AdminSetPropPanel has registered, setRoomProp returns false and nothing
                // opens. The result is not checked here.
                AdminSetPropPanel.setRoomProp(id);
            }
        }
    }
}
