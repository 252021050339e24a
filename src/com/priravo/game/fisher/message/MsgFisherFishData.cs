/*
 * Decodes a fish-entry message from ByteBufferV0. read takes the fields in a fixed order: four
 * ints, a double, one int, then eight shorts. This order and these widths must match the sender
 * exactly, or every later field shifts.
 */
using com.priravo.net;
namespace com.priravo.game.fisher.message
{
    /// <summary>
    /// A fish enters: its path from start through two control points to end (design pixels) over
    /// timeLength ms from the server time startTimePoint.
    /// </summary>
    public class MsgFisherFishData : OnlyReadMessage
    {
        public int instanceID;
        public int fishID;
        public int bonus;
        public int bonusAdd;
        /// <summary>
        /// Read as an 8-byte double, unlike the int and short fields around it.
        /// </summary>
        public double startTimePoint;
        public int timeLength;
        public short startX;
        public short startY;
        public short cp1X;
        public short cp1Y;
        public short cp2X;
        public short cp2Y;
        public short endX;
        public short endY;

        public MsgFisherFishData()
        {
            protocalCode = FisherProtecalCode.FISH_DATA;
        }

        public override void read(ByteBufferV0 buf)
        {
            instanceID = buf.ReadInt();
            fishID = buf.ReadInt();
            bonus = buf.ReadInt();
            bonusAdd = buf.ReadInt();
            startTimePoint = buf.ReadDouble();
            timeLength = buf.ReadInt();
            // Each path coordinate is a short, so it lies in -32768 to 32767.
            startX = buf.ReadShort();
            startY = buf.ReadShort();
            cp1X = buf.ReadShort();
            cp1Y = buf.ReadShort();
            cp2X = buf.ReadShort();
            cp2Y = buf.ReadShort();
            endX = buf.ReadShort();
            endY = buf.ReadShort();
        }
    }
}
