/*
 * Play-tiles message 1020. Outbound it sends the tile array and type. Inbound the seat index sits
 * between them, so read and write layouts differ.
 */
using com.priravo.net;

namespace com.priravo.game.poker.message
{
    public class MsgPokerChuPai:AbstratMessage
    {
        private short[] pokers;
        private int _seatIndex;
        private int _pokerType;
        


        public MsgPokerChuPai()
        {
            this.protocalCode = 1020;
        }
        
        /// <summary>
        /// Keeps the caller's array reference, not a copy, so later changes to that array show up
        /// in write.
        /// </summary>
        public MsgPokerChuPai(short[] pokers, int pokerType)
        {
            this.protocalCode = 1020;
            this.pokers = pokers;
            this._pokerType = pokerType;
        }
        
        public short[] getPokers()
        {
            return pokers;
        }
        
        /// <summary>
        /// No setter. Only read assigns it, so on an outbound instance it stays 0.
        /// </summary>
        public int seatIndex
        {
            get
            {
                return _seatIndex;
            }
        }
        
        public int pokerType
        {
            get
            {
                return _pokerType;
            }
        }

        public override void read(ByteBufferV0 inBuf)
        {
            // Order is tiles, seat, type, and must match the stream.
            this.pokers = readShortArray(inBuf);
            _seatIndex = inBuf.ReadInt();
            _pokerType = inBuf.ReadInt();
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            writeArray(pokers, buf);
            buf.WriteInt(_pokerType);
            return buf.ToArray();
        }
    }
}
