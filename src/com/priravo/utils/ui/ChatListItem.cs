/*
 * One clickable preset chat entry: setData stores a TableChatData and shows its message, and
 * onClick sends that entry through GameControler.sendTableMsg and then closes the list.
 */
using System;
using UnityEngine;
using com.priravo.game;
using UnityEngine.UI;
using com.priravo.uicomp;
using com.priravo.gate.room;


namespace com.priravo.utils.ui
{
    public class ChatListItem : AbstractListItem
    {
        [SerializeField] private Text text;
        private ChatList chatList;
        private TableChatData chatData;

        public ChatListItem()
        {
        }
        public override void setData(System.Object data)
        {
            // The cast throws if data is another type; null is accepted and leaves the text
            // unchanged.
            this.chatData = (TableChatData)data;
            if (chatData != null)
            {
                text.text = chatData.getMsg();
            }
           
        }


        public void setChatList(ChatList cList)
        {
            this.chatList = cList;
        }

        //点击子项
        public void onClick()
        {
            GameControler.instance.sendTableMsg(chatData);
            if (chatList != null)
            {
                chatList.openClose();
            } else {
                // Without a linked ChatList, the parent object is hidden instead of toggled.
                this.transform.parent.gameObject.SetActive(false);
            }
        }
    }
}
