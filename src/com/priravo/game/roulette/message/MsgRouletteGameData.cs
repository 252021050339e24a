/*
 * Holds the read-only round summary the server sends on entering a room. It reads a round count,
 * then three int arrays in this order: recent numbers, color totals and number totals. This order
 * must match the sender's layout.
 */
using com.priravo.net;
using com.priravo.utils;

namespace com.priravo.game.roulette.message {
/// <summary>//轮次信息下发协议（进入房间时下发游戏信息）    </summary>
public class MsgRouletteGameData : OnlyReadMessage {
    /// <summary>//总共做了多少轮游戏    </summary>
    public int roundTotal;
    /// <summary>///最近开过的NUM（从上往下数1-9）</summary>
    public int[] openNums;
    /// <summary>颜色介绍总数，从左到右为红、蓝、绿、黑、白</summary>
    public int[] colorOpenTotals;
    /// <summary> 从左往右依次为数字的0-9开介绍总数  </summary>
    public int[] numOpenTotals;

    public MsgRouletteGameData() {
        protocalCode = RouletteProtecalCode.GAME_DATA;
    }

    public override void read(ByteBufferV0 buf) {
        this.roundTotal = buf.ReadInt();
        this.openNums = readIntArray(buf);
        this.colorOpenTotals = readIntArray(buf);
        this.numOpenTotals = readIntArray(buf);
    }
}
}
