/*
 * Decodes the server's chip-display message, protocol code 980, from a byte buffer into public
 * fields.
 */
using UnityEngine;
using com.priravo.utils;
using com.priravo.net;

namespace com.priravo.game.message
{
    public class MsgGameChipsShow : OnlyReadMessage
    {
        public int id;
        public int seatIndex;
        public int toSeatIndex;
        public int score;
        public bool flyMode;
        public int randSeed;
        public bool stay;
        public MsgGameChipsShow()
            : base()
        {
            protocalCode = 980;
        }

        public override void read(ByteBufferV0 buf)
        {
            id = buf.ReadInt();
            seatIndex = buf.ReadInt();
            toSeatIndex = buf.ReadInt();
            score = buf.ReadInt();
            // Wire order differs from declaration order: randSeed comes before the two flag bytes,
            // and only a byte of 1 counts as true.
            randSeed = buf.ReadInt();
            flyMode = buf.ReadByte() == 1;
            stay = buf.ReadByte() == 1;
        }
    }
}
