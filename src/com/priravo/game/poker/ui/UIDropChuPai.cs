/*
 * Drop area that triggers chuPai for a single card cell dragged onto it. allowDrogStopUpChuPai
 * chooses between two routes. When it is true, init subscribes to DragMgr.onDragStopUp, the
 * pointer position is tested against this rect at release, and onDrop stops after the base call.
 * When it is false, the inherited onDrop callback reads DragMgr's dragged object instead. Both
 * routes build a one-card array for chuPai, which applies the same stat, checker, ting and
 * confirmation steps as UIChuPaiControler.
 */
using UnityEngine;
using com.priravo.game.poker.message;
using com.priravo.net;
using com.priravo.game.ui;
using com.priravo.game.poker.zipai;
using com.priravo.game.poker.core;
using com.priravo.game.majiang.ui;

namespace com.priravo.game.poker.ui
{
    /// <summary>
    /// 底牌放置区落牌打牌工具,和拖动方法结合实现
    /// </summary>
    public class UIDropChuPai : UIDrop
    {

        [SerializeField]
        ChuPaiChecker checker;
        [SerializeField]
        string alertInfo;

        [SerializeField]
        UIMajiangTingControlerHandPoker tingControler;

        /// <summary>
        /// Off by default here, unlike in UIChuPaiControler, so drops are sent regardless of the
        /// seat stat unless it is enabled.
        /// </summary>
        [SerializeField]
        bool onlyOnAction=false;

        /// <summary>
        /// Assigned only in the stop-up route, which is also the only code reading it.
        /// </summary>
        RectTransform rectTransform;

        /// <summary>
        /// Must keep its value between init and clear, since both use it to decide whether to
        /// subscribe or unsubscribe.
        /// </summary>
        [SerializeField]
        bool allowDrogStopUpChuPai = true;

        protected override void init()
        {
            base.init();
            if (allowDrogStopUpChuPai)
            {
                rectTransform = (RectTransform)transform;
                DragMgr.onDragStopUp += onDrogStopUp;
            }
        }

        protected override  void clear()
        {
            base.clear();
            if (allowDrogStopUpChuPai) {
                DragMgr.onDragStopUp -= onDrogStopUp;
            }
        }

        void onDrogStopUp(GameObject dragGameObject) {
            // DragMgr.onDragStopUp is static, so every subscribed drop area receives each release
            // and filters by being active and by the pointer lying inside its own rect.
            if (allowDrogStopUpChuPai)
            {
               
                if (gameObject.activeSelf)
                {
                    Vector3 point = rectTransform.InverseTransformPoint(Input.mousePosition);
                    if (rectTransform.rect.Contains(point))
                    {
                        GameObject g = dragGameObject;
                        if (g != null)
                        {
                            AbstractPokerCell cell = g.GetComponent<AbstractPokerCell>();
                            if (cell != null)
                            {
                                short poker = cell.getPokerCode();
                                GLog.log("DragStopUp 打出牌:" + poker + " : " + Zipai.getZhipaiName(poker));

                                short[] pokers = new short[] { poker };
                                chuPai(pokers, true);


                            }

                        }
                    }
                }
            
            }
        
        }

        public override void onDrop()
        {
            base.onDrop();

            // In the stop-up route the release handler sends the card, so this returns to leave
            // sending to that handler alone.
            if (allowDrogStopUpChuPai)
            {
                return;
            }
            GameObject g = DragMgr.getDragGameObject();
            if (g!=null)
            {
                AbstractPokerCell cell = g.GetComponent<AbstractPokerCell>();
                if (cell!=null)
                {
                    short poker = cell.getPokerCode();
                    GLog.log("Drop打出牌:" + poker + " : " + Zipai.getZhipaiName(poker));

                    short[]  pokers = new short[] {poker };
                    chuPai(pokers, true);


                }

            }
         

        }

        /// <summary>
        /// Both callers in this class pass a fresh one-element array built from the dragged cell.
        /// </summary>
        public void chuPai(short[] cPokers, bool checkMode)
        {
            if (onlyOnAction)
            {
                int stat = GamePokerData.getCurrent().getSeatPlayerStat(GameTable.instance.getMySeatIndex());
                if ((stat & 512) != 512)
                {
                    return;
                }

            }

            if (checkMode == false || checker == null || checker.check(cPokers))
            {
                if (tingControler != null)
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
                if (alertInfo != null && !alertInfo.Trim().Equals(string.Empty))
                {
                    Alert.alert(alertInfo, (int result) => {

                        if (result == Alert.YES)
                        {
                            chuPai(cPokers, false);
                        }
                    });
                }
            }
        }
    }
}
