/*
 * Record messages for game history. MsgRecordItem is read-only and parses one record row.
 * MsgGetMatchList and MsgGetRoundRecord are write-only requests that serialize their filter
 * fields. In each type, the order of reads or writes is the wire layout, so changing it breaks
 * exchange with the other side.
 */
using System;
using com.priravo.gate;
using com.priravo.net;
using com.priravo.utils;

namespace com.priravo.record
{
    /// <summary>
    /// Fields must be read exactly in this order. The four strings come from readString and sit
    /// between the endTime double and the lastMoney double.
    /// </summary>
    public class MsgRecordItem : OnlyReadMessage
    {
        public int uid;
        public int mid;
        public int serverID;
        public int roomID;
        public int gameTotalID;
        public int gameRound;
        public long matchID;
        public int gameType;
        public int gameMode;
        public int isWin;
        public int winMoney;
        public int winScore;
        public float royalty;
        public int royaltyMoney;
        public int playerTotal;
        public double startTime;
        public double endTime;
        public String gameInfo;
        public String gamePlayers;
        public String gameRecord;
        public String gameRoomInfo;
        public double lastMoney;
        public long dataID;

        public MsgRecordItem()
        {
            protocalCode = 800;
        }

        public override void read(ByteBufferV0 buf)
        {
            uid = buf.ReadInt();
            mid = buf.ReadInt();
            serverID = buf.ReadInt();
            roomID = buf.ReadInt();
            gameTotalID = buf.ReadInt();
            gameRound = buf.ReadInt();
            matchID = buf.ReadLong();
            gameType = buf.ReadInt();
            gameMode = buf.ReadInt();
            isWin = buf.ReadInt();
            winMoney = buf.ReadInt();
            winScore = buf.ReadInt();
            royalty = buf.ReadFloat();
            royaltyMoney = buf.ReadInt();
            playerTotal = buf.ReadInt();
            startTime = buf.ReadDouble();
            endTime = buf.ReadDouble();
            gameInfo = readString(buf);
            gamePlayers = readString(buf);
            gameRecord = readString(buf);
            gameRoomInfo = readString(buf);
            lastMoney = buf.ReadDouble();
            dataID = buf.ReadLong();
        }

        /// <summary>
        /// A negative gameMode marks a totalled row; for example, -1 gives true and 0 gives false.
        /// </summary>
        public bool totalled()
        {
            return gameMode < 0;
        }
    }

    public class MsgGetMatchList : OnlyWriteMessage
    {
        public int gameType;
        public int gameMode;
        public bool totalled;

        public MsgGetMatchList()
        {
            protocalCode = 802;
        }

        public MsgGetMatchList(int p_gameType, int p_gameMode, bool p_totalled)
        {
            protocalCode = 802;
            gameType = p_gameType;
            gameMode = p_gameMode;
            totalled = p_totalled;
        }

        /// <summary>
        /// Lets the same payload go out under another code, as RecordDataCenter.GetAllDetailedInfo
        /// does with GAME_GET_RECORD_DETAIL.
        /// </summary>
        public MsgGetMatchList(short proCode, int p_gameType, int p_gameMode, bool p_totalled)
        {
            protocalCode = proCode;
            gameType = p_gameType;
            gameMode = p_gameMode;
            totalled = p_totalled;
        }

        /// <summary>
        /// Writes two ints, then totalled as a single byte 1 or 0. ToArray returns everything in
        /// buf, so anything the caller wrote first, such as the code from
        /// PlaybackProtocalDecoder.write, is included.
        /// </summary>
        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(gameType);
            buf.WriteInt(gameMode);
            buf.WriteByte(totalled ? (byte)1 : (byte)0);
            return buf.ToArray();
        }
    }

    public class MsgGetRoundRecord : OnlyWriteMessage
    {
        public int gameType;
        public int gameMode;
        public long matchID;

        public MsgGetRoundRecord()
        {
            protocalCode = 804;
        }

        public MsgGetRoundRecord(int p_gameType, int p_gameMode, long p_matchID)
        {
            protocalCode = 804;
            gameType = p_gameType;
            gameMode = p_gameMode;
            matchID = p_matchID;
        }

        /// <summary>
        /// Same layout as MsgGetMatchList except that the last field is the long matchID instead of
        /// a flag byte.
        /// </summary>
        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(gameType);
            buf.WriteInt(gameMode);
            buf.WriteLong(matchID);
            return buf.ToArray();
        }
    }

}
