/*
 * Scene-wide singleton that hands out pooled card cells and type-list rows by PokerCellType. Awake
 * registers the newest instance as the static one, and OnDestroy clears it only if it is still the
 * registered instance. newInstance serves hand, stand, panel, discard and open cells.
 * newTypeListInstance serves open sides, stand and panel from its own separate pools. A type with
 * no pool in the method that was called returns null.
 */
using UnityEngine;

namespace com.priravo.game.poker
{
    /// <summary>
    /// 扑克牌工厂
    /// </summary>
    public class PokerCellFactory : MonoBehaviour
    {
        /// <summary>
        /// 手牌预置
        /// </summary>
        [SerializeField]
        private PokerCellInstancePool handPool;

        /// <summary>
        /// 手上立
        /// </summary>
        [SerializeField]
        private PokerCellInstancePool standPool;

        /// <summary>
        /// 手上放
        /// </summary>
        [SerializeField]
        private PokerCellInstancePool panelPool;

        /// <summary>
        /// 弃牌区上横，出牌区上横
        /// </summary>
        [SerializeField]
        private PokerCellInstancePool discardTopPool;

        /// <summary>
        /// 弃牌区下横，出牌区下横
        /// </summary>
        [SerializeField]
        private PokerCellInstancePool discardBottomPool;

        /// <summary>
        /// 弃牌区左，出牌区左
        /// </summary>
        [SerializeField]
        private PokerCellInstancePool discardLeftPool;

        /// <summary>
        /// 弃牌区右，出牌区右
        /// </summary>
        [SerializeField]
        private PokerCellInstancePool discardRightPool;

        /// <summary>
        /// 开牌
        /// </summary>
        [SerializeField]
        private PokerCellInstancePool openTopPool;

        /// <summary>
        /// 开牌
        /// </summary>
        [SerializeField]
        private PokerCellInstancePool openBottomPool;

        /// <summary>
        /// 开牌
        /// </summary>
        [SerializeField]
        private PokerCellInstancePool openLeftPool;

        /// <summary>
        /// 开牌
        /// </summary>
        [SerializeField]
        private PokerCellInstancePool openRightPool;

        /// <summary>
        /// 牌形牌排立牌用池子，与手上使用的不通用
        /// </summary>
        [SerializeField]
        private PokerCellInstancePool typeListStandPool;

        /// <summary>
        /// 牌形牌排放池子
        /// </summary>
        [SerializeField]
        private PokerCellInstancePool typeListPanelPool;

        /// <summary>
        /// 牌形牌排开牌用池子，与开牌用的不通用
        /// </summary>
        [SerializeField]
        private PokerCellInstancePool typeListTopPool;

        /// <summary>
        /// 牌形牌排开牌用池子，与开牌用的不通用
        /// </summary>
        [SerializeField]
        private PokerCellInstancePool typeListBottomPool;

        /// <summary>
        /// 左边比牌区提示
        /// </summary>
        [SerializeField]
        private PokerCellInstancePool typeListLeftPool;

        /// <summary>
        /// 右边比牌区提示
        /// </summary>
        [SerializeField]
        private PokerCellInstancePool typeListRightPool;

        /// <summary>
        /// 实例
        /// </summary>
        private static PokerCellFactory instance;

        /// <summary>
        /// 获得工厂
        /// </summary>
        /// <returns></returns>
        public static PokerCellFactory GetFactory()
        {
            // Returns null before any factory has woken or after the registered one is destroyed;
            // getCellFacAble tells callers which case applies.
            return instance;
        }

        /// <summary>
        /// 获得工厂
        /// </summary>
        /// <returns></returns>
        public static bool getCellFacAble()
        {
            // True only while a factory is registered.
            return instance != null;
        }

        /// <summary>
        /// 获得牌形列表
        /// </summary>
        /// <returns></returns>
        public static bool getTypeListFacAble()
        {
            // Makes the same check as getCellFacAble, because one instance serves both kinds of
            // pool.
            return instance != null;
        }

        /// <summary>
        /// 唤醒
        /// </summary>
        private void Awake()
        {
            // If several factories exist, the last one to wake wins.
            instance = this;
        }

        /// <summary>
        /// 释放
        /// </summary>
        private void OnDestroy()
        {
            // Destroying an older factory does not clear a newer one that registered after it.
            if (instance == this)
            {
                instance = null;
            }
        }

        /// <summary>
        /// 获得扑克牌实例
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public PokerCellInstancePoolChild newInstance(PokerCellType type)
        {
            if (type == PokerCellType.Hand)
            {
                return this.handPool.getInstance();
            }
            else if (type == PokerCellType.Stand)
            {
                return this.standPool.getInstance();
            }
            else if (type == PokerCellType.DiscardTop)
            {
                return this.discardTopPool.getInstance();
            }
            else if (type == PokerCellType.DiscardBottom)
            {
                return this.discardBottomPool.getInstance();
            }
            else if (type == PokerCellType.DiscardLeft)
            {
                return this.discardLeftPool.getInstance();
            }
            else if (type == PokerCellType.DiscardRight)
            {
                return this.discardRightPool.getInstance();
            }
            else if (type == PokerCellType.OpenTop)
            {
                return this.openTopPool.getInstance();
            }
            else if (type == PokerCellType.OpenBottom)
            {
                return this.openBottomPool.getInstance();
            }
            else if (type == PokerCellType.OpenLeft)
            {
                return this.openLeftPool.getInstance();
            }
            else if (type == PokerCellType.OpenRight)
            {
                return this.openRightPool.getInstance();
            }
            else if (type == PokerCellType.Panel)
            {
                return this.panelPool.getInstance();
            }
            else
            {
                // Types not listed above return null, so callers must check the result.
                return null;
            }
        }

        /// <summary>
        /// 获得牌形列表实例
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public PokerCellInstancePoolChild newTypeListInstance(PokerCellType type)
        {
            // Stand and Panel map here to the type-list pools, which are separate from the pools
            // newInstance uses, so the same type gets an instance from a different pool.
            if (type == PokerCellType.OpenTop)
            {
                return this.typeListTopPool.getInstance();
            }
            else if (type == PokerCellType.OpenBottom)
            {
                return this.typeListBottomPool.getInstance();
            }
            else if (type == PokerCellType.OpenLeft)
            {
                return this.typeListLeftPool.getInstance();
            }
            else if (type == PokerCellType.OpenRight)
            {
                return this.typeListRightPool.getInstance();
            }
            else if (type == PokerCellType.Stand)
            {
                return this.typeListStandPool.getInstance();
            }
            else if (type == PokerCellType.Panel)
            {
                return this.typeListPanelPool.getInstance();
            }
            else
            {
                // Hand and the discard types have no type-list pool and return null.
                return null;
            }
        }
    }
}
