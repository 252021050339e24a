/*
 * Encodes the client's ready or not-ready flag as one byte, 1 or 0, under protocol code 230.
 */
using com.priravo.utils;
using com.priravo.net;

namespace com.priravo.game.message
{
    public class MsgGameReady : OnlyWriteMessage
    {
        private bool ready;

        public MsgGameReady(bool ready)
        {
            this.ready = ready;

            this.protocalCode = 230;
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteByte((byte)(ready ? 1 : 0));
            // Returns the buffer's whole contents after the byte is written.
            return buf.ToArray();
        }
    }
}
