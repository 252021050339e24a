/*
 * Spread info messages and the panels that show them. MsgSpreadInfo parses a user's spread
 * counters, and MsgSpreadInfoV2 adds a trailing gmid. SpreadInfoShow binds to one user ID: it
 * reads that ID's message from GameDataCenter.spreadDataCenter, fills its Text fields, and
 * re-renders whenever that ID is changed or removed there. MySpreadInfoShow binds to the local
 * user at start. QuerySpreadInfoShow binds to an entered ID and sends a SPREAD_INFO_V2 request for
 * it, so the panel updates when that ID's data changes in the center.
 */
using UnityEngine.UI;
using com.priravo.uicomp;
using com.priravo.net;
using UnityEngine;

namespace com.priravo.spread
{
    public class MsgSpreadInfo : OnlyReadMessage
    {
        public long uid;
        public long pid;
        public string pname;
        // 推广人数(新加)
        public long spreadPlayerNum;
        // 推广总人数
        public long spreadTotalPlayerNum;
        // 推广下载人数(新加)
        public long spreadDownloadNum;
        // 推广总下载人数
        public long spreadTotalDownloadNum;
        // 推广返现总量
        public long spreadMoney;
        // 推广返送礼物1
        public long spreadGoods1;
        // 推广返送礼物2
        public long spreadGoods2;
        // 推广剩余值1(新加)
        public long num1;
        // 推广剩余值2(新加)
        public long num2;
        // 推广剩余值3(新加)
        public long num3;
        // 日期
        public string date;

        public MsgSpreadInfo()
        {
            // 0x0228 equals 552; the V2 subclass uses 554.
            protocalCode = 0x0228;
        }

        /// <summary>
        /// Two longs, the pname string, ten longs, then the date string; the order is the wire
        /// layout.
        /// </summary>
        public override void read(ByteBufferV0 buf)
        {
            uid = buf.ReadLong();
            pid = buf.ReadLong();
            pname = readString(buf);
            spreadPlayerNum = buf.ReadLong();
            spreadTotalPlayerNum = buf.ReadLong();
            spreadDownloadNum = buf.ReadLong();
            spreadTotalDownloadNum = buf.ReadLong();
            spreadMoney = buf.ReadLong();
            spreadGoods1 = buf.ReadLong();
            spreadGoods2 = buf.ReadLong();
            num1 = buf.ReadLong();
            num2 = buf.ReadLong();
            num3 = buf.ReadLong();
            date = readString(buf);
        }
    }
    
    public class MsgSpreadInfoV2 : MsgSpreadInfo
    {
        public long gmid;
        public MsgSpreadInfoV2() : base() {
            protocalCode = 554;
        }
        
        /// <summary>
        /// Base fields are read first, so gmid must follow date on the wire.
        /// </summary>
        public override void read(ByteBufferV0 buf)
        {
            base.read(buf);
            gmid = buf.ReadLong();
        }
    }

    /// <summary>
    /// 自身信息显示
    /// </summary>
    public class MySpreadInfoShow : SpreadInfoShow
    {

        protected override void init()
        {
            // Sets id before base.init, so init finds it non-zero, re-reads the data and then
            // subscribes.
            setData(GameDataCenter.getUserID());
            base.init();
        }
    }

    public class QuerySpreadInfoShow : SpreadInfoShow
    {
        [SerializeField]
        private InputField userInput;

        /// <summary>
        /// int.Parse throws on empty or non-numeric text, and nothing here catches it.
        /// </summary>
        public void query()
        {
            if (userInput != null)
            {
                query(int.Parse(userInput.text));
            }
        }

        public void query(int userID)
        {
            // Shows whatever is already stored for the ID (or the empty view) before the request
            // goes out.
            setData(userID);
            GameSocket.instance.send(new MsgOneInt(GameProtocolCode.SPREAD_INFO_V2, userID));
        }
    }
    
    /// <summary>
    /// 推广信息
    /// </summary>
	public class SpreadInfoShow : AbstractListItem
    {

        [SerializeField]
        private Text myIDText;

        [SerializeField]
        private Text parentIDText;

        [SerializeField]
        private Text parentNameText;

        [SerializeField]
        private Text textSpreadPlayerNum;

