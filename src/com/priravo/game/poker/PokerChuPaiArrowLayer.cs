/*
 * Shows an arrow on cells whose poker code is in the most recent played set. Start creates one
 * arrow instance per orientation prefab, reads the last play from the current GamePokerData and
 * subscribes to its play and clear events. Each new play first detaches the arrows from the
 * previous set's cells, then attaches them to the new set's cells. The onReg and onUnReg hooks
 * cover cells that register or leave while a play is showing.
 */
using UnityEngine;
using com.priravo.game.poker.message;

namespace com.priravo.game.poker
{
    /// <summary>
    /// 出牌箭头层
    /// </summary>
    public class PokerChuPaiArrowLayer : PokerCellStatShowLayer
    {
        [SerializeField]
        private PrefInit[] orientationArrows;

        /// <summary>
        /// 由 statLayerOrientation 控制
        /// </summary>
        private PrefInit[] arrows;
        private GamePokerData current;
        private short[] chupai = null;

        private void Start()
        {
            if (orientationArrows != null)
            {
                int index = 0;
                int total = orientationArrows.Length;
                // arrows is indexed by cell.statLayerOrientation, so that value must be below the
                // number of orientation prefabs.
                arrows = new PrefInit[total];
                for (; index < total; index++)
                {
                    arrows[index] = PrefInit.Instantiate<PrefInit>(orientationArrows[index]);
                }
            }
            current = GamePokerData.getCurrent();
            if (current != null)
            {
                onChuPai(current.getLastChuPai());
                setEvent(true);
            }
        }
        private void OnDestroy()
        {
            setEvent(false);
            current = null;
        }
        private void setEvent(bool b)
        {
            if (current != null)
            {
                if (b)
                {
                    current.onChuPai += onChuPai;
                    current.onClearChuPai += onClearChuPai;
                }
                else
                {
                    current.onChuPai -= onChuPai;
                    current.onClearChuPai -= onClearChuPai;
                }
            }
        }

        private void onClearChuPai()
        {
            update(false, chupai);
            chupai = null;
        }
        private void onChuPai(MsgPokerChuPai msg)
        {
            if (msg != null)
            {
                // The arrows are taken off the old play's cells before the new play is stored, so
                // no arrow stays on a cell from an earlier play.
                update(false, chupai);
                chupai = msg.getPokers();
                update(true, chupai);
            }
        }

        private void update(bool addMode, short[] pokers)
        {
            if (pokers == null)
            {
                return;
            }

            for (int i = 0, total = pokers.Length; i < total; i++)
            {
                short pCode = pokers[i];
                update(addMode, pCode);
            }
        }
        private void update(bool addMode, short code)
        {
            AbstractPokerCell[] cells = getCells(code);
            if (cells != null)
            {
                for (int i = 0, cellTotal = cells.Length; i < cellTotal; i++)
                {
                    AbstractPokerCell cell = cells[i];
                    update(cell, addMode);
                }
            }
        }
        private void update(AbstractPokerCell cell, bool addMode)
        {
            // There is one arrow per orientation. When several matching cells share an
            // orientation, the arrow ends up on the last one processed.
            PrefInit arrowPI = arrows[cell.statLayerOrientation];
            Transform arrowPoint = arrowPI.transform;
            if (addMode)
            {
                if (arrowPoint.parent != cell.getStatContianer())
                {
                    arrowPoint.SetParent(cell.getStatContianer());
                    // reset runs only when the arrow actually moves, so a repeated add for the
                    // same cell leaves the arrow as it is.
                    arrowPI.reset();
                }
            }
            else
            {
                // The arrow is detached only if it sits in this cell's container, so an arrow that
                // has since moved to another cell stays there.
                if (arrowPoint.parent == cell.getStatContianer())
                {
                    arrowPoint.SetParent(null);
                }
            }
        }

        public override void onReg(AbstractPokerCell cell, short code)
        {
            // Only the first code of the play is checked here, while onChuPai marks cells for
            // every code in the play.
            if (isAble(cell) && chupai != null && chupai[0] == code)
            {
                update(cell, true);
            }
        }

        public override void onUnReg(AbstractPokerCell cell, short code)
        {
            if (isAble(cell) && chupai != null && chupai[0] == code)
            {
                update(cell, false);
            }
        }
    }
}
