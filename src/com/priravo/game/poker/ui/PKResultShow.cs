/*
 * Plays the card comparison between two seats. When the current GamePokerData reports a result,
 * the two seats' rows are hidden, their cards are copied onto the flying rows pk1 and pk2 placed
 * at the same spots, and these are tweened to anchor1 and anchor2. After a flash the loser marker
 * shows, then both copies fly back to the rows' recorded start positions and the rows are shown
 * again. Start must record initPositions before any result plays, since the fly-out reads them.
 */
using com.priravo.game.poker.message;
using com.priravo.utils;
using DG.Tweening;
using System.Collections;
using UnityEngine;

namespace com.priravo.game.poker.ui
{
    /// <summary>
    /// 比牌结果动画
    /// </summary>
    public class PKResultShow : MonoBehaviour
    {
        /// <summary>
        /// 锚点1
        /// </summary>
        [SerializeField]
        private RectTransform anchor1;

        /// <summary>
        /// 锚点2
        /// </summary>
        [SerializeField]
        private RectTransform anchor2;

        /// <summary>
        /// 牌区域
        /// </summary>
        [SerializeField]
        private RectTransform[] pokerLists;

        /// <summary>
        /// 动态高亮
        /// </summary>
        [SerializeField]
        private GameObject flashAnim;

        /// <summary>
        /// 飞入时间
        /// </summary>
        [SerializeField]
        private float flyInTime = 1;

        /// <summary>
        /// 飞出时间
        /// </summary>
        [SerializeField]
        private float flyOutTime = 1;

        /// <summary>
        /// 需要显示的游戏对象
        /// </summary>
        [SerializeField]
        private GameObject[] showGameObjects;

        /// <summary>
        /// 动态高亮出现的时间
        /// </summary>
        [SerializeField]
        private float flashShowTime = 1;

        /// <summary>
        /// 胜负出现的时间
        /// </summary>
        [SerializeField]
        private float winLostShowTime = 2.5f;

        /// <summary>
        /// pk1
        /// </summary>
        [SerializeField]
        private RectTransform pk1;

        /// <summary>
        /// pk2
        /// </summary>
        [SerializeField]
        private RectTransform pk2;

        /// <summary>
        /// 初始位置
        /// </summary>
        private Vector3[] initPositions;

        /// <summary>
        /// /pk牌1
        /// </summary>
        private PokerList pkPokerList1;

        /// <summary>
        /// /pk牌2
        /// </summary>
        private PokerList pkPokerList2;

        /// <summary>
        /// 激活牌
        /// </summary>
        private GamePokerData current;

        /// <summary>
        /// Display indexes of the two seats. flyIn, flyOut and onFlyOutComplete all read them, so
        /// they must stay the same during one run.
        /// </summary>
        private int dSeatIndex1;

        private int dSeatIndex2;

        /// <summary>
        /// A value of 1 marks the anchor2 side as the loser; any other value marks anchor1.
        /// </summary>
        private int pkResult;

        /// <summary>
        /// 初始化
        /// </summary>
        private void Start()
        {
            //记录初始位置
            if (this.pokerLists != null)
            {
                // Positions are recorded once here, and the fly-out returns to these, not to where
                // the rows are at that later time.
                int length = this.pokerLists.Length;
                this.initPositions = new Vector3[length];

                for (int i = 0; i < length; ++i)
                {
                    this.initPositions[i] = this.pokerLists[i].localPosition;
                }
            }

            this.pkPokerList1 = this.pk1.gameObject.GetComponent<PokerList>();
            this.pkPokerList2 = this.pk2.gameObject.GetComponent<PokerList>();

            //监听激活扑克数据
            this.current = GamePokerData.getCurrent();

            // The listener is attached only if a current data object exists at Start; otherwise no
            // result is ever received.
            if (this.current != null)
            {
                this.current.onPKResult += this.onPKResult;
            }

            // Hidden until a result arrives.
            this.show(false);
            this.flashAnim.SetActive(false);
        }

        /// <summary>
        /// 销毁
        /// </summary>
        private void OnDestroy()
        {
            if (this.current != null)
            {
                this.current.onPKResult -= this.onPKResult;
            }
        }

        /// <summary>
        /// 测试
        /// </summary>
        /// <param name="pkReslut"></param>
        public void test(int pkReslut)
        {
            //数据初始化
            for (int i = 0, length = this.pokerLists.Length; i < length; ++i)
            {
                // Fills every row with three closed cards (code 0), then plays seat 1 against seat
                // 2.
                this.pokerLists[i].gameObject.GetComponent<PokerList>().setPokers(new short[] { 0, 0, 0 });
            }

            this.showPk(1, 2, pkReslut);
        }

