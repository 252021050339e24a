/*
 * Sends a MsgTwoInt over the game socket carrying the given bet and this component's inspector-set
 * daoIndex.
 */
using UnityEngine;
using com.priravo.net;
using com.priravo;
using com.priravo.game.poker.message;
public class UIDaoBet : MonoBehaviour {

    [SerializeField]
    private int daoIndex;

    public void addBet(int bet) {
       GameSocket.instance.send(new MsgTwoInt(PokerProtocalCode.TUI_TONG_ZHI_XIA_DAO,bet,daoIndex));
    }
}
