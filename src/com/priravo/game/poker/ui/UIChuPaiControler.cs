/*
 * Entry point for chuPai requests, triggered by a double-click on a card cell or by direct calls
 * with one or more codes. The array path first optionally checks the local seat's stat, then
 * validates the cards with the ChuPaiChecker, lets the ting controller intercept, and finally
 * passes the cards to PokerChuPaiControler.chuPai. When validation fails, alertInfo is shown, and
 * a YES answer repeats the call with the checker skipped.
 */
using UnityEngine;
using com.priravo.game.poker.core;
using com.priravo.game.majiang.ui;

namespace com.priravo.game.poker.ui
{
    /// <summary>
    /// 出牌控制器
    /// 封装了出牌的控制逻辑
    /// </summary>
    public class UIChuPaiControler : MonoBehaviour
    {
        [SerializeField]
        ChuPaiChecker checker;
        [SerializeField]
        string alertInfo;

        [SerializeField]
        UIMajiangTingControlerHandPoker tingControler;


        //双击是否能够打牌
        [SerializeField]
        bool enableDoubleChuPai=true;

        /// <summary>
        /// When true, requests are ignored unless bit 512 is set in the local player's seat stat.
        /// </summary>
        [SerializeField]
        bool onlyOnAction=true;

        void Start()
        {
            UIDoubleClick.onDoubleClickEvent += onDoubleClick;
        }

        void OnDestroy()
        {
            UIDoubleClick.onDoubleClickEvent -= onDoubleClick;
        }

        void onDoubleClick(GameObject pokerObj)
        {
            if (enableDoubleChuPai && pokerObj!=null)
            {
                AbstractPokerCell cell = pokerObj.GetComponent<AbstractPokerCell>();

                if (cell!=null)
                {
                    short poker = cell.getPokerCode();
                    GLog.log("双击打出牌:"+poker+" : "+Poker.getPokerName(poker));
                    // A cell reporting code 0 is not sent.
                    if (poker!=0)
                    {
                        chuPai(poker);
                    }

                }

            }
        }


        public void chuPai(short poker)
        {
            chuPai(new short[] { poker });
        }
        public void chuPai(short[] pokers)
        {
            // A null array is ignored here, but the three-argument overload has no such guard.
            if (pokers != null)
            {
                chuPai(pokers, true);
            }

        }

        public void chuPai(short[] cPokers,bool checkMode)
        {

            if (onlyOnAction)
            {
                int stat = GamePokerData.getCurrent().getSeatPlayerStat(GameTable.instance.getMySeatIndex());
                if ( (stat& 512) != 512)
                {
                    return;
                }

            }


            // Passes when checking is off, no checker is set, or the checker accepts; a true
            // result from the ting controller's checkDaTing then consumes the request.
            if (checkMode==false||checker==null||checker.check(cPokers))
            {
                if (tingControler!= null)
                {
                    if (tingControler.checkDaTing(cPokers))
                    {
                        return;
                    }
                }

                PokerChuPaiControler.chuPai(cPokers, false);
            }
            else
            {
                // With an empty or whitespace-only alertInfo, a rejected request is dropped
                // without any prompt.
                if (alertInfo!=null&&!alertInfo.Trim().Equals(string.Empty))
                {
                    Alert.alert(alertInfo,(int result)=> {

                        if (result==Alert.YES)
                        {
                            // The retry passes false, so only the checker is skipped; the stat and
                            // ting checks run again.
                            chuPai(cPokers,false);
                        }
                    });
                }
            }
        }
    }
}
