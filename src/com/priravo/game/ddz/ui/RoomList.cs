/*
 * Fills a List with the child rooms of one parent room, looking each one up by id in
 * roomDataCenter, and can enter the first of them.
 */
using com.priravo.room.message;
using com.priravo.uicomp;
namespace com.priravo.game.ddz.ui
{
    public class RoomList : List
    {
        private int roomID;
        public void setRoomID(int roomID)
        {
            this.roomID = roomID;
            MsgRoomInfo room = GameDataCenter.roomDataCenter.getData(roomID);
            if (room != null)
            {
                // Without child ids, the list keeps whatever it showed before.
                int[] childs = room.childRooms;
                if (childs == null)
                {
                    return;
                }
                int i = 0, n = childs.Length;
                MsgRoomInfo[] rooms = new MsgRoomInfo[n];
                for (; i < n; i++)
                {
                    // A child that is missing from roomDataCenter leaves a null entry at its
                    // position.
                    rooms[i] = GameDataCenter.roomDataCenter.getData(childs[i]);
                }
                this.setData(rooms);
            }
        }
        public void toFirstRoom()
        {
            if (dataArray != null)
            {
                // Index 0 holds the room for the parent's first child id, as set by setRoomID.
                MsgRoomInfo room = (MsgRoomInfo)dataArray[0];
                GameControler.instance.toRoom(room.roomID);
            }
        }
    }
}