        [SerializeField]
        private Text textSpreadPlayerTotalNum;

        [SerializeField]
        private Text textSpreadDownloadNum;

        [SerializeField]
        private Text textSpreadDownloadTotalNum;

        [SerializeField]
        private Text textSpreadMoney;

        [SerializeField]
        private Text textSpreadGoods1;

        [SerializeField]
        private Text textSpreadGoods2;

        [SerializeField]
        private Text textSpreadNum1;

        [SerializeField]
        private Text textSpreadNum2;

        [SerializeField]
        private Text textSpreadNum3;
        
        [SerializeField]
        private Text textSpreadGMID;

        /// <summary>
        /// 0 means no ID bound yet; init only loads data when this is non-zero.
        /// </summary>
        private int id;

        protected MsgSpreadInfo msg;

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
            if (id != 0)
            {
                setData(id);
            }
            GameDataCenter.spreadDataCenter.onDataChange += onChange;
            GameDataCenter.spreadDataCenter.onDataRemove+= onChange;
        }

        protected virtual void clear()
        {
            GameDataCenter.spreadDataCenter.onDataChange -= onChange;
            GameDataCenter.spreadDataCenter.onDataRemove -= onChange;
        }

        /// <summary>
        /// Used for both change and remove events. After a removal, getData finds nothing, so
        /// update shows the empty view.
        /// </summary>
        void onChange(int dataID)
        {
            if (id == dataID)
            {
                setData(id);
            }
        }

        public override void setData(int data)
        {
            id = data;
            // A missing ID yields the center's default value; a null reference renders as the
            // placeholder view.
            setData((MsgSpreadInfo)GameDataCenter.spreadDataCenter.getData(data));
        }

        public override void setData(System.Object data)
        {
            if (data != null)
            {
                msg = (MsgSpreadInfo)data;
            }
            else
            {
                msg = null;
            }
            update();
        }

        protected void checkSet(Text text, long num)
        {
            if (text != null)
            {
                // Concatenating with string.Empty formats the long with its ToString.
                checkSet(text, num + string.Empty);
            }
        }

        protected void checkSet(Text text, string info)
        {
            if (text != null)
            {
                text.text = info;
            }
        }

        /// <summary>
        /// With a message, every field is filled, and textSpreadGMID is touched only for a V2
        /// message. Without one, the ID, name and GMID fields are cleared and all counters show
        /// "0".
        /// </summary>
        protected virtual void update()
        {
            if (msg != null)
            {
                checkSet(myIDText, msg.uid);
                checkSet(parentIDText, msg.pid);
                checkSet(parentNameText, msg.pname);
                checkSet(textSpreadPlayerNum, msg.spreadPlayerNum);
                checkSet(textSpreadPlayerTotalNum, msg.spreadTotalPlayerNum);
                checkSet(textSpreadDownloadNum, msg.spreadDownloadNum);
                checkSet(textSpreadDownloadTotalNum, msg.spreadTotalDownloadNum);
                checkSet(textSpreadMoney, msg.spreadMoney);
                checkSet(textSpreadGoods1, msg.spreadGoods1);
                checkSet(textSpreadGoods2, msg.spreadGoods2);
                checkSet(textSpreadNum1, msg.num1);
                checkSet(textSpreadNum2, msg.num2);
                checkSet(textSpreadNum3, msg.num3);
                if (msg is MsgSpreadInfoV2)
                {
                    checkSet(textSpreadGMID, ((MsgSpreadInfoV2)msg).gmid);
                }
            }
            else
            {
                string info = string.Empty;
                checkSet(textSpreadGMID, info);
                checkSet(myIDText, info);
                checkSet(parentIDText, info);
                checkSet(parentNameText, info);

                info = "0";
                checkSet(textSpreadPlayerNum, info);
                checkSet(textSpreadPlayerTotalNum, info);
                checkSet(textSpreadDownloadNum, info);
                checkSet(textSpreadDownloadTotalNum, info);
                checkSet(textSpreadMoney, info);
                checkSet(textSpreadGoods1, info);
                checkSet(textSpreadGoods2, info);
                checkSet(textSpreadNum1, info);
                checkSet(textSpreadNum2, info);
                checkSet(textSpreadNum3, info);
            }
        }
    }
}
