/*
 * Drop target that accepts only while DragMgr holds a poker cell; null drag data fails the type
 * test.
 */
using UnityEngine;

namespace com.priravo.game.poker
{
    /// <summary>
    /// 拖拽到
    /// </summary>
    public class UIPokerDrop : UIDrop
    {

        public override bool acceptDrop()
        {
            return DragMgr.getDragData() is AbstractPokerCell;
        }
    }
}
