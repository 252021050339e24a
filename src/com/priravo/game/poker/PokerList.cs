/*
 * Lays out a row or column of poker cell objects under this RectTransform and tracks which pokers
 * are selected and which are active. onChangeDisplay derives cell size and spacing from the rect
 * size and the configured aspect and scales, and it does nothing until init has fetched the
 * RectTransform. setPokers stores the codes, sorted when a sorter is set. updateShow then reuses
 * existing children in order, creates more from the cell factory, the local pool or the prefab,
 * and returns surplus children. Selection lifts a cell by upSpace, and setActivePokers marks cells
 * interactable or not.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System;
using com.priravo.game.poker.core;
using System.Collections;

namespace com.priravo.game.poker
{
    public class PokerList : AbstractPokerList
    {
        public delegate void OnSelectionChange(short[] selectionPokers);
        public event OnSelectionChange onSelectionChange;
        /// <summary>
        /// Clears the deferred flag first, then raises the event with the current selection and
        /// plays the selection sound if one is set.
        /// </summary>
        private void dispatchSelectionChange()
        {
            hasSelectChange = false;
            if (onSelectionChange != null)
            {
                onSelectionChange(selectedPokers);
            }

            if (selectedSound != null)
            {
                SoundPlayer.getInstance().playUISound(selectedSound);
            }
        }

        /// <summary>
        /// Step between neighbouring cells as a fraction of the cell's length along the list. With
        /// 0.25, each cell is offset by a quarter of its width, so the cells overlap.
        /// </summary>
        [SerializeField]
        private float spaceScale = 0.25f;

        /// <summary>
        /// How far a selected cell is lifted, as a fraction of the cell's size across the list.
        /// </summary>
        [SerializeField]
        private float upScale = 0.1f;

        [SerializeField]
        private PokerCellType pokerCellType;
        [SerializeField]
        private GameObject pokerCell;

        /// <summary>
        /// 竖直模式
        /// </summary>
        [SerializeField]
        private bool verticalMode = false;

        /// <summary>
        /// Together with cellInitWidth this fixes the cell aspect ratio; only the ratio is used.
        /// </summary>
        [SerializeField]
        private float cellInitHeight = 314f;

        [SerializeField]
        private float cellInitWidth = 232f;

        /// <summary>
        /// When true, setSize receives height and width swapped.
        /// </summary>
        [SerializeField]
        private bool rotateMode = true;

        [SerializeField]
        private GameObject bgUI;

        [SerializeField]
        private RectTransform autoSizeRT;
        [SerializeField]
        private Vector2 autoSizeOffset;

        /// <summary>
        /// Copied into checkActiveShowMode after setActivePokers. When true, later layouts keep
        /// re-applying the active state.
        /// </summary>
        [SerializeField]
        private bool activeAwayCheck;

        /// <summary>
        /// When set, setPokers keeps a sorted array for display instead of the given one.
        /// </summary>
        [SerializeField]
        private AbstractPokerListSorter showSorter;

        [SerializeField]
        private AudioClip selectedSound;
        [SerializeField]
        private AudioClip putSound;

        private float listHeight;
        private float listWidth;

        protected float cellHeight;
        protected float cellWidth;
        protected float space;
        /// <summary>
        /// Recomputed in onChangeDisplay; the value 10 applies only until then.
        /// </summary>
        private float upSpace = 10f;

        [SerializeField]
        private bool order = true;

        /// <summary>
        /// Codes in display order. After setPokers with a sorter, this is the sorted array.
        /// </summary>
        public short[] pokers;
        private short[] selectedPokers;

        /// <summary>
        /// X轴上中心模式    -1 左对齐    0 中对齐    1 右对齐
        /// </summary>
        protected int xCenterMode = 0;
        /// <summary>
        /// Y轴上中心模式    -1 下对齐    0 中对齐    1 上对齐
        /// </summary>
        protected int yCenterMode = 0;

        //--------------
        private RectTransform thisRT;
        /// <summary>
        /// Set when the selection changed without an event; checkDispatchEvent raises the event
        /// later.
        /// </summary>
        private bool hasSelectChange = false;
        /// <summary>
        /// Cell objects returned by updateShow for reuse. The pool is used only when the cell
        /// factory gives no instance.
        /// </summary>
        private Queue<GameObject> cellPool = new Queue<GameObject>();
        private Coroutine laterUpdateCor;

        private Coroutine checkCor;

        //------------
        private short[] activePokers;
        /// <summary>
        /// Maps each active code to its Poker.getClearPokerCode value. The keys serve exact
        /// matching; the values serve the matching used when activeFilterSameMode is true.
        /// </summary>
        private Dictionary<short, short> activeDic = new Dictionary<short, short>();
        [SerializeField]
        private bool activeFilterSameMode = true;
        /// <summary>
        /// Each cell's interactable state is updated during layout only while this is true.
        /// </summary>
        private bool checkActiveShowMode = false;


        private void OnDestroy()
        {
            clear();
        }
        protected override void clear()
        {
            clearCellPool();
            base.clear();
        }
        private void OnDisable()
        {
            // A destroyed Unity object compares equal to null, so these callbacks return early
            // when the component is already gone.
            if (this == null) return;
            // Only a background that is currently active is switched, and it is turned off when
            // the list is empty.
            if (bgUI != null && bgUI.activeInHierarchy)
            {
                bgUI.SetActive(pokers != null && pokers.Length > 0);
            }
        }
        private void OnRectTransformDimensionsChange()
        {
            onChangeDisplay();
        }
        public override void init()
        {
            thisRT = GetComponent<RectTransform>();
            onChangeDisplay();
        }

        protected bool getOrderMode()
        {
            return order;
        }


        /// <summary>
        /// Derives cell size, spacing and alignment from the rect. For a horizontal list 100 high
        /// with the default 232 by 314 aspect, this gives cellHeight 100, cellWidth about 73.9,
        /// space about 18.5 and upSpace 10.
        /// </summary>
        protected virtual void onChangeDisplay()
        {
            if (this == null) return;
            if (thisRT == null) return;
            listHeight = thisRT.rect.height;
            listWidth = thisRT.rect.width;
            // A zero-size rect, as during early layout, leaves the previous sizes unchanged.
            if (listWidth == 0 || listHeight == 0)
            {
                return;
            }

            // Pivot 0.5 centres the cells on the origin. Pivot 1 sets mode -1, which places cells
            // left of or below the origin. Pivot 0 sets mode 1, which places them right of or
            // above it. Any other pivot value keeps the previous mode.
            if (thisRT.pivot.x == 0.5)
            {
                xCenterMode = 0;
            }
            else if (thisRT.pivot.x == 1f)
            {
                xCenterMode = -1;
            }
            else if (thisRT.pivot.x == 0f)
            {
                xCenterMode = 1;
            }

            if (thisRT.pivot.y == 0.5)
            {
                yCenterMode = 0;
            }
            else if (thisRT.pivot.y == 1)
            {
                yCenterMode = -1;
            }
            else if (thisRT.pivot.y == 0f)
            {
                yCenterMode = 1;
            }

            float scale = cellInitWidth / cellInitHeight;
            // In vertical mode the list width fixes the cell width and cells step along the
            // height. Otherwise the height fixes the cell height and cells step along the width.
            if (verticalMode)
            {
                cellWidth = listWidth;
                cellHeight = listWidth / scale;
                space = cellHeight * spaceScale;
                upSpace = cellWidth * upScale;
            }
            else
            {
                cellHeight = listHeight;
                cellWidth = listHeight * scale;
                space = cellWidth * spaceScale;
                upSpace = cellHeight * upScale;
            }

            if (pokers != null)
            {
                updateShow();
            }
        }

        public override float getWidth()
        {
            if (pokers != null)
            {
                // Along the list the size is the count times space, not including the rest of the
                // last cell. Across the list it is a single cell size.
                return verticalMode ? cellWidth : space * pokers.Length;
            }
            return 0;
        }

        public override float getHeight()
        {
            if (pokers != null)
            {
                return verticalMode ? space * pokers.Length : cellHeight;
            }
            return 0;
        }

        public void setSpaceScale(float spaceScale)
        {
            this.spaceScale = spaceScale;
            changeUpdate();
        }
        public float getSpaceScale()
        {
            return spaceScale;
        }

        /// <summary>
        /// Only the spacing is recomputed; the cell size stays as last set in onChangeDisplay.
        /// </summary>
        private void changeUpdate()
        {
            space = verticalMode ? cellHeight * spaceScale : cellWidth * spaceScale;
            updateShow();
        }

        public override void setSelectedPokers(short[] sPokers)
        {
            setSelectedPokers(sPokers, true);
        }

        /// <summary>
        /// Compares by reference, so passing the same array again after changing its contents does
        /// nothing. When dispatchEvent is false, the change is only flagged, and checkDispatchEvent
        /// raises it later.
        /// </summary>
        protected void setSelectedPokers(short[] sPokers, bool dispatchEvent)
        {
            if (selectedPokers != sPokers)
            {
                selectedPokers = sPokers;
                if (dispatchEvent)
                {
                    dispatchSelectionChange();
                }
                else
                {
                    hasSelectChange = true;
                }
                if (!inited) return;
                updateShow();
            }
        }
        protected void checkDispatchEvent()
        {
            if (hasSelectChange)
            {
                dispatchSelectionChange();
            }
        }

        public override short[] getSelectionPokers()
        {
            return selectedPokers;
        }

        public override short[] getPokers()
        {
            return pokers;
        }

        public override void setPokers(short[] pokers)
        {
            if (this == null) return;

            try
            {
                this.pokers = pokers;
                if (pokers != null && pokers.Length > 0)
                {
                    if (showSorter != null)
                    {
                        // The sort works on the array returned by PriravoUtils.clone, and that
                        // array then replaces this.pokers.
                        short[] showPokers = PriravoUtils.clone(pokers);
                        Poker.sort(showPokers, showSorter.getSorter());
                        this.pokers = showPokers;
                    }

                    if(putSound != null)
                    {
                        SoundPlayer.getInstance().playUISound(putSound);
                    }
                }

                // Every new poker set clears the selection without raising the selection event.
                selectedPokers = null;
                if (inited)
                {
                    updateShow();
                }

                if (bgUI != null)
                {
                    bgUI.SetActive(pokers != null && pokers.Length > 0);
                }

                // autoSizeRT is sized to the list's reported width and height plus autoSizeOffset.
                if (autoSizeRT != null)
                {
                    Vector3 tmpVector = new Vector2(getWidth() + autoSizeOffset.x, getHeight() + autoSizeOffset.y);
                    autoSizeRT.sizeDelta = tmpVector;
                }
            }
            catch (Exception e)
            {
                GLog.log(e.ToString());
            }
        }

        private bool isSelected(short poker)
        {
            if (selectedPokers == null || selectedPokers.Length == 0)
            {
                return false;
            }
            for (int i = 0, total = selectedPokers.Length; i < total; i++)
            {
                if (selectedPokers[i] == poker)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Picks a cell object in this order: the cell factory when a type is set and the factory
        /// is available, then a pooled object, then a new copy of the pokerCell prefab. Exceptions
        /// from the factory are logged, and the search falls through to the pool.
        /// </summary>
        private GameObject getPokerCellGameObject()
        {
            try
            {
                if (pokerCellType != PokerCellType.None)
                {
                    if(PokerCellFactory.getCellFacAble())
                    {
                        PokerCellInstancePoolChild cell = PokerCellFactory.GetFactory().newInstance(pokerCellType);
                        if (cell != null)
                        {
                            return cell.gameObject;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                GLog.error(e);
            }

            // A destroyed pooled object comes out as null. In that case a new prefab copy is made
            // rather than trying further pooled entries.
            if (cellPool.Count > 0)
            {
                GameObject tmp = cellPool.Dequeue();
                if (tmp != null)
                {
                    return tmp;
                }
            }
            return Instantiate<GameObject>(pokerCell);
        }

        /// <summary>
        /// When the cell's own backPool returns true, the cell is left to that pool. Otherwise it
        /// is detached, queued here, and its interactable state and stat are reset for reuse.
        /// </summary>
        private void backToPool(GameObject cell)
        {
            try
            {
                if (cell != null)
                {
                    AbstractPokerCell tmpAPC = cell.GetComponent<AbstractPokerCell>();
                    if (tmpAPC.backPool())
                    {
                        return;
                    }

                    cell.transform.SetParent(null);
                    cellPool.Enqueue(cell);
                    if (tmpAPC != null)
                    {
                        tmpAPC.setInteractable(true);
                        tmpAPC.resetStat();
                    }
                }
            }
            catch (Exception e)
            {
                GLog.error(e);
            }
        }

        private void clearCellPool()
        {
            if (cellPool.Count > 0)
            {
                GameObject tmp = null;
                while (cellPool.Count > 0)
                {
                    tmp = cellPool.Dequeue();
                    if (tmp != null)
                    {
                        Destroy(tmp);
                    }
                }
            }
        }

        /// <summary>
        /// Child i is reused for position i, and cells are created only past the current child
        /// count; children beyond pokers.Length are returned at the end. tmpIndex is the slot for
        /// child i: in vertical mode children fill the slots from the end, so the last sibling sits
        /// at slot 0. index picks the poker shown in that slot and is reversed when order is false.
        /// For example, 3 pokers laid out horizontally and centred with space 18.5 sit at x -18.5,
        /// 0 and 18.5.
        /// </summary>
        protected virtual void updateShow()
        {
            if (this == null) return;

            Transform tmp = null;
            bool orderFlag = verticalMode;
            int tmpIndex = 0;
            int i = 0;

            int count = transform.childCount;
            if (pokers != null)
            {
                for (int pokerTotal = pokers.Length; i < pokerTotal; i++)
                {
                    if (orderFlag)
                    {
                        tmpIndex = pokerTotal - i - 1;
                    }
                    else
                    {
                        tmpIndex = i;
                    }

                    GameObject tmpGo = null;
                    if (i < count)
                    {
                        tmp = transform.GetChild(i);
                        tmpGo = tmp.gameObject;
                    }
                    else
                    {
                        tmpGo = getPokerCellGameObject();
                        tmp = tmpGo.transform;
                        tmp.SetParent(transform);
                    }

                    AbstractPokerCell cell = tmpGo.GetComponent<AbstractPokerCell>();
                    int index = tmpIndex;
                    if (!order)
                    {
                        index = pokerTotal - tmpIndex - 1;
                    }
                    cell.setPokerCode(pokers[index]);

                    RectTransform rt = tmpGo.GetComponent<RectTransform>();
                    if (rotateMode)
                    {
                        cell.setSize(cellHeight, cellWidth);
                    }
                    else
                    {
                        cell.setSize(cellWidth, cellHeight);
                    }

                    float tmpSelUp = 0;
                    float tmpHSelUp = 0;
                    if (verticalMode)
                    {
                        // A selected cell is lifted sideways by upSpace in vertical mode and
                        // upwards in horizontal mode.
                        if (isSelected(pokers[index]))
                        {
                            tmpHSelUp = upSpace;
                        }
                        // In centred mode the positions are symmetric around 0. In mode 1 the
                        // cells start half a cell past the origin and grow outward. In mode -1 the
                        // last slot ends half a cell before the origin.
                        if (yCenterMode == 0)
                        {
                            rt.localPosition = new Vector3(tmpHSelUp, (space * tmpIndex - space * (pokerTotal - 1) / 2f));
                        }
                        else if (yCenterMode == 1)
                        {
                            rt.localPosition = new Vector3(tmpHSelUp, ((tmpIndex) * space + cellHeight / 2f));
                        }
                        else if (yCenterMode == -1)
                        {
                            rt.localPosition = new Vector3(tmpHSelUp, (tmpIndex) * space - space * (pokerTotal - 1) - cellHeight / 2f);
                        }
                    }
                    else
                    {
                        if (isSelected(pokers[index]))
                        {
                            tmpSelUp = upSpace;
                        }
                        if (xCenterMode == 0)
                        {
                            rt.localPosition = new Vector3((space * (tmpIndex) - space * (pokerTotal - 1) / 2f), tmpSelUp);
                        }
                        else if (xCenterMode == 1)
                        {
                            rt.localPosition = new Vector3(tmpIndex * space + cellWidth / 2f, tmpSelUp);
                        }
                        else if (xCenterMode == -1)
                        {
                            rt.localPosition = new Vector3((tmpIndex) * space - space * (pokerTotal - 1) - cellWidth / 2f, tmpSelUp);
                        }
                    }

                    rt.localScale = new Vector3(1, 1, 1);

                    onSetLocation(cell, rt);
                }
            }

            try
            {
                // Surplus children are collected first because backToPool reparents them, which
                // would shift child indexes during the loop. They are then returned from last to
                // first.
                if (i < count)
                {
                    //回收池
                    Transform[] tmpArray = new Transform[count - i];
                    int tmpIndex2 = 0;
                    for (; i < count; i++)
                    {
                        tmp = transform.GetChild(i);
                        tmpArray[tmpIndex2] = tmp;
                        tmpIndex2++;
                    }
                    while (tmpIndex2 > 0)
                    {
                        tmpIndex2--;
                        tmp = tmpArray[tmpIndex2];
                        backToPool(tmp.gameObject);
                    }
                }
            }
            catch (Exception e)
            {
                GLog.error(e);
            }
        }

        private void checkShowError()
        {
            try
            {
                if (checkCor != null) { StopCoroutine(checkCor); }
                if (pokers != null)
                {
                    checkCor = StartCoroutine(checkCount());
                }
            }
            catch (Exception e)
            {
                GLog.log(e.ToString());
            }
        }
        /// <summary>
        /// After half a second, lays the cells out again if there are fewer children than pokers.
        /// </summary>
        IEnumerator checkCount()
        {
            yield return new WaitForSeconds(0.5f);
            //检查显示正确性 -- 子牌数量
            if (pokers != null && pokers.Length > transform.childCount)
            {
                updateShow();
            }
        }

        /// <summary>
        /// Called after each cell is placed. An override that does not call this base version skips
        /// the active-state update.
        /// </summary>
        protected virtual void onSetLocation(AbstractPokerCell cell, RectTransform rt)
        {
            checkPokerActive(cell);
        }

        /// <summary>
        /// The same array is ignored, since the comparison is by reference, and duplicate codes are
        /// stored only once. The layout pass runs with active checking on, so every cell's
        /// interactable state is set once. Afterwards checking stays on only if activeAwayCheck is
        /// true.
        /// </summary>
        public override void setActivePokers(short[] pokers)
        {
            if (activePokers != pokers)
            {
                activeDic.Clear();
                activePokers = pokers;
                if (pokers != null)
                {
                    for (int i = 0, total = pokers.Length; i < total; i++)
                    {
                        if (!activeDic.ContainsKey(pokers[i]))
                        {
                            activeDic.Add(pokers[i], Poker.getClearPokerCode(pokers[i]));
                        }
                    }
                }
                checkActiveShowMode = true;
                updateShow();
                checkActiveShowMode = activeAwayCheck;
            }
        }

        /// <summary>
        /// With no active set, every code counts as active. Otherwise, in same mode, any code whose
        /// Poker.getClearPokerCode value equals that of an active code matches; when same mode is
        /// off, only exact codes match.
        /// </summary>
        public bool isActivePoker(short pokerCode)
        {
            if (activePokers != null)
            {
                if (!activeFilterSameMode)
                {
                    if (activeDic.ContainsKey(pokerCode))
                    {
                        return true;
                    }
                }
                else
                {
                    if (activeDic.ContainsValue(Poker.getClearPokerCode(pokerCode)))
                    {
                        return true;
                    }
                }
                return false;
            }
            return true;
        }
        private void checkPokerActive(AbstractPokerCell cell)
        {
            if (checkActiveShowMode)
            {
                //检查显示
                bool tmpB = true;
                if (activePokers != null)
                {
                    short code = cell.getPokerCode();
                    tmpB = isActivePoker(code);
                }
                cell.setInteractable(tmpB);
            }
        }

        /// <summary>
        /// Encloses all children, using each child's localPosition as the lower corner and adding
        /// its sizeDelta for the upper corner. With no children it returns an empty Rect at the
        /// origin.
        /// </summary>
        public override Rect getBound()
        {
            Rect rect = new Rect();
            if (transform != null)
            {
                int total = transform.childCount;
                if (total > 0)
                {
                    int index = 0;
                    Transform child = null;
                    RectTransform rt = null;
                    float tmpMinX = 99999;
                    float tmpMaxX = -99999;
                    float tmpMinY = 99999;
                    float tmpMaxY = -99999;
                    for (;index < total; index++)
                    {
                        child = transform.GetChild(index);
                        rt = child.GetComponent<RectTransform>();

                        float tmpMinX2 = child.localPosition.x;
                        float tmpMaxX2 = tmpMinX2 + rt.sizeDelta.x;
                        float tmpMinY2 = child.localPosition.y;
                        float tmpMaxY2 = tmpMinY2 + rt.sizeDelta.y;
                        if (tmpMinX2 < tmpMinX) tmpMinX = tmpMinX2;
                        if (tmpMaxX2 > tmpMaxX) tmpMaxX = tmpMaxX2;
                        if (tmpMinY2 < tmpMinY) tmpMinY = tmpMinY2;
                        if (tmpMaxY2 > tmpMaxY) tmpMaxY = tmpMaxY2;
                    }

                    rect.xMin = tmpMinX;
                    rect.xMax = tmpMaxX;
                    rect.yMin = tmpMinY;
                    rect.yMax = tmpMaxY;
                }
            }
            return rect;
        }

        public override bool backPool()
        {
            try
            {
                // When the base accepts the list for pooling, its pokers are cleared. If the list
                // is inited, this also returns every cell through updateShow.
                if (base.backPool())
                {
                    setPokers(null);
                    return true;
                }
            }
            catch (Exception e)
            {
                GLog.error(e);
            }
            return false;
        }
    }
}
