/*
 * Confirms a bet of 1 through the linked AppandBetPanel. The player is asked first unless the
 * seat's recorded values make the prompt unnecessary.
 */
using UnityEngine;
using com.priravo.game.stat;
using com.priravo.game.ui;
public class UIDaoBetConfirm : MonoBehaviour {


    [SerializeField]
    private AppandBetPanel panel;

    [SerializeField]
    private string info = "确定下注吗？";

    public void confirm()
    {
        if(panel != null){
            int seatIndex = GameTable.instance.getMySeatIndex();
            GameSeatStat bet_stat = GameStatatics.instance.getCurrentGameSeatStats().getData(seatIndex);
            // Sums the values under tags 51 and 52 for the player's seat, using 0 when no stat
            // exists. A total of 2 or more appends directly, while 0 or 1 first shows a yes/no
            // alert.
            int total = bet_stat == null ? 0 : bet_stat.getValueByTag(51) + bet_stat.getValueByTag(52);
            if (total > 1)
            {
                panel.appandBet(1);
            }
            else
            {
                Alert.alert(info, (yn) =>
                {
                    if (yn == Alert.YES)
                    {
                        panel.appandBet(1);
                    }
                });
            }
        }
    }
}
