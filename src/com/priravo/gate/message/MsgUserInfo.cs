/*
 * User profile message with protocol code 400. read decodes a full twenty-field record. write
 * sends only five fields: user ID, nickname, icon URL, sex and head icon. The two layouts differ
 * both in content and in order, so each one must match its own counterpart on the other side.
 */
namespace com.priravo.gate.message
{
    using com.priravo.net;

    public class MsgUserInfo : AbstratMessage
    {
        public int userID;
        public int userType;
        public int platfrom;
        public string nickname;
        public string name;
        public int headIcon;
        public string iconURL;
        public int bank;
        public int money;
        public int score;
        public int goods1;
        public int goods2;

        public int friendID;

        public int currentRoomID;
        public byte onlineStat;
        public string ip;
        public string ipLocation;
        public double loginTime;
        public byte sex;
        public double latitude;
        public double longitude;

        public MsgUserInfo()
        {
            base.protocalCode = 400;
        }

        public byte getSex()
        {
            return this.sex;
        }

        public override void read(ByteBufferV0 buf)
        {
            // The wire order differs from the declaration order. sex comes right after iconURL, ip
            // and ipLocation follow goods2, and onlineStat, friendID, latitude and longitude come
            // last. Reading any field out of place shifts every value after it.
            this.userID = buf.ReadInt();
            this.userType = buf.ReadInt();
            this.platfrom = buf.ReadInt();
            this.nickname = base.readString(buf);
            this.name = base.readString(buf);
            this.iconURL = base.readString(buf);
            this.sex = buf.ReadByte();
            this.headIcon = buf.ReadInt();
            this.bank = buf.ReadInt();
            this.money = buf.ReadInt();
            this.score = buf.ReadInt();
            this.goods1 = buf.ReadInt();
            this.goods2 = buf.ReadInt();
            this.ip = base.readString(buf);
            this.ipLocation = base.readString(buf);
            this.loginTime = buf.ReadDouble();
            this.onlineStat = buf.ReadByte();
            this.friendID = buf.ReadInt();
            this.latitude = buf.ReadDouble();
            this.longitude = buf.ReadDouble();
        }

        /// <summary>
        /// userType, name, money, friendID and location are not sent. Only this five-field subset
        /// is written, in this order.
        /// </summary>
        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(this.userID);
            base.writeString(this.nickname, buf);
            base.writeString(this.iconURL, buf);
            buf.WriteByte(this.sex);
            buf.WriteInt(this.headIcon);
            return buf.ToArray();
        }
    }
}
