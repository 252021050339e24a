/*
 * Applies roulette bet and round messages to the static state in RouletteModel, and sends bet
 * requests through GameSocket. Bets arriving from the handler go through setBet and removeBet,
 * which keep betDic (keyed by record id) and colorBetDic (keyed by color) in step. sendBet, rebets
 * and removeBetSend only send requests and leave local state unchanged. When a result arrives,
 * setOpenNum stores it and runs localClearBets, which copies the current bets into lastBetDic and
 * currentBetNoteDic before emptying the live lists. The three OnEvent fields let views react, and
 * each is called only when set.
 */
using com.priravo.game.roulette;
using com.priravo.game.roulette.message;

namespace com.priravo.game.roulette {
public class RouletteGameControler {
    public static RouletteGameControler Instance = new RouletteGameControler();
    public OnEvent onGameDataChange;
    public OnEvent onOpenNumChange;
    public OnEvent onConfirm;

    /// <summary> 设置一个下注数据    </summary>
    /// <param name="bet"></param>
    public void setBet(MsgRouletteBet bet) {
        //更新普通下注
        RouletteModel.betDic.addData(bet.id, bet);
        //更新颜色筹码
        if (bet.type == MsgRouletteBet.COLOR) {
            RouletteModel.colorBetDic.addData(bet.color, bet);
        }
    }

    /// <summary> 从当前下注列表里去除      </summary>
    /// <param name="betRemove"></param>
    public void removeBet(MsgRouletteBetRemove betRemove) {
        int id = betRemove.id;
        MsgRouletteBet bet = RouletteModel.betDic.getData(id);
        // An id not in betDic, such as one already cleared locally, is ignored.
        if (bet != null) {
            //如果是颜色下注，则清除颜色筹码
            if (bet.type == MsgRouletteBet.COLOR) {
                // Color bets are also indexed by their color, so that entry is dropped together
                // with the record.
                RouletteModel.colorBetDic.removeData(bet.color);
            }
            RouletteModel.betDic.removeData(id);
        }
    }

    public void sendBet(MsgRouletteBet bet) {
        GameSocket.instance.send(bet);
    }

    public void clearBets(bool send) {
        // Each bet is removed from both lists; with send true a BET_REMOVE with its id also goes
        // to the server, while with send false only local state changes, as after a result.
        MsgRouletteBet[] bets = RouletteModel.betDic.getArray();
        if (bets != null) {
            for (int i = 0, count = bets.Length; i < count; i++) {
                int id = bets[i].id;
                RouletteModel.colorBetDic.removeData(bets[i].color);
                RouletteModel.betDic.removeData(bets[i].id);
                if (send) {
                    removeBetSend(id);
                }
            }
        }
    }

    private void noteLastBets() {
        RouletteModel.currentBetNoteDic.clear();
        MsgRouletteBet[] bets = RouletteModel.betDic.getArray();
        // With no current bets, lastBetDic keeps the previous round so rebets can still repeat it;
        // currentBetNoteDic is emptied either way.
        if (bets != null && bets.Length > 0) {
            RouletteModel.lastBetDic.clear();
            for (int i = 0, count = bets.Length; i < count; i++) {
                RouletteModel.lastBetDic.addData(bets[i].id, bets[i]);
                RouletteModel.currentBetNoteDic.addData(bets[i].id, bets[i]);
            }
        }
    }

    public void localClearBets() {
        noteLastBets();
        RouletteModel.isConfirm = false;
        if (onConfirm != null) {
            onConfirm();
        }
        clearBets(false);
    }

    public void confirmBets() {
        // Unlike localClearBets, this clears lastBetDic first, so confirming with no bets leaves
        // nothing for rebets.
        RouletteModel.lastBetDic.clear();
        noteLastBets();
        RouletteModel.isConfirm = true;
        if (onConfirm != null) {
            onConfirm();
        }
        InfoPop.show("下注成功");
    }

    public void unConfirmBets() {
        RouletteModel.isConfirm = false;
        if (onConfirm != null) {
            onConfirm();
        }
    }

    /// <summary>
    /// 重复上一次的下注    
    /// </summary>
    public void rebets() {
        if (RouletteModel.lastBetDic.getCount() > 0) {
            MsgRouletteBet[] bets = RouletteModel.lastBetDic.getArray();
            for (int i = 0, count = bets.Length; i < count; i++) {
                // A copy with id 0 goes as a new record, as the constructors make it, so the
                // stored bets keep their ids.
                MsgRouletteBet bet = bets[i].type == MsgRouletteBet.COLOR
                    ? new MsgRouletteBet(bets[i].money, bets[i].color) : new MsgRouletteBet(bets[i].money, bets[i].nums);
                sendBet(bet);
            }
        }
    }

    /// <summary> 重置下注（清除当前的下注列表）不包括颜色筹码下注   </summary>
    public void resetBets() {
        clearBets(true);
    }

    public void removeBetSend(int id) {
        GameSocket.instance.send(new MsgRouletteBetRemove(id));
    }

    /// <summary>
    /// 当前游戏数据=>MsgRouletteGameData    
    /// </summary>
    /// <param name="msg"></param>
    public void setGameData(MsgRouletteGameData msg) {
        RouletteModel.gameData = msg;
        if (onGameDataChange != null) {
            onGameDataChange();
        }
    }

    public void setOpenNum(MsgRouletteOpenNum msg) {
        RouletteModel.openNumMsg = msg;
        // Runs before onOpenNumChange, so its listeners find betDic empty, isConfirm false and the
        // round's bets in currentBetNoteDic.
        localClearBets();
        if (onOpenNumChange != null) {
            onOpenNumChange();
        }
    }
}
}
