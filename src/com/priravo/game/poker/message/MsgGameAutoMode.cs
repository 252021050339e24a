/*
 * Write-only message 1040 carrying one byte: 1 when autoMode is on, 0 when off.
 */
using com.priravo.net;

namespace com.priravo.game.poker.message
{
    public class MsgGameAutoMode:OnlyWriteMessage
    {
        private bool autoMode;

        public MsgGameAutoMode(bool autoMode)
        {
            this.autoMode = autoMode;
            protocalCode = 1040;
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteByte((byte)(autoMode ? 1 : 0));
            return buf.ToArray();
        }
    }
}
