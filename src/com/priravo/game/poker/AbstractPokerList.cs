/*
 * Base class for a pooled row component that holds a row of cards. Subclasses supply card storage,
 * selection, size and init. Unity's Start runs init once and then raises onInit, unless init set
 * the inited flag back to false. Active cards can also be set in priority layers: each call
 * replaces the entry for its priority, and the highest-priority entry is passed to the abstract
 * one-argument setActivePokers. Returning the row to the pool clears both the active cards and the
 * priority table.
 */
using com.priravo.game.poker.core;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.priravo.game.poker
{
    /// <summary>
    /// 扑克列表抽象类
    /// 行内容器，控制行内所有扑克牌的显示与状态
    /// 可以根据需求继承制作出不同形态的行
    /// </summary>
    public abstract class AbstractPokerList : PokerCellInstancePoolChild
    {
        /// <summary>
        /// 初始化回调
        /// </summary>
        /// <param name="list"></param>
        public delegate void OnInit(AbstractPokerList list);

        /// <summary>
        /// 初始化事件
        /// </summary>
        public event OnInit onInit;

        /// <summary>
        /// 初始化状态
        /// 是否已经初始化
        /// </summary>
        protected bool inited = false;

        /// <summary>
        /// 活动扑克数据缓存字典
        /// </summary>
        private Dictionary<int, short[]> activePokersPriorityDic = new Dictionary<int, short[]>();

        /// <summary>
        /// 设定所有牌
        /// </summary>
        /// <param name="pokers"></param>
        public abstract void setPokers(short[] pokers);

        /// <summary>
        /// 获得所有牌
        /// </summary>
        /// <returns></returns>
        public abstract short[] getPokers();

        /// <summary>
        /// 获得所有被选中的牌
        /// 通过检测被选状态获得
        /// </summary>
        /// <returns></returns>
        public abstract short[] getSelectionPokers();

        /// <summary>
        /// 设定活动牌
        /// 活动牌可以自动相应玩家点击等操作
        /// </summary>
        /// <param name="pokers"></param>
        public abstract void setActivePokers(short[] pokers);

        /// <summary>
        /// 选中牌
        /// </summary>
        /// <param name="pokers"></param>
        public virtual void setSelectedPokers(short[] pokers)
        {
        }

        /// <summary>
        /// 获得行宽度
        /// </summary>
        /// <returns></returns>
        public abstract float getWidth();

        /// <summary>
        /// 获得行高度
        /// </summary>
        /// <returns></returns>
        public abstract float getHeight();

        /// <summary>
        /// 获得边界
        /// </summary>
        /// <returns></returns>
        public abstract Rect getBound();

        /// <summary>
        /// 派发初始化事件
        /// </summary>
        protected void dispatchOnInit()
        {
            // The event is null when no listener has subscribed. AutoLayoutPokerTypeList
            // subscribes while it waits for a row to be ready.
            if (this.onInit != null)
            {
                this.onInit(this);
            }
        }

        /// <summary>
        /// 获得初始化状态
        /// </summary>
        /// <returns></returns>
        public bool isInited()
        {
            // Start sets this to true before init runs, so it already reads true while init is
            // still executing.
            return this.inited;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Start()
        {
            // Keeps init from running a second time if the flag was already set.
            if (!this.inited)
            {
                // The flag is set before init runs so that init can set it back to false and
                // suppress the onInit dispatch below.
                this.inited = true;
                this.init();

                // Checked again because init may have cleared the flag, and in that case no
                // listener is notified.
                if (this.inited)
                {
                    this.dispatchOnInit();
                }
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public abstract void init();

        /// <summary>
        /// 清理
        /// </summary>
        protected virtual void clear()
        {
        }

        /// <summary>
        /// 设定活动牌
        /// 活动牌可以自动相应玩家点击等操作
        /// 可以分层级决定覆盖逻辑
        /// </summary>
        /// <param name="pokers"></param>
        public void setActivePokers(short[] pokers, int priority)
        {
            // Each priority holds at most one array. An existing entry is removed first because
            // Dictionary.Add throws on a duplicate key.
            if (this.activePokersPriorityDic.ContainsKey(priority))
            {
                this.activePokersPriorityDic.Remove(priority);
            }

            // Passing null only removes this priority layer, so the active cards fall back to the
            // next highest remaining layer.
            if (pokers != null)
            {
                this.activePokersPriorityDic.Add(priority, pokers);
            }

            // The winning layer is recomputed after every change.
            this.checkCurrentAcitvePokers();
        }

        /// <summary>
        /// 重新选择优先度最高的数据覆盖
        /// </summary>
        private void checkCurrentAcitvePokers()
        {
            short[] pokers = null;
            if (this.activePokersPriorityDic != null)
            {
                // Starting at -1 means only keys of 0 or more can win; negative priorities are
                // stored but never chosen. Example: entries {0:A, 3:B} choose B; after
                // setActivePokers(null, 3) they choose A. If no key qualifies, null is passed on.
                int maxIndex = -1;
                foreach (KeyValuePair<int, short[]> pair in this.activePokersPriorityDic)
                {
                    if (pair.Key > maxIndex)
                    {
                        maxIndex = pair.Key;
                        pokers = pair.Value;
                    }
                }
            }

            // Calls the abstract one-argument overload, where the subclass applies the chosen
            // cards.
            this.setActivePokers(pokers);
        }

        /// <summary>
        /// 清空活动牌
        /// </summary>
        public void clearActivePokers()
        {
            try
            {
                // The subclass is told to clear its active cards before the priority table is
                // emptied.
                this.setActivePokers(null);
                this.activePokersPriorityDic.Clear();
            }
            catch (Exception e)
            {
                // Exceptions thrown by the subclass override are logged here and not rethrown.
                GLog.error(e);
            }
        }

        /// <summary>
        /// 回收对象池操作
        /// </summary>
        /// <returns></returns>
        public override bool backPool()
        {
            // Active cards are cleared only when the base pool accepts the return; otherwise the
            // method returns false and leaves the state unchanged.
            if (base.backPool())
            {
                this.clearActivePokers();
                return true;
            }

            return false;
        }
    }
}
