/*
 * Defines the fisher game's short protocol codes and the bullet-fire message. The handler's decode
 * switch branches on these codes, and each message sets its own protocalCode in its constructor.
 */
using UnityEngine;
using com.priravo.net;
namespace com.priravo.game.fisher.message
{
    public class FisherProtecalCode
    {
        #region 发送部分
        public const short GAME_DATA = 20000; //初始化数据，以及游戏数据
        public const short UPDATA_USERINFO = 20001; //玩家坐标
        public const short BULLET_FIRE = 20010; //发射子弹坐标
        public const short BULLET_RAISE = 20020; //子弹上移
        #endregion
        #region  接收部分
        public const short BULLET_HIT = 20030; //子弹情况
        public const short FISH_DATA = 20050; //收到鱼

        public const short SCORE = 20100; //收到游戏结果
        public const short FULL_FREE = 20101;//子弹自动判断
        #endregion
    }

    public class MsgFisherBulletFire : AbstratMessage
    {
        public int instanceID;
        public int bulletID;
        public double startTimePoint;
        public int seatIndex;
        public short x;
        public short y;


        public MsgFisherBulletFire()
        {
            protocalCode = FisherProtecalCode.BULLET_FIRE;
        }

        /// <summary>
        /// Sets only the fields that write() sends; the IDs and seat index keep their default of 0.
        /// </summary>
        public MsgFisherBulletFire(double startTimePoint, short x, short y)
        {
            protocalCode = FisherProtecalCode.BULLET_FIRE;
            this.startTimePoint = startTimePoint;
            this.x = x;
            this.y = y;
        }



        /// <summary>
        /// Fields are read in a fixed order: instanceID, bulletID, startTimePoint, seatIndex, x, y.
        /// The sender must write them in this same order.
        /// </summary>
        public override void read(ByteBufferV0 buf)
        {

            instanceID = buf.ReadInt();
            bulletID = buf.ReadInt();
            startTimePoint = buf.ReadDouble();
            seatIndex = buf.ReadInt();
            x = buf.ReadShort();
            y = buf.ReadShort();
        }
        /// <summary>
        /// Writes only startTimePoint, x and y, which is fewer fields than read() expects, and
        /// returns the buffer's contents as the payload.
        /// </summary>
        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteDouble(startTimePoint);
            buf.WriteShort(x);
            buf.WriteShort(y);
            return buf.ToArray();
        }
    }
}
