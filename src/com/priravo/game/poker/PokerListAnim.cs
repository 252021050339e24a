/*
 * Deals a poker hand with motion when animMode is on. Each card whose code was not in the previous
 * hand flies from startLocation to its slot, scaling from startScale to 1, and successive flights
 * start spaceTime apart after an initial laterFlyTime; cards kept from the previous hand slide
 * from their remembered position. setPokers resets the delay and records the new hand in pokerDic
 * after the base call, onSetLocation picks the movement for one cell and remembers its target in
 * pokerLocDic, and the toShow coroutine performs it. Cells positioned while the object is inactive
 * are queued and flown in by OnEnable, and an optional animExtend is notified before and after
 * each hand and for each cell.
 */
using com.priravo.game.poker.core;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker
{

    /**
     * 扑克牌发牌动画效果:
     * 1、依次出现
     * 2、飞入效果延时(避免一次性飞入那种震撼大部队效果);
     * 3、飞入飞出声音;
     * 发牌飞出效果:
     * 1、依次飞出(比如结算时间片牌由系统发出专用飞出效果);
     * */
    public class PokerListAnim : PokerList
    {

        [SerializeField]
        protected
        int testTag;

        /**
         * 设置牌张的时候是否有发牌特效;
         * */
        public bool animMode;

        /**
         * 发牌飞行起始的位置;
         * */
        [SerializeField]
        Transform startLocation;

        [SerializeField]
        float flyTime = 0.2f;//飞行时间;

        [SerializeField]
        float spaceTime = 0.1f;//连续飞行牌的间距时间;

        [SerializeField]
        float laterFlyTime;//滞后后飞行时间(比如有个牌局背景淡入效果之后才是这个发牌效果,那么这个背景淡入的时间就可以设置到这里,牌局背景淡入效果在别的脚本实现);

        /// <summary>
        /// Delay for the next card that flies in from startLocation. setPokers resets it to
        /// laterFlyTime and each scheduled flight raises it by spaceTime, so with 0.5 and 0.1 the
        /// first three new cards start at 0.5, 0.6 and 0.7 seconds.
        /// </summary>
        float hideTime;

        /// <summary>
        /// Codes of the hand last passed to setPokers, used as a set (the value is always 1);
        /// hasPoker reads it to tell new cards from kept ones.
        /// </summary>
        Dictionary<int, int> pokerDic = new Dictionary<int, int>();

        /// <summary>
        /// Last target position of each card code in this list's local space, so a card kept across
        /// hands can slide from where it was.
        /// </summary>
        Dictionary<int, Vector3> pokerLocDic = new Dictionary<int, Vector3>();

        /// <summary>
        /// Cells positioned while this object was inactive; OnEnable flies them in and empties the
        /// map.
        /// </summary>
        Dictionary<AbstractPokerCell, RectTransform> laterFlyDic = new Dictionary<AbstractPokerCell, RectTransform>();

        [SerializeField]
        protected
        RectTransform rectTransform;

        /**
         * 发牌飞行起始的缩放比例;
         * */
        [SerializeField]
        float startScale = 1;

        /// <summary>
        /// Codes whose flight in toShow has started and not yet finished.
        /// </summary>
        Dictionary<short,bool> flyingDic = new Dictionary<short, bool>();

        [SerializeField]
        AudioClip flyStartSound;
        [SerializeField]
        AudioClip flyEndSound;

        [SerializeField]
        AbstractPokerListAnimExtend animExtend;

        /// <summary>
        /// Unless assigned, the list's own RectTransform is both the space positions are converted
        /// into and the point new cards fly from.
        /// </summary>
        void Awake()
        {
            if (rectTransform == null)
            {
                rectTransform = GetComponent<RectTransform>();
            }
            if (startLocation == null)
            {
                startLocation = rectTransform;
            }
        }

        void OnEnable()
        {
            // Deferred cells are replayed with foceFly set, so each flies from startLocation even
            // if its code was already in the hand.
            if (laterFlyDic.Count > 0)
            {
                foreach (KeyValuePair<AbstractPokerCell, RectTransform> kvp in laterFlyDic)
                {
                    onSetLocation(kvp.Key, kvp.Value, true);
                }
            }
            laterFlyDic.Clear();
        }

        public override void init()
        {
            base.init();
            if (rectTransform == null)
            {
                rectTransform = GetComponent<RectTransform>();
            }
        }

        protected override void clear()
        {
            base.clear();
            // Forgets the hand and the positions, so the next hand is treated as entirely new; any
            // exception is logged instead of thrown.
            try
            {
                if (animExtend != null)
                {
                    animExtend.onClear();
                }
                if (gameObject.activeInHierarchy)
                {
                    StopAllCoroutines();
                }
                pokerDic.Clear();
                pokerLocDic.Clear();
            }
            catch (Exception ex)
            {
                GLog.error(ex.ToString());
            }

        }

        protected
        bool hasPoker(int pokerCode)
        {
            return pokerDic.ContainsKey(pokerCode);
        }

        /**
         * 处理当前这副牌按照一定的条件飞行出现,时间也不能一次开始飞行,时间有问题的情况下之前正在飞行的牌直接取完毕状态:
         * 1、这副牌是全新的 最后全部设置到新的位置 之前的缓存清掉 全部由飞行初始位置开始按照特定的时间飞行出现到新的位置 牌与牌之间有时间间隔
         * 2、这副牌是部分增加的 不应该飞入那种震撼全部队的效果应该也是增加部分先飞入
         * 算了 整个飞入流程还是全部暂时取消先行完毕状态 貌似每次牌都是全部重发也是有问题的 对于全新的一副牌如果开始由部分牌由飞行出现出现
         * 先行取消飞行状态 然后设置到新的位置加上动画效果 删除之前缓存的某些缓存数据 开始新的飞行出现
         * */
        public override void setPokers(short[] pokers)
        {
            if (animExtend != null)
            {
                // The extension sees the new hand together with the one still shown, before
                // anything changes.
                animExtend.onSetPokersBefore(pokers, getPokers());
            }
            // Without animMode the cards are set plainly and no bookkeeping is kept here.
            if (!animMode)
            {
                base.setPokers(pokers);
                if (animExtend != null)
                {
                    animExtend.onSetPokersLater(pokers);
                }
                return;
            }
            hideTime = laterFlyTime;
            // Flights still pending from the previous hand are cancelled and cells deferred for it
            // are dropped.
            if (gameObject.activeInHierarchy)
            {
                StopAllCoroutines();
            }
            laterFlyDic.Clear();
            // pokerDic still holds the previous hand at this point, so any onSetLocation call made
            // during this base call compares against the old hand.
            base.setPokers(pokers);
            if (animExtend != null)
            {
                animExtend.onSetPokersLater(pokers);
            }
            if (pokers == null)
            {
                pokerDic.Clear();
                pokerLocDic.Clear();
                return;
            }
            // Afterwards pokerDic holds only codes that left the hand, and their positions are
            // dropped. E.g. old {3,5,7}, new {5,8}: 3 and 7 remain, pokerLocDic loses 3 and 7,
            // then pokerDic is rebuilt as {5,8}.
            for (int i = 0, max_i = pokers.Length; i < max_i; i++)
            {
                if (pokerDic.ContainsKey(pokers[i]))
                {
                    pokerDic.Remove(pokers[i]);
                }
            }
            foreach (KeyValuePair<int, int> kvp in pokerDic)
            {
                if (pokerLocDic.ContainsKey(kvp.Key))
                {
                    pokerLocDic.Remove(kvp.Key);
                }
            }
            pokerDic.Clear();
            if (pokers != null)
            {
                // Duplicate codes in the hand are recorded once.
                for (int i = 0, max_i = pokers.Length; i < max_i; i++)
                {
                    if (!pokerDic.ContainsKey(pokers[i]))
                    {
                        pokerDic.Add(pokers[i], 1);
                    }
                }
            }
        }

        protected override void onSetLocation(AbstractPokerCell cell, RectTransform rt)
        {
            onSetLocation(cell, rt, false);
            base.onSetLocation(cell, rt);
        }

        /**
         * foceFly主要是处理游戏重进的时候其实并没有动画切换游戏牌局状态的情况(场景加载很快马上恢复 貌似不出现游戏状态过渡动画 就不会延时飞入牌局了 那么就重来飞入出现)
         * */
        protected void onSetLocation(AbstractPokerCell cell, RectTransform rt, bool foceFly)
        {
            base.onSetLocation(cell, rt);
            if (animExtend != null)
            {
                animExtend.onSetCellLocation(cell, rt, foceFly);
            }
            if (!animMode)
            {
                return;
            }
            // The cell's target, converted from its own pivot into this list's local space; it is
            // where toShow moves the cell and what is remembered for the next hand.
            Vector3 stayVec = rt.TransformPoint(Vector3.zero);
            Vector3 staneVec2 = rectTransform.InverseTransformPoint(stayVec);
            // Coroutines only run while the object is active, so an inactive list defers the cell
            // to OnEnable.
            if (gameObject.activeSelf && gameObject.activeInHierarchy)
            {
                if (foceFly || !hasPoker(cell.getPokerCode()))
                {//牌值不存在
                    // A new code, or a forced flight, starts from startLocation converted into the
                    // same local space, with the current stagger delay, the start scale and both
                    // sounds.
                    stayVec = startLocation.TransformPoint(Vector3.zero);
                    Vector3 vec = rectTransform.InverseTransformPoint(stayVec);
                    StartCoroutine(toShow(cell.getPokerCode(), rt, vec, staneVec2, hideTime, startScale, flyStartSound, flyEndSound));
                    hideTime += spaceTime;
                }
                else//牌值一样存在
                {
                    // A kept code slides at once from its remembered position, full size and
                    // silent; with no remembered position or a hidden cell nothing is animated.
                    if (pokerLocDic.ContainsKey(cell.getPokerCode()))
                    {
                        if (cell.gameObject.activeSelf)
                        {
                            StartCoroutine(toShow(cell.getPokerCode(), rt, pokerLocDic[cell.getPokerCode()], staneVec2, 0, 1, null, null));
                        }
                    }
                }
            }
            else
            {
                if (!laterFlyDic.ContainsKey(cell))
                {
                    laterFlyDic.Add(cell, rt);
                }
            }
            // The target is remembered even when the cell was deferred, so the next hand can slide
            // this card from here.
            if (pokerLocDic.ContainsKey(cell.getPokerCode()))
            {
                pokerLocDic[cell.getPokerCode()] = staneVec2;
            }
            else
            {
                pokerLocDic.Add(cell.getPokerCode(), staneVec2);
            }
        }

        IEnumerator toShow(short pokerCode, RectTransform moveObject, Vector3 startDragLocation, Vector3 stayVec, float hideTime, float startScale, AudioClip ss, AudioClip es)
        {
            // Scaled to zero at once, so the cell doesn't appear at its slot while it waits for
            // hideTime.
            moveObject.localScale = Vector3.zero;
            if (hideTime > 0)
            {
                yield return new WaitForSeconds(hideTime);
            }
            if (rectTransform == null)
            {//容错处理 这个时候服务器数据先过来了 客户端界面组件还没有初始化完毕
                // An unset rectTransform adds one more flyTime of waiting before the flight.
                yield return new WaitForSeconds(flyTime);
            }
            // A cell destroyed or deactivated during the wait isn't flown, but its scale is
            // restored so it isn't left invisible.
            if (moveObject != null && moveObject.gameObject != null && moveObject.gameObject.activeInHierarchy)
            {
                if (!flyingDic.ContainsKey(pokerCode))
                {
                    flyingDic.Add(pokerCode, true);
                }
                if (null != ss)
                {
                    SoundPlayer.getInstance().playUISound(ss);
                }
                moveObject.localScale = Vector3.one * startScale;
                moveObject.localPosition = startDragLocation;
                moveObject.gameObject.SetActive(true);
                // DOTween scales to 1 and moves to stayVec over flyTime; the wait below lets both
                // tweens finish before the end sound and clearing the flying mark.
                moveObject.DOScale(Vector3.one, flyTime);
                moveObject.DOLocalMove(stayVec, flyTime, false);
                yield return new WaitForSeconds(flyTime);
                if (es != null)
                {
                    try
                    {
                        SoundPlayer.getInstance().playUISound(es);
                    }
                    catch (Exception ex)
                    {
                        GLog.error(ex);
                    }
                }
                if (flyingDic.ContainsKey(pokerCode))
                {
                    flyingDic.Remove(pokerCode);
                }
            }
            else if (moveObject != null)
            {
                moveObject.localScale = Vector3.one;
            }
        }


    }
}
