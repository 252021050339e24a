/*
 * Outgoing message with protocol code 330 that carries a coordinate pair as two doubles. The order
 * in write, latitude then longitude, is the wire layout the receiver must match.
 */
namespace com.priravo.gate.message
{
    using com.priravo.net;

    public class MsgLocation : OnlyWriteMessage
    {
        public double latitude;
        public double longitude;

        public MsgLocation(double p_latitude, double p_longitude)
        {
            base.protocalCode = 330;
            this.latitude = p_latitude;
            this.longitude = p_longitude;
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteDouble(this.latitude);
            buf.WriteDouble(this.longitude);
            return buf.ToArray();
        }
    }
}
