/*
 * List row that shows a room's name, online count, base stake and entry requirement. A MsgRoomInfo
 * reaches it through setData, or a room id reaches it through setRoomID, which looks the room up
 * in roomDataCenter. In both cases updateInfo keeps the room's id, and roomDataCenter change
 * events with that id redraw the row. toRoom sends the stored id to GameControler.
 */
using com.priravo.room.message;
using com.priravo.uicomp;
using com.priravo.pdp;
using UnityEngine;
using UnityEngine.UI;
namespace com.priravo.game.ddz.ui
{
    public class UIRoomItemDDZ : AbstractListItem
    {
        [SerializeField]
        private Text title;
        [SerializeField]
        private Text onlineNum;
        [SerializeField]
        private Text diZhu;
        [SerializeField]
        private Text zhunRu;
        /// <summary>
        /// Zero until a room is assigned; toRoom does nothing while it is 0.
        /// </summary>
        private int roomID;
        void Start()
        {
            GameDataCenter.roomDataCenter.onDataChange += onRoomDataChange;
        }
        void OnDestroy()
        {
            GameDataCenter.roomDataCenter.onDataChange -= onRoomDataChange;
        }
        void onRoomDataChange(int roomID)
        {
            if (this.roomID == roomID)
            {
                updateInfo();
            }
        }
        public override void setData(object data)
        {
            // Anything that is not a MsgRoomInfo is ignored.
            if (data is MsgRoomInfo)
            {
                updateInfo((MsgRoomInfo)data);
            }
        }
        public void setRoomID(int roomID)
        {
            this.roomID = roomID;
            updateInfo();
        }
        private void updateInfo()
        {
            MsgRoomInfo room = GameDataCenter.roomDataCenter.getData(roomID);
            updateInfo(room);
        }
        private void updateInfo(MsgRoomInfo room)
        {
            // If roomDataCenter has no entry for the id, the row keeps its previous texts.
            if (room != null)
            {
                roomID = room.roomID;
                if (title != null)
                {
                    title.text = room.name;
                }
                if (onlineNum != null)
                {
                    // A non-positive player count clears the text instead of showing "0在线".
                    if (room.playerNum > 0)
                    {
                        this.onlineNum.text = room.playerNum + "在线";
                    }
                    else
                    {
                        this.onlineNum.text = string.Empty;
                    }
                }
                if (room.rule != null)
                {
                    // Stake and minimum money are read from the parser for room.rule; a missing
                    // rule or parser leaves both texts untouched.
                    AbstractGameRuleParser rule = (AbstractGameRuleParser)AbstractProtocalDataParser.getParser(room.rule);
                    if (rule != null)
                    {
                        if (diZhu != null)
                        {
                            diZhu.text = GameUnitConversion.getMoneyNameString(rule.getDiZhu());
                        }
                        if (zhunRu != null)
                        {
                            // A minimum of 0 falls back to room.info. Any other value, such as
                            // 500, shows getMoneyNameString(500) with 准入 appended.
                            if (rule.getMinMoney() == 0)
                            {
                                zhunRu.text = room.info;
                            }
                            else
                            {
                                this.zhunRu.text = GameUnitConversion.getMoneyNameString(rule.getMinMoney()) + "准入";
                            }
                        }
                    }
                }
            }
        }
        public void toRoom()
        {
            if (roomID != 0)
            {
                GameControler.instance.toRoom(this.roomID);
            }
        }
    }
}
