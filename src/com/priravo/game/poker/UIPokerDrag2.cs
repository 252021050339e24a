/*
 * Works like UIPokerDrag but on the game-object drag base: beginDrag hands the poker cell to
 * DragMgr so drop targets can test for it. The cell defaults to the one on this GameObject.
 */
using UnityEngine;

namespace com.priravo.game.poker
{
    /// <summary>
    /// 拖拽扑克
    /// </summary>
    public class UIPokerDrag2 : UIGameObjectDrag
    {
        [SerializeField]
        private AbstractPokerCell pokerCell;

        protected override void init()
        {
            base.init();
            if (pokerCell == null)
            {
                pokerCell = this.GetComponent<AbstractPokerCell>();
            }
        }

        public override void beginDrag()
        {
            base.beginDrag();
            DragMgr.setDragData(pokerCell);
        }
    }
}
