/*
 * Carries one bet in both directions. The server sends records with their ids, which the handler
 * reads, and the client builds new bets with id 0 through the money-and-color or money-and-numbers
 * constructor. On the wire the layout is id, money and type, then either a color int for type
 * COLOR or an int array of numbers for any other type, so read and write must keep the same order.
 */
using com.priravo.game.roulette;
using com.priravo.net;
using com.priravo.utils;

namespace com.priravo.game.roulette.message {
/// <summary>下注协议   </summary>
public class MsgRouletteBet : AbstratMessage {
    public const byte NUMBER = 0;
    public const byte COLOR = 1;
    /// <summary>record的Id</summary>
    public int id;
    /// <summary>下注金额</summary>
    public int money;
    /// <summary>下注类型 0号码下注 1颜色下注</summary>
    public byte type;
    /// <summary>颜色</summary>
    public int color;
    /// <summary>下注的数字</summary>
    public int[] nums;

    public MsgRouletteBet() {
        protocalCode = RouletteProtecalCode.BET;
    }

    /// <summary> 颜色下注 </summary>
    /// <param name="money"></param>
    /// <param name="color"></param>
    public MsgRouletteBet(int money, int color) {
        protocalCode = RouletteProtecalCode.BET;
        this.id = 0;
        this.money = money;
        this.type = COLOR;
        this.color = color;
    }

    /// <summary> 号码，组合号码下注 </summary>
    /// <param name="money"></param>
    /// <param name="nums"></param>
    public MsgRouletteBet(int money, int[] nums) {
        protocalCode = RouletteProtecalCode.BET;
        this.id = 0;
        this.money = money;
        this.type = NUMBER;
        this.nums = nums;
    }

    public override void read(ByteBufferV0 buf) {
        this.id = buf.ReadInt();
        this.money = buf.ReadInt();
        this.type = buf.ReadByte();
        // Any type other than COLOR, not only NUMBER, is read as a number bet.
        if (type == COLOR) {
            this.color = buf.ReadInt();
        } else {
            this.nums = readIntArray(buf);
        }
    }

    public override byte[] write(ByteBufferV0 buf) {
        buf.WriteInt(id);
        buf.WriteInt(money);
        buf.WriteByte(type);
        if (type == COLOR) {
            buf.WriteInt(color);
        } else {
            writeArray(nums, buf);
        }
        return buf.ToArray();
    }
}
}
