/*
 * Shows one room record in a list row and keeps it current. setData writes the room's fields into
 * whichever optional text, button and player-list widgets are assigned, and it subscribes to the
 * room store's change and remove events while a room is bound. The actions enter the room
 * (prompting for a password and sending its hash when needed), close it, or build share text and a
 * page link from the room's share data. Subclasses hook in through init and clear, which Start and
 * OnDestroy call.
 */
using UnityEngine;
using com.priravo.uicomp;
using UnityEngine.UI;
using com.priravo.utils;
using com.priravo.room.message;
using com.priravo.game;

namespace com.priravo.gate.room.ui
{
    public class RoomListItem : AbstractListItem
    {
        [SerializeField]
        Text name = null;

        [SerializeField]
        Text info = null;

        [SerializeField]
        Text playerNum = null;

        [SerializeField]
        Text playerTotal = null;

        [SerializeField]
        UnityEngine.UI.Button enterBtn = null;

        [SerializeField]
        Text roomID = null;

        [SerializeField]
        UIPlayerList playerList = null;


        /// <summary>
        /// Records whether the handlers are attached, so repeated setData calls never add or remove
        /// them twice.
        /// </summary>
        bool eventAdded = false;

        /// <summary>
        /// The bound room. Null means the row is blank and unsubscribed.
        /// </summary>
        protected MsgRoomInfo roomInfo = null;

        // Use this for initialization
        void Start()
        {
            init();
        }

        void OnDestroy()
        {
            clear();
        }

        protected virtual void init()
        {
            // Reapplies any room bound before Start, so the widgets match it.
            setData(roomInfo);
        }

        protected virtual void clear()
        {
            setEvent(false);
        }

        private void setEvent(bool addMode)
        {
            // Acts only when the requested state differs, which keeps each add paired with one
            // remove.
            if (addMode != eventAdded)
            {
                eventAdded = addMode;
                if (addMode)
                {
                    GameDataCenter.roomDataCenter.onDataChange += onRoomInfoChange;
                    // Removal goes to the same handler, which re-reads the store for that ID.
                    GameDataCenter.roomDataCenter.onDataRemove += onRoomInfoChange;
                }
                else
                {
                    GameDataCenter.roomDataCenter.onDataChange -= onRoomInfoChange;
                    GameDataCenter.roomDataCenter.onDataRemove -= onRoomInfoChange;
                }
            }
        }

        private void onRoomInfoChange(int id)
        {
            if (roomInfo != null)
            {
                // The store raises events for every room, and only the bound room's ID triggers a
                // refresh.
                if (roomInfo.roomID == id)
                {
                    setData(GameDataCenter.roomDataCenter.getData(id));
                }
            }
        }


        public override void setData(object data)
        {
            // A non-MsgRoomInfo argument throws on this cast. Null is accepted and blanks the row.
            this.roomInfo = (MsgRoomInfo)data;

            if (this.roomInfo != null)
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
                    // Entry is allowed while seats remain, or when maxPlayerNum is -1, which this
                    // check treats as unlimited. Example: 3 of 4 enables the button and 4 of 4
                    // disables it.
                    enterBtn.interactable = roomInfo.playerNum < roomInfo.maxPlayerNum || roomInfo.maxPlayerNum == -1;
                }

                if (roomID != null)
                {
                    roomID.text = roomInfo.roomID.ToString();
                }

                if (playerList != null)
                {
                    // Points the nested player list at this room. The blank branch passes 0, which
                    // that list treats as no room.
                    playerList.setRoomID(roomInfo.roomID);
                }
            }
            else
            {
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

                if (playerList != null)
                {
                    playerList.setRoomID(0);
                }
            }
        }




        public void toRoom()
        {
            if (roomInfo != null)
            {
                // A password room prompts first, and onInput hashes the typed text before joining.
                if (roomInfo.hasPassword)
                {
                    AlertInput.alert("请输入房间密码", "房间密码", onInput);
                }
                else
                {
                    GameControler.instance.toRoom(roomInfo.roomID);
                }

            }
        }

        private void onInput(int code, string input)
        {
            if (code == AlertInput.YES)
            {
                // Reads roomInfo when the prompt closes, so it uses whatever room is bound at that
                // moment.
                GameControler.instance.toRoom(roomInfo.roomID, com.priravo.utils.MD5Utils.PHP_MD5(input));
            }
        }


        public void closeRoom()
        {
            if (roomInfo != null)
            {
                GameControler.instance.closeRoom(roomInfo.roomID);
            }
        }

        /// <summary>
        /// Asks for confirmation with the given text before closing.
        /// </summary>
        public void closeRoomAlert(string alert)
        {
            Alert.alert(alert, (int yn) =>
            {
                if (yn == Alert.YES)
                {
                    closeRoom();
                }
            });
        }

        public void shareRoom(){
            if (roomInfo != null)
            {
				UIShareTool share = UIShareTool.instance;
				if (share == null)
				{
					GLog.error("分享房间信息时未找到分享组件");
				}
                else
                {
                    // Share data lives in its own store, keyed by room ID.
                    MsgRoomShareInfo shareData = GameDataCenter.shareInfoCenter.getData(roomInfo.roomID);
                    if (shareData != null)
                    {
                        // The title and description are templates expanded with the room and share
                        // data.
                        string title = RoomInfoShareUtils.GetInfo(shareData.shareTitle, roomInfo, shareData);
                        string description = RoomInfoShareUtils.GetInfo(shareData.shareInfo, roomInfo, shareData);
                        string iconUrl = GameConfig.ICON_URL;
                        string webPageUrl = shareData.shareWebPage;
                        // Link choice: the room's own page unless it is blank or the literal text
                        // "null", then the global share page if one is set, and otherwise the app
                        // page.
                        if (webPageUrl == null || webPageUrl.Trim().Equals(string.Empty) || webPageUrl.Trim().Equals("null"))
                        {
                            if (GameShareData.SHARE_WEB_PAGE != null && !GameShareData.SHARE_WEB_PAGE.Trim().Equals(string.Empty))
                            {
                                webPageUrl = GameShareData.SHARE_WEB_PAGE;
                            }
                            else
                            {
                                webPageUrl = GameConfig.APP_PAGE;
                            }
                        }
                        if (!webPageUrl.Substring(0, 4).ToLower().Equals("http"))
                        {
                            webPageUrl = GameConfig.WEB_ROOT + webPageUrl;
                        }

                        share.WXShareWebpage(title, description, webPageUrl, iconUrl);
                    }
                    else
                    {
                        Alert.alert("未找到房间分享数据！");
                    }
                }
            }else{
				Alert.alert("未找到房间信息！");
			}
        }
    }

}
