/*
 * Keeps a scene-wide index of poker cells by poker code and tells a set of show layers when cells
 * join, leave or change code. Cells register through the static Reg and UnReg, which forward to
 * the single instance set in Awake. cell2CodeDic records the code each cell was registered with,
 * and pCode2CellsDic groups cells under each code; reg and unReg keep both in step. Layers later
 * query cells by code and layer bit mask through GetCells.
 */
using UnityEngine;
using System.Collections.Generic;
using com.priravo.game.poker.message;
using System;

namespace com.priravo.game.poker
{
    public class PokerCellStatMaker : MonoBehaviour
    {
        /// <summary>
        /// Holds the code each cell was last registered under. reg compares it with the cell's
        /// current code to detect a change.
        /// </summary>
        private Dictionary<AbstractPokerCell, short> cell2CodeDic = new Dictionary<AbstractPokerCell, short>();
        /// <summary>
        /// Holds the set of cells for each code. The inner dictionary works as a set keyed by cell,
        /// with the code repeated as the value.
        /// </summary>
        private Dictionary<short, Dictionary<AbstractPokerCell, short>> pCode2CellsDic = new Dictionary<short, Dictionary<AbstractPokerCell, short>>();

        /// <summary>
        /// Layers notified on every registration change. If the array is null, notification is
        /// skipped.
        /// </summary>
        [SerializeField]
        private PokerCellStatShowLayer[] layers;

        private static PokerCellStatMaker instance;

        /// <summary>
        /// Adds cell under code, creating the inner set on first use. Returns false when the cell
        /// is already listed under that code.
        /// </summary>
        private bool noteCode2Cell(short code, AbstractPokerCell cell)
        {
            Dictionary<AbstractPokerCell, short> cells;
            if (pCode2CellsDic.ContainsKey(code))
            {
                cells = pCode2CellsDic[code];
                if (!cells.ContainsKey(cell))
                {
                    cells.Add(cell, code);
                    return true;
                }
            }
            else
            {
                cells = new Dictionary<AbstractPokerCell, short>();
                pCode2CellsDic.Add(code, cells);
                cells.Add(cell, code);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Removes cell from the set for code. An emptied inner set stays in pCode2CellsDic, and
        /// getCells then returns null for that code.
        /// </summary>
        private bool removeCode2Cell(short code, AbstractPokerCell cell)
        {
            if (pCode2CellsDic.ContainsKey(code))
            {
                Dictionary<AbstractPokerCell, short> cells = pCode2CellsDic[code];
                if (cells.ContainsKey(cell))
                {
                    return cells.Remove(cell);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the registered cells of code whose statLayerMask passes mask, or null when none
        /// do. In container mode one shared bit is enough; otherwise every bit of mask must be set.
        /// For example, with mask 3 and a cell mask of 1, container mode accepts the cell and exact
        /// mode rejects it. Matches are gathered into a full-size array and then copied into one
        /// trimmed to the match count.
        /// </summary>
        public AbstractPokerCell[] getCells(short code, int mask, bool contianerMode)
        {
            if (pCode2CellsDic.ContainsKey(code))
            {
                Dictionary<AbstractPokerCell, short> cellDic = pCode2CellsDic[code];
                if (cellDic != null)
                {
                    int tmpTotal = cellDic.Count;
                    if (tmpTotal > 0)
                    {
                        AbstractPokerCell[] tmpArray = new AbstractPokerCell[cellDic.Count];

                        int index = 0;
                        bool tmpB = false;
                        foreach (KeyValuePair<AbstractPokerCell, short> pair in cellDic)
                        {
                            tmpB = false;
                            if (contianerMode)
                            {
                                tmpB = (pair.Key.statLayerMask & mask) > 0;
                            }
                            else
                            {
                                tmpB = (pair.Key.statLayerMask & mask) == mask;
                            }
                            if(tmpB)
                            {
                                tmpArray[index] = pair.Key;
                                index++;
                            }
                        }

                        if(index > 0)
                        {
                            AbstractPokerCell[] tmpArray2 = new AbstractPokerCell[index];
                            Array.ConstrainedCopy(tmpArray, 0, tmpArray2, 0, index);
                            return tmpArray2;
                        }
                    }
                }
            }
            return null;
        }

        private void Awake()
        {
            // Only one instance is allowed per scene: a second Awake throws while the first
            // instance is still registered.
            if (instance != null)
            {
                throw new Exception("同一场景 不可有重复的 牌标识生成器！");
            }
            else
            {
                instance = this;
            }
        }
        private void OnDestroy()
        {
            // The static reference is cleared only when it points at this instance, so another
            // live instance stays in place.
            if (instance == this)
            {
                instance = null;
            }
            clear();
        }
        private void clear()
        {
        }

        /// <summary>
        /// Registers a cell, or re-files it when its code changed since the last registration.
        /// Returns false when the cell is already registered with the same code, so a repeat call
        /// sends no layer notifications.
        /// </summary>
        public bool reg(AbstractPokerCell cell)
        {
            short code = cell.getPokerCode();

            if (!cell2CodeDic.ContainsKey(cell))
            {
                cell2CodeDic.Add(cell, code);
                noteCode2Cell(code, cell);
                regLayers(cell, code);
                return true;
            }
            else
            {
                short orignCode = cell2CodeDic[cell];
                // On a code change, layers get onUnReg with the old code before the indexes move,
                // then onReg with the new code afterwards. Each layer therefore sees the removal
                // before the addition.
                if (orignCode != code)
                {
                    unRegLayers(cell, orignCode);
                    removeCode2Cell(orignCode, cell);
                    noteCode2Cell(code, cell);
                    cell2CodeDic[cell] = code;
                    regLayers(cell, code);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Drops the cell from both indexes and notifies layers with the code it was registered
        /// under. Returns false for a cell that was never registered.
        /// </summary>
        public bool unReg(AbstractPokerCell cell)
        {
            if (cell2CodeDic.ContainsKey(cell))
            {
                short code = cell2CodeDic[cell];
                removeCode2Cell(code, cell);
                // Layers are notified after the cell has left pCode2CellsDic, so a layer calling
                // GetCells here no longer gets this cell.
                unRegLayers(cell, code);
                return cell2CodeDic.Remove(cell);
            }
            return false;
        }

        private void regLayers(AbstractPokerCell cell, short code)
        {
            if (layers != null)
            {
                for (int i = 0, total = layers.Length; i < total; i++)
                {
                    layers[i].onReg(cell, code);
                }
            }
        }
        private void unRegLayers(AbstractPokerCell cell, short code)
        {
            if (layers != null)
            {
                for (int i = 0, total = layers.Length; i < total; i++)
                {
                    layers[i].onUnReg(cell, code);
                }
            }
        }

        /// <summary>
        /// The static entry points return false or null when no instance exists. A cell that
        /// registers while there is no instance is not recorded anywhere.
        /// </summary>
        public static bool Reg(AbstractPokerCell cell)
        {
            if (instance != null)
            {
                return instance.reg(cell);
            }
            return false;
        }

        public static bool UnReg(AbstractPokerCell cell)
        {
            if(instance != null)
            {
                return instance.unReg(cell);
            }
            return false;
        }

        public static AbstractPokerCell[] GetCells(short pokerCode, int layerMask, bool containerMode)
        {
            if (instance != null)
            {
                return instance.getCells(pokerCode, layerMask, containerMode);
            }
            return null;
        }
    }
}
