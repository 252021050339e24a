/*
 * Requests or reports the withdrawal of one bet record. Its body is just the record id, written by
 * write and read back by read; removeBetSend builds it with the id-taking constructor.
 */
using com.priravo.game.roulette;
using com.priravo.net;
using com.priravo.utils;

namespace com.priravo.game.roulette.message {
/// <summary>撤销下注协议    </summary>
public class MsgRouletteBetRemove : AbstratMessage {
    /// <summary>下注Record的ID   </summary>
    public int id;

    public MsgRouletteBetRemove() {
        protocalCode = RouletteProtecalCode.BET_REMOVE;
    }
    public MsgRouletteBetRemove(int id) {
        protocalCode = RouletteProtecalCode.BET_REMOVE;
        this.id = id;
    }

    public override void read(ByteBufferV0 buf) {
        this.id = buf.ReadInt();
    }
    public override byte[] write(ByteBufferV0 buf) {
        buf.WriteInt(id);
        return buf.ToArray();
    }
}
}
