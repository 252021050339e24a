/*
 * Base class for a display layer over registered poker cells. It selects cells by layerMask using
 * the same any-bit or all-bits test that PokerCellStatMaker.getCells uses. It also offers onReg
 * and onUnReg hooks, which the maker calls on each registration change so subclasses can react to
 * single cells.
 */
using UnityEngine;

namespace com.priravo.game.poker
{
    public class PokerCellStatShowLayer : MonoBehaviour
    {
        public virtual AbstractPokerCell[] getCells(short pokerCode)
        {
            return PokerCellStatMaker.GetCells(pokerCode, layerMask, maskContainerMode);
        }
        /// <summary>
        /// A null cell is never accepted.
        /// </summary>
        public virtual bool isAble(AbstractPokerCell cell)
        {
            if(cell != null)
            {
                if(maskContainerMode)
                {
                    return (cell.statLayerMask & layerMask) > 0;
                }
                else
                {
                    return (cell.statLayerMask & layerMask) == layerMask;
                }
            }
            return false;
        }
        /// <summary>
        /// 层码
        /// </summary>
        public int layerMask = 0;
        /// <summary>
        /// 容器模式 非精确
        /// </summary>
        public bool maskContainerMode = true;

        public virtual void onReg(AbstractPokerCell cell, short code)
        {
            
        }

        public virtual void onUnReg(AbstractPokerCell cell, short code)
        {
            
        }
    }
}