        /// <summary>
        /// 响应比牌结果
        /// </summary>
        private void onPKResult()
        {
            MsgPKResult result = this.current.getPKResult();

            if (result != null)
            {
                this.pkResult = result.pkResult;
                // Plays only while the result's end time is still ahead of the remote clock, so a
                // result that has already expired is not shown.
                double remoteTime = result.endTimePoint - RemoteTimer.getRemoteTime();

                if (remoteTime > 0)
                {
                    this.showPk(result.seatIndex, result.toPKSeatIndex, result.pkResult);
                }
            }
            else
            {
                // A null result hides the display.
                this.show(false);
            }
        }

        /// <summary>
        /// 比牌结果显示
        /// </summary>
        /// <param name="seatIndex1"></param>
        /// <param name="seatIndex2"></param>
        private void showPk(int seatIndex1, int seatIndex2, int pkResult)
        {
            this.pkResult = pkResult;

            //参与比牌的玩家复制其牌区到飞行牌上面，其自身变为空牌区
            this.show(true);
            // The seat total is taken as the number of rows, so pokerLists needs one entry per
            // seat, in display order.
            int total = this.pokerLists.Length;
            int mySeatIndex = GameTable.instance.getMySeatIndex();
            this.dSeatIndex1 = SeatUtils.getDisplayIndexBySeatIndex(seatIndex1, mySeatIndex, total);
            this.dSeatIndex2 = SeatUtils.getDisplayIndexBySeatIndex(seatIndex2, mySeatIndex, total);
            // The display indexes are set just above, before flyIn reads them.
            this.flyIn();
        }

        /// <summary>
        /// 呆滞状态
        /// </summary>
        /// <returns></returns>
        private IEnumerator stayShow()
        {
            // Timeline: flash for flashShowTime, pause 0.5 s, show the loser marker for
            // winLostShowTime, then fly out. With the defaults that is 1 + 0.5 + 2.5 = 4 s between
            // landing and leaving.
            this.flashAnim.SetActive(true);
            yield return new WaitForSeconds(this.flashShowTime);
            this.flashAnim.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            GameObject loseTag = null;

            if (this.pkResult == 1)
            {
                loseTag = this.anchor2.gameObject;
            }
            else
            {
                loseTag = this.anchor1.gameObject;
            }

            // The anchor objects serve as the loser markers and as the fly-in targets.
            loseTag.SetActive(true);
            yield return new WaitForSeconds(this.winLostShowTime);
            loseTag.SetActive(false);
            this.flyOut();
        }

        /// <summary>
        /// 飞入
        /// </summary>
        private void flyIn()
        {
            RectTransform comp1 = this.pokerLists[this.dSeatIndex1];
            RectTransform comp2 = this.pokerLists[this.dSeatIndex2];

            //清空自身
            comp1.gameObject.SetActive(false);
            // Hidden so that only the flying copies are visible during the animation.
            comp2.gameObject.SetActive(false);
            this.pk1.localPosition = comp1.localPosition;
            this.pk2.localPosition = comp2.localPosition;

            //复制牌区
            PokerList pl1 = comp1.gameObject.GetComponent<PokerList>();
            PokerList pl2 = comp2.gameObject.GetComponent<PokerList>();
            // Copies the card arrays from the hidden rows onto the flying rows.
            this.pkPokerList1.setPokers(pl1.getPokers());
            this.pkPokerList2.setPokers(pl2.getPokers());

            //飞到锚点x
            this.pk1.DOLocalMove(this.anchor1.localPosition, this.flyInTime).onComplete = this.onFlyInComplate;
            this.pk2.DOLocalMove(this.anchor2.localPosition, this.flyInTime);
        }

        /// <summary>
        /// 飞出
        /// </summary>
        private void flyOut()
        {
            // Flies back to the recorded start positions of the two display seats; only pk1
            // triggers the completion.
            this.pk1.DOLocalMove(this.initPositions[this.dSeatIndex1], this.flyOutTime).onComplete = this.onFlyOutComplete;
            this.pk2.DOLocalMove(this.initPositions[this.dSeatIndex2], this.flyOutTime);
        }

        /// <summary>
        /// 飞入结束
        /// </summary>
        private void onFlyInComplate()
        {
            // The flash is turned on here and again at the start of stayShow.
            this.flashAnim.SetActive(true);
            this.StartCoroutine(this.stayShow());
        }

        /// <summary>
        /// 飞出结束
        /// </summary>
        private void onFlyOutComplete()
        {
            RectTransform comp1 = this.pokerLists[this.dSeatIndex1];
            RectTransform comp2 = this.pokerLists[this.dSeatIndex2];

            //恢复
            comp1.gameObject.SetActive(true);
            comp2.gameObject.SetActive(true);

            // Hides the shared objects until the next result.
            this.show(false);
        }

        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="showMode"></param>
        private void show(bool showMode)
        {
            for (int i = 0, length = this.showGameObjects.Length; i < length; ++i)
            {
                this.showGameObjects[i].SetActive(showMode);
            }
        }
    }
}
