/*
 * Supplies the round-info format strings for UIGameStat, in one form with a total and one without.
 */
using com.priravo.game.ui;

namespace com.priravo.game.poker.pdk.ui
{
    public class PdkGameStatUI : UIGameStat
    {

        public PdkGameStatUI()
        {
            
            this.gameRoundInfoFormat = "第{0}局/{1}局";
            this.gameRoundInfoFormatOne = "第{0}局";
        }
    }
}
