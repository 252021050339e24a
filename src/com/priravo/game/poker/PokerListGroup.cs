/*
 * Splits one hand across several child poker lists and treats them as one list. setPokers gives
 * each child a consecutive slice sized by a per-child limit, walking the children forwards or,
 * with reversal, backwards. Highlighting and selection are forwarded to every child and selections
 * are merged back. init waits for children not yet initialised and reports its own initialisation
 * once the last one does, and width, height and bounds span all children.
 */
using com.priravo.game.poker.core;
using System;
using UnityEngine;

namespace com.priravo.game.poker
{
    public class PokerListGroup : AbstractPokerList
    {

        [SerializeField]
        private
        AbstractPokerList[] pokerListGroup;

        [SerializeField]
        int[] pokerListMaxTotals;

        /// <summary>
        /// Per-child slice limits set from outside; where present for an index they take precedence
        /// over pokerListMaxTotals.
        /// </summary>
        [HideInInspector]
        public int[] specifiedLimitLenghts;

        /// <summary>
        /// When true, children are filled from the last to the first.
        /// </summary>
        [HideInInspector]
        public bool reversal;

        /// <summary>
        /// The whole hand as last given to setPokers, returned unchanged by getPokers.
        /// </summary>
        short[] pokers;

        /// <summary>
        /// Children whose onInit has not fired yet.
        /// </summary>
        protected int
        noInitCount = 0;

        /**
         * 牌张组批量设置激活色调;
         * */
        public override void setActivePokers(short[] pokers)
        {
            if (pokerListGroup == null)
            {
                return;
            }
            for (int i = 0, max_i = pokerListGroup.Length; i < max_i; i++)
            {
                pokerListGroup[i].setActivePokers(pokers);
            }
        }

        public override void init()
        {
            // Children already initialised aren't counted; if all are ready, inited is left as it
            // was and nothing is dispatched here.
            noInitCount = 0;
            int size = pokerListGroup.Length;
            for (int i = 0; i < size; i++)
            {
                AbstractPokerList list = pokerListGroup[i];
                if (!list.isInited())
                {
                    list.onInit += onChildInited;
                    noInitCount++;
                }
            }
            if (noInitCount > 0)
            {
                inited = false;
            }
        }

        private void onChildInited(AbstractPokerList list)
        {
            // Each child unsubscribes on its first report so it can't be counted twice; the last
            // one marks the group inited and dispatches onInit.
            list.onInit -= onChildInited;
            noInitCount--;
            if (noInitCount <= 0)
            {
                inited = true;
                dispatchOnInit();
            }
        }

        public override short[] getPokers()
        {
            return pokers;
        }

        /**
         * 这里要考虑数组某个遍历到的牌张型总的张数有可能一共就没有这么多了 肯定会发生数组下表越界
         * */
        public override void setPokers(short[] pokers)
        {
            this.pokers = pokers;
            int size = pokerListGroup.Length;
            int index = 0;
            int areaLimit;
            int limit = 0;
            short[] tempPokers = null;
            int pokersLenght;
            if (pokers != null) 
            {
                pokersLenght = pokers.Length;
            }
            else 
            {
                pokersLenght = 0;
            }
            for (int i = 0; i < size; i++)//注意是size而不是pokersLenght这句话相当重要 不然的话比如右侧第一手全是大王小王 左侧如果设置成第二手的牌张数之后就显示不出来右侧第一手的大王小王 再比如中间设置了绝春之类的玩法
            {
                if (reversal)
                {
                    index = size - i - 1;
                }
                else
                {
                    index = i;
                }
                if (pokers == null) 
                {
                    pokerListGroup[index].setPokers(null);
                    continue;
                }
                // Example with 10 cards, two children, limits {-1, 3} and reversal: child 1 is
                // visited first and gets cards 0 to 2, then child 0, unlimited, gets the remaining
                // cards 3 to 9.
                areaLimit = getLimitLenght(index);
                int length = 0;
                if (areaLimit < 0)
                {
                    // A negative limit takes every card not yet handed out.
                    length = pokersLenght - limit;
                }
                else
                {
                    // Capped by what remains, so the copy never reads past the end of the hand; a
                    // limit of 0 or an exhausted hand gives the child null.
                    length = Math.Min(areaLimit, pokersLenght - limit);
                }
                if (length > 0)
                {
                    tempPokers = new short[length];
                    Array.ConstrainedCopy(pokers, limit, tempPokers, 0, length);
                    // limit counts the cards already handed out and is where the next slice
                    // starts.
                    limit += length;
                    pokerListGroup[index].setPokers(tempPokers);
                }
                else 
                {
                    pokerListGroup[index].setPokers(null);
                }
            }
        }

        int getLimitLenght(int i)
        {
            // Limit for child i: specifiedLimitLenghts first, then pokerListMaxTotals, else -1
            // meaning no limit.
            if (specifiedLimitLenghts != null && i < specifiedLimitLenghts.Length)
            {
                return specifiedLimitLenghts[i];
            }
            if (pokerListMaxTotals != null && i < pokerListMaxTotals.Length)
            {
                return pokerListMaxTotals[i];
            }
            return -1;
        }

