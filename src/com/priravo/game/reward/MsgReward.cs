/*
 * Network message for one reward, protocol code 60. read fills every field from the buffer in a
 * fixed order. write puts only id into the buffer, so an outgoing message names a reward by id,
 * while an incoming one carries the full record.
 */
using com.priravo.net;

namespace com.priravo.game.reward
{
    public class MsgReward:AbstratMessage
    {
        public int id;
        /** userID*/
        public int userID;
        /** from */
        public int fromID;
        /** from 模块*/
        public short fromMoudle;
        /**moudle内的ID*/
        public int moudleID;
        /** 奖励领取名称*/
        public string name;
        /** 奖励信息*/
        public string info;
        /** 奖励类型*/
        public int type;
        /** 奖励数额*/
        public int num;
        /** 奖励时效开始时间*/
        public long startTimePoint;
        /** 结束时间*/
        public long endTimePoint;
        /** 玩家是否已经领取奖励*/
        public bool getted;

        public MsgReward()
        {
            this.protocalCode = 60;
        }

        public MsgReward(int id)
        {
            this.protocalCode = 60;
            this.id = id;
        }

        /// <summary>
        /// The order and widths must match the sender: int, int, int, short, int, string, string,
        /// int, int, long, long, byte. getted is true only when the final byte is exactly 1.
        /// </summary>
        public override void read(ByteBufferV0 buf)
        {
            this.id = buf.ReadInt();
            this.userID = buf.ReadInt();
            this.fromID = buf.ReadInt();
            this.fromMoudle = buf.ReadShort();
            this.moudleID = buf.ReadInt();
            this.name = readString(buf);
            this.info = readString(buf);
            this.type = buf.ReadInt();
            this.num = buf.ReadInt();
            this.startTimePoint = buf.ReadLong();
            this.endTimePoint = buf.ReadLong();
            this.getted = buf.ReadByte() == 1;
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(this.id);
            return buf.ToArray();
        }
    }
}
