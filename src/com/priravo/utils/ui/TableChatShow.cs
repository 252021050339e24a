/*
 * Shows incoming preset table chat over the sender's seat and plays a matching sound. Each
 * onTableChat message's seat index is mapped to a display slot relative to the local seat, its
 * room type and code are looked up in TableChat, and the message text goes to that slot's
 * ChatShow.
 */
using UnityEngine;
using com.priravo.uicomp;
using com.priravo.room.message;
using com.priravo.utils;
using com.priravo.gate.room;
using com.priravo.game;

namespace com.priravo.utils.ui
{
    public class TableChatShow : MonoBehaviour
    {
        [SerializeField]private ChatShow[] seatChatShows;
        [SerializeField]private AudioClip[] chatSounds;

        public TableChatShow()
        {
        }
        // Use this for initialization
        void Start()
        {
            GameTable.instance.onTableChat += onChatMsg;
        }

        void OnDestroy()
        {
            GameTable.instance.onTableChat -= onChatMsg;
        }

        private void onChatMsg(MsgTableChatCode msg)
        {
            int index = SeatUtils.getDisplayIndexBySeatIndex(msg.seatIndex, GameTable.instance.getMySeatIndex(), seatChatShows.Length);
            // Slots past the end of the array, or with no ChatShow, are skipped.
            if (index < seatChatShows.Length && seatChatShows[index] != null)
            {
                TableChatData data = TableChat.instance.getChatData(msg.roomType, msg.code);
                if (data != null)
                {
                    seatChatShows[index].setText(data.getMsg());
                    // The chat code also indexes chatSounds; a code past the array end or an
                    // unassigned clip plays nothing.
                    if (data.getCode() < chatSounds.Length)
                    {
                        AudioClip sound = chatSounds[(int)data.getCode()];
                        if (sound != null)
                        {
                            SoundPlayer.getInstance().playUISound(sound);
                        }
                    }
                }
            }
        }

    }
}
