/*
 * Tile-group message 1022. Outbound it sends tiles, type and tag. Inbound it adds an id before the
 * tiles and pokerTotal, roomID and seatIndex after the tag. id, pokerTotal, roomID and seatIndex
 * are only filled by read.
 */
using com.priravo.net;
using UnityEngine;

namespace com.priravo.game.poker.message
{
    public class MsgPokerCombination:AbstratMessage
    {
        

        public int id;
        public int pokerTotal;//凑成该牌需要的牌
        public short[] pokers;
        public int type;
        public int tag;
        public int roomID;
        public int seatIndex;

        public MsgPokerCombination()
        {
            this.protocalCode = 1022;
        }
        
        /// <summary>
        /// tag stays 0 here, and write still sends that 0.
        /// </summary>
        public MsgPokerCombination(short[] pokers, int pokerType)
        {
            this.protocalCode = 1022;
            this.pokers = pokers;
            this.type = pokerType;
        }

        public MsgPokerCombination(short[] pokers, int pokerType,int tag)
        {
            this.protocalCode = 1022;
            this.pokers = pokers;
            this.type = pokerType;
            this.tag = tag;
        }

        /// <summary>
        /// Read order is id, tiles, type, tag, pokerTotal, roomID, seatIndex. write only covers the
        /// middle three.
        /// </summary>
        public override void read(ByteBufferV0 inBuf)
        {
            this.id = inBuf.ReadInt();
            this.pokers = readShortArray(inBuf);
            this.type = inBuf.ReadInt();
            this.tag = inBuf.ReadInt();
            this.pokerTotal = inBuf.ReadInt();
            this.roomID = inBuf.ReadInt();
            this.seatIndex = inBuf.ReadInt();
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            writeArray(pokers, buf);
            buf.WriteInt(type);
            buf.WriteInt(tag);
            return buf.ToArray();
        }
    }
}