        public override void setSelectedPokers(short[] pokers)
        {
            for (int i = 0, max_i = pokerListGroup.Length; i < max_i; i++)
            {
                pokerListGroup[i].setSelectedPokers(pokers);
            }
        }

        public override short[] getSelectionPokers()
        {
            int size = pokerListGroup.Length;
            // Starts from null and merges each child's selection in child order.
            short[] pokers = null;
            for (int i = 0; i < size; i++)
            {
                pokers = PokerUtils.mergePokers(pokers, pokerListGroup[i].getSelectionPokers());
            }
            return pokers;
        }

        public override float getWidth()
        {
            if (pokerListGroup != null)
            {
                int size = pokerListGroup.Length;
                // Each child's horizontal extent comes from its local x, width and pivot: x 100,
                // width 40, pivot 0.5 spans 80 to 120; x 150, width 20, pivot 0 spans 150 to 170;
                // the result is 90. Only pivots of exactly 0, 0.5 and 1 are recognised; any other
                // pivot reuses the previous child's extent.
                float minX = 99999f, maxX = -99999f;
                float idleMin = 0f, idleMax = 0f;
                float idleX = 0f, idleWidth = 0f;
                RectTransform idleRectTrans;
                for (int i = 0; i < size; i++)
                {
                    idleRectTrans = pokerListGroup[i].transform.GetComponent<RectTransform>();
                    idleX = pokerListGroup[i].transform.localPosition.x;
                    idleWidth = pokerListGroup[i].getWidth();
                    if (idleRectTrans.pivot.x == 0.5)
                    {
                        idleMin = idleX - idleWidth / 2;
                        idleMax = idleX + idleWidth / 2;
                    }
                    else if (idleRectTrans.pivot.x == 1)
                    {
                        idleMin = idleX - idleWidth;
                        idleMax = idleX;
                    }
                    else if (idleRectTrans.pivot.x == 0)
                    {
                        idleMin = idleX;
                        idleMax = idleX + idleWidth;
                    }
                    if (minX > idleMin)
                    {
                        minX = idleMin;
                    }
                    if (maxX < idleMax)
                    {
                        maxX = idleMax;
                    }
                }
                return maxX - minX;
            }
            return 0;
        }

        public override float getHeight()
        {
            if (pokerListGroup != null)
            {
                int size = pokerListGroup.Length;
                // Same as getWidth, on the y axis.
                float minY = 99999f, maxY = -99999f;
                float idleMin = 0f, idleMax = 0f;
                float idleY = 0f, idleHeight = 0f;
                RectTransform idleRectTrans;
                for (int i = 0; i < size; i++)
                {
                    idleRectTrans = pokerListGroup[i].transform.GetComponent<RectTransform>();
                    idleY = pokerListGroup[i].transform.localPosition.y;
                    idleHeight = pokerListGroup[i].getHeight();
                    if (idleRectTrans.pivot.y == 0.5)
                    {
                        idleMin = idleY - idleHeight / 2;
                        idleMax = idleY + idleHeight / 2;
                    }
                    else if (idleRectTrans.pivot.y == 1)
                    {
                        idleMin = idleY - idleHeight;
                        idleMax = idleY;
                    }
                    else if (idleRectTrans.pivot.y == 0)
                    {
                        idleMin = idleY;
                        idleMax = idleY + idleHeight;
                    }
                    if (maxY < idleMax)
                    {
                        maxY = idleMax;
                    }
                    if (minY > idleMin)
                    {
                        minY = idleMin;
                    }
                }
                return maxY - minY;
            }
            return 0;
        }

        public override Rect getBound()
        {
            // Union of the children's bounds, skipping children whose bound has zero width and
            // height; an empty or null group gives an all-zero Rect.
            Rect ret = new Rect();
            if (pokerListGroup != null && pokerListGroup.Length > 0)
            {
                int size = pokerListGroup.Length;
                AbstractPokerList pokerListIdle;
                Rect idleRect;
                float minX = 99999f, maxX = -99999f, minY = 99999f, maxY = -99999f;
                for (int i = 0; i < size; i++)
                {
                    pokerListIdle = pokerListGroup[i];
                    idleRect = pokerListIdle.getBound();
                    if (idleRect.width != 0 || idleRect.height != 0)
                    {
                        if (idleRect.xMin < minX)
                        {
                            minX = idleRect.xMin;
                        }
                        if (idleRect.xMax > maxX)
                        {
                            maxX = idleRect.xMax;
                        }

                        if (idleRect.yMin < minY)
                        {
                            minY = idleRect.yMin;
                        }
                        if (idleRect.yMax > maxY)
                        {
                            maxY = idleRect.yMax;
                        }
                    }
                }
                ret.xMin = minX;
                ret.xMax = maxX;

                ret.yMin = minY;
                ret.yMax = maxY;
            }
            return ret;
        }




    }
}
