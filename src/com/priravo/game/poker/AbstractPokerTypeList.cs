using com.priravo.game.poker.core;
using UnityEngine;

namespace com.priravo.game.poker
{
    /// <summary>
    /// 抽象牌形列表
    /// 用于设定牌形
    /// </summary>
    public abstract class AbstractPokerTypeList : MonoBehaviour
    {
        /// <summary>
        /// 牌形
        /// </summary>
        protected PokerType[] pokerTypes;

        /// <summary>
        /// 设定牌形
        /// </summary>
        /// <param name="pokerTypes"></param>
        public virtual void setPokerTypes(PokerType[] pokerTypes)
        {
            // The array is stored by reference; changing it later changes what updateShow draws.
            this.pokerTypes = pokerTypes;
        }

        /// <summary>
        /// 获得牌型
        /// </summary>
        /// <returns></returns>
        public virtual PokerType[] getPokerTypes()
        {
            return this.pokerTypes;
        }

        /// <summary>
        /// 更新显示
        /// </summary>
        public abstract void updateShow();

        /// <summary>
        /// 初始化
        /// </summary>
        private void Start()
        {
            // Unity calls Start once, so init runs once per component after Awake of its siblings.
            this.init();
        }

        /// <summary>
        /// 销毁
        /// </summary>
        private void OnDestroy()
        {
            // clear runs when the object is destroyed, giving subclasses one place to release
            // events or pooled children.
            this.clear();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected virtual void init()
        {
        }

        /// <summary>
        /// 清理
        /// </summary>
        protected virtual void clear()
        {
        }
    }
}
