/*
 * Decodes incoming roulette packets by protocol code into message objects and hands each one to
 * the RouletteGameControler singleton. Each message is read from the buffer right away, and only
 * the controller call is queued with LoomRun, so model state and events change on the main thread.
 * Codes other than BET, BET_REMOVE, OPEN_NUM and GAME_DATA do nothing here.
 */
using com.priravo.game.roulette;
using com.priravo.game.roulette.message;
using com.priravo.net;

namespace com.priravo.game.roulette.hanlder {
public class RouletteHandler : ChannelHandleContext {
    public override void decode(ChannelHandleContext ctx, ByteBufferV0 inBuff, short code) {
        switch (code) {
            case RouletteProtecalCode.BET:
                MsgRouletteBet bet = new MsgRouletteBet();
                bet.read(inBuff);
                // The delegate captures this case's own local message, so each queued call applies
                // the bet that was decoded for it.
                LoomRun.QueueOnMainThread(delegate {
                    RouletteGameControler.Instance.setBet(bet);
                }); //在主线程中回调
                break;
            case RouletteProtecalCode.BET_REMOVE:
                MsgRouletteBetRemove mbr = new MsgRouletteBetRemove();
                mbr.read(inBuff);
                LoomRun.QueueOnMainThread(delegate {
                    RouletteGameControler.Instance.removeBet(mbr);
                });
                break;
            case RouletteProtecalCode.OPEN_NUM:
                MsgRouletteOpenNum openNumMsg = new MsgRouletteOpenNum();
                openNumMsg.read(inBuff);
                LoomRun.QueueOnMainThread(delegate {
                    RouletteGameControler.Instance.setOpenNum(openNumMsg);
                }); //在主线程中回调
                break;
            case RouletteProtecalCode.GAME_DATA:
                MsgRouletteGameData gameDataMsg = new MsgRouletteGameData();
                gameDataMsg.read(inBuff);
                LoomRun.QueueOnMainThread(delegate {
                    RouletteGameControler.Instance.setGameData(gameDataMsg);
                });
                break;
        }
    }
}
}
