/*
 * Makes an image-drag component drag a card: when a drag starts, the poker cell is published as
 * DragMgr's drag data for UIPokerDrop to check. The cell is taken from the same GameObject when
 * the inspector leaves it unset.
 */
using UnityEngine;

namespace com.priravo.game.poker
{
    /// <summary>
    /// 拖拽扑克
    /// </summary>
    public class UIPokerDrag : UIImageDrag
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
