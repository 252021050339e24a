/*
 * Lobby screen controller. It shows or hides the room list page according to the user's current
 * room, plays background music, and sends room-entry requests from buttons. checkRoom runs at
 * Start and again whenever GateEventCenter reports that the local user changed room; changes by
 * other users are ignored.
 */
using com.priravo.gate;
using com.priravo.room.message;
using com.priravo.net.message;
using UnityEngine;
namespace com.priravo.game.ddz.ui
{
    public class ui:MonoBehaviour
    {
        [SerializeField]
        private GameObject roomListPage;
        [SerializeField]
        private RoomList roomList;
        [SerializeField]
        private GameObject setting;
        [SerializeField]
        private AudioClip bgMusic;
        /// <summary>
        /// Counter sent with each test message, so successive testSocket calls send 1, 2, 3 and so
        /// on.
        /// </summary>
        private int testSocketIndex;
        void Start()
        {
            if (setting != null)
            {
                setting.SetActive(false);
            }
            checkRoom();
            if (SoundPlayer.getInstance() != null && bgMusic != null)
            {
                SoundPlayer.getInstance().playBGSound(bgMusic);
            }
            GateEventCenter.instance.onChangeRoom += onChangeRoom;
        }
        void OnDestroy()
        {
            GateEventCenter.instance.onChangeRoom -= onChangeRoom;
        }
        void onChangeRoom(int roomID, int userID, int oldRoom)
        {
            // Only the local user's own room change affects this screen.
            if (GameDataCenter.getUserID() == userID)
            {
                checkRoom();
            }

        }
        private void checkRoom()
        {
            int roomID = GameDataCenter.getCurrentRoomID();
            // Ids 100 and 2000 hide the list. Ids 2110 and 2120 show it, filled with that room's
            // children. Any other id leaves the page as it is.
            if (roomID == 100 || roomID == 2000)
            {
                if (roomListPage != null)
                {
                    roomListPage.SetActive(false);
                }
            }
            else if (roomID == 2110 || roomID == 2120)
            {
                if (roomListPage != null)
                {
                    roomListPage.SetActive(true);
                    // RoomList.setRoomID changes nothing if the room is not yet in roomDataCenter
                    // or has no child ids.
                    roomList.setRoomID(roomID);
                }
            }
        }
        public void toRoom(int roomID)
        {
            // Only sends the request; the page is updated through onChangeRoom, not here.
            GameSocket.instance.send(new MsgRoomInto(roomID));
        }
        public void toHall()
        {
            this.toRoom(2000);
        }
        public void toJDDDZ()
        {
            toRoom(2110);
        }
        public void toNZDDZ()
        {
            toRoom(2120);
        }
        public void exit()
        {
            GameSocket.instance.close();
        }
        public void openSettingPanel()
        {
            // Toggles, so the same button both opens and closes the settings panel.
            setting.SetActive(!setting.activeSelf);
        }
        public void testSocket()
        {
            testSocketIndex++;
            GameSocket.instance.send(new MsgTest(GameDataCenter.getUserID(),testSocketIndex));
        }
    }
}
