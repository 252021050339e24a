/*
 * Receives the number opened for a round as a single int, kept private and exposed through getNum.
 */
using com.priravo.game.roulette;
using com.priravo.net;

namespace com.priravo.game.roulette.message {
public class MsgRouletteOpenNum : OnlyReadMessage {
    private int num;

    public MsgRouletteOpenNum() {
        protocalCode = RouletteProtecalCode.OPEN_NUM;
    }

    public int getNum() {
        return num;
    }

    public override void read(ByteBufferV0 buf) {
        this.num = buf.ReadInt();
    }
}
}
