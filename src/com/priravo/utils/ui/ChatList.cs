/*
 * Builds a list of preset chat entries for one room type: Start instantiates chatItem once per
 * TableChatData from TableChat, parents it under this transform and links each ChatListItem back
 * to this list. openClose toggles panel, which is this GameObject when none is assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.gate.room;

namespace com.priravo.utils.ui
{
    public class ChatList : MonoBehaviour
    {
        [SerializeField] private short roomType;
        [SerializeField] private GameObject chatItem;
        [SerializeField] private GameObject panel;

        public ChatList()
        {
        }
        // Use this for initialization
        void Start()
        {
            if (panel == null)
            {
                panel = this.gameObject;
            }
            TableChatData[] chatData = TableChat.instance.getRoomChatList(roomType);

            if (chatData != null)
            {

                for (int i = 0, max = chatData.Length; i < max; i++)
                {
                    // chatItem must carry a ChatListItem component for the setup below.
                    GameObject item = Instantiate<GameObject>(chatItem);
                    item.transform.SetParent(this.transform);
                    // SetParent keeps world scale by default, so local scale is reset to one to
                    // size the item relative to the list.
                    item.transform.localScale = Vector3.one;
                    ChatListItem chatListItem = item.GetComponent<ChatListItem>();
                    chatListItem.setChatList(this);
                    chatListItem.setData(chatData[i]);
                }
            }
        }

        public void openClose()
        {
            panel.SetActive(!panel.activeSelf);
        }
    }
}
