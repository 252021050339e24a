/*
 * Holds the roulette state shared as static fields: the latest result and round data, the live
 * bets keyed by record id, the color bets keyed by color, and the bets noted when a round ends,
 * which rebets replays.
 */
using com.priravo.game.roulette;
using com.priravo.game.roulette.message;
using com.priravo.utils;

namespace com.priravo.game.roulette {
public class RouletteModel {
    public static MsgRouletteOpenNum openNumMsg;
    public static MsgRouletteGameData gameData;
    public static DataCenter<MsgRouletteBet> betDic = new DataCenter<MsgRouletteBet>();
    public static DataCenter<MsgRouletteBet> colorBetDic = new DataCenter<MsgRouletteBet>();
    public static DataCenter<MsgRouletteBet> lastBetDic = new DataCenter<MsgRouletteBet>();
    public static DataCenter<MsgRouletteBet> currentBetNoteDic = new DataCenter<MsgRouletteBet>();
    public static bool isConfirm = false;
}
}
