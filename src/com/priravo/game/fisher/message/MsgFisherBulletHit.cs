using com.priravo.net;
namespace com.priravo.game.fisher.message
{
    /// <summary>
    /// Sent: which fish a bullet struck and where. Received: the seat that fired, the effect, and
    /// the score won on each fish.
    /// </summary>
    public class MsgFisherBulletHit : AbstratMessage
    {
        public int bulletInstanceID;
        public int onwer;
        public int effect;
        public int[] fishInstanceIDs;
        public int[] scores;
        public short hitX;
        public short hitY;

        public MsgFisherBulletHit()
        {
            protocalCode = FisherProtecalCode.BULLET_HIT;
        }

        public override void read(ByteBufferV0 buf)
        {
            bulletInstanceID = buf.ReadInt();
            onwer = buf.ReadInt();
            effect = buf.ReadInt();
            fishInstanceIDs = readIntArray(buf);
            scores = readIntArray(buf);
            hitX = buf.ReadShort();
            hitY = buf.ReadShort();
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(bulletInstanceID);
            writeArray(fishInstanceIDs, buf);
            buf.WriteShort(hitX);
            buf.WriteShort(hitY);
            return buf.ToArray();
        }
    }
}
