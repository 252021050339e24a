/*
 * Lays out child rows in a line, horizontally by default or vertically when verticalMode is set,
 * with space between neighbours. The pivot of its RectTransform sets the alignment: a 0.5 pivot
 * centers the run, and a pivot of 0 or 1 grows the run from that edge. updateShow runs the layout
 * and is called on the first init and on every rect resize. If a child row is not initialized yet,
 * the layout stops and is retried when that row raises onInit.
 */
using UnityEngine;

namespace com.priravo.game.poker
{
    /// <summary>
    /// 自动布局牌形列表
    /// </summary>
    public class AutoLayoutPokerTypeList : PokerTypeList
    {
        /// <summary>
        /// 竖直模式
        /// </summary>
        [SerializeField]
        private bool verticalMode = false;

        /// <summary>
        /// 间隔
        /// </summary>
        [SerializeField]
        private float space;

        /// <summary>
        /// X轴中心放置模式
        /// </summary>
        protected int xCenterMode = 0;

        /// <summary>
        /// Y轴中心放置模式
        /// </summary>
        protected int yCenterMode = 0;

        /// <summary>
        /// 是否已经初始化
        /// </summary>
        private bool inited = false;

        /// <summary>
        /// RT
        /// </summary>
        private RectTransform thisRT;

        protected override void init()
        {
            base.init();

            // Fetched before the inited check, so every init call refreshes the cached
            // RectTransform.
            this.thisRT = this.GetComponent<RectTransform>(); ;

            if (this.inited)
            {
                return;
            }

            this.inited = true;

            // The first layout pass happens only on the first init call.
            onChangeDisplay();
        }

        /// <summary>
        /// Unity calls this when the rect's size changes. thisRT is null until init, so calls
        /// before init return without doing anything.
        /// </summary>
        private void OnRectTransformDimensionsChange()
        {
            this.onChangeDisplay();
        }

        /// <summary>
        /// 自动设置显示
        /// </summary>
        protected virtual void onChangeDisplay()
        {
            if (this.thisRT == null)
            {
                return;
            }

            // These are exact comparisons: pivot 0.5 sets mode 0 (centered), 1 sets -1 (steps go
            // negative), and 0 sets 1 (steps go positive). Any other pivot, such as 0.3, leaves
            // the previous mode in place.
            if (this.thisRT.pivot.x == 0.5)
            {
                this.xCenterMode = 0;
            }
            else if (this.thisRT.pivot.x == 1)
            {
                this.xCenterMode = -1;
            }
            else if (this.thisRT.pivot.x == 0)
            {
                this.xCenterMode = 1;
            }

            if (this.thisRT.pivot.y == 0.5)
            {
                this.yCenterMode = 0;
            }
            else if (this.thisRT.pivot.y == 1)
            {
                this.yCenterMode = -1;
            }
            else if (this.thisRT.pivot.y == 0)
            {
                this.yCenterMode = 1;
            }

            this.updateShow();
        }

        /// <summary>
        /// 更新显示
        /// </summary>
        public override void updateShow()
        {
            // Unity's overloaded equality makes this true for a destroyed component, so calls that
            // arrive after destruction do nothing.
            if (this == null)
            {
                return;
            }

            base.updateShow();

            this.layoutHandler();
        }

        /// <summary>
        /// 匹配子控件
        /// </summary>
        /// <param name="g"></param>
        protected override void matchChild(GameObject g)
        {
            base.matchChild(g);

            // Stretches each child across the cross axis: the child takes this list's width in
            // vertical mode and this list's height in horizontal mode.
            if (g != null && this.thisRT != null)
            {
                RectTransform rt = g.transform as RectTransform;

                if (rt != null)
                {
                    Vector2 v2 = rt.sizeDelta;

                    if (this.verticalMode)
                    {
                        v2.x = this.thisRT.sizeDelta.x;
                    }
                    else
                    {
                        v2.y = this.thisRT.sizeDelta.y;
                    }

                    rt.sizeDelta = v2;
                }
            }
        }

        /// <summary>
        /// 布局函数
        /// </summary>
        private void layoutHandler()
        {
            // Runs in two passes: the first sums the child sizes, the second places each child.
            int count = this.transform.childCount;
            int index = 0;
            Transform t = null;
            AbstractPokerList ap;

            float xOffset = 0;
            float yOffset = 0;
            int xFinalCenterMode = this.xCenterMode;
            int yFinalCenterMode = this.yCenterMode;
            float sizeOffset = 0;
            float heightOffset = 0;

            for (; index < count; ++index)
            {
                t = this.transform.GetChild(index);
                ap = t.GetComponent<AbstractPokerList>();

                if (ap != null)
                {
                    // Layout stops here and restarts from onReadyHandler once this child
                    // initializes. No child is moved until every row is ready.
                    if (!ap.isInited())
                    {
                        ap.onInit += onReadyHandler;
                        return;
                    }
                    else if (this.verticalMode)
                    {
                        heightOffset += ap.getHeight();
                    }
                    else
                    {
                        sizeOffset += ap.getWidth();
                    }
                }
            }

            // Only the centered modes need the total size; the edge-aligned modes start at offset
            // 0.
            if (this.verticalMode)
            {
                if (this.yCenterMode == 0)
                {
                    heightOffset += (count - 1) * this.space;
                    // Vertical centering starts at the top (half the total height) and steps
                    // downward with mode -1.
                    yOffset = heightOffset / 2;
                    yFinalCenterMode = -1;
                }
            }
            else if (this.xCenterMode == 0)
            {
                // The gap count uses every child, including children without an AbstractPokerList.
                // Example: three rows 100 wide with space 10 give 320, so x starts at -160 and
                // steps +110, giving -160, -50 and 60.
                sizeOffset += (count - 1) * this.space;
                xOffset = -sizeOffset / 2;
                xFinalCenterMode = 1;
            }

            index = 0;

            for (int jIndex = 0; jIndex < count; ++jIndex)
            {
                // With a bottom pivot in vertical mode, children are walked in reverse, so the
                // last child sits at y=0 and earlier children stack above it.
                if (this.verticalMode && this.yCenterMode == 1)
                {
                    index = count - jIndex - 1;
                }
                else
                {
                    index = jIndex;
                }

                t = this.transform.GetChild(index);
                ap = t.GetComponent<AbstractPokerList>();

                if (ap != null)
                {
                    // Each row is placed at the running offset, and then the offset advances by
                    // the row's size plus space in the chosen direction.
                    t.localPosition = new Vector3(xOffset, yOffset);

                    if (this.verticalMode)
                    {
                        yOffset += (ap.getHeight() + this.space) * yFinalCenterMode;
                    }
                    else
                    {
                        xOffset += (ap.getWidth() + this.space) * xFinalCenterMode;
                    }
                }
            }
        }

        /// <summary>
        /// 等待列表准备完成
        /// 然后执行布局
        /// </summary>
        /// <param name="list"></param>
        private void onReadyHandler(AbstractPokerList list)
        {
            // The handler unsubscribes before relaying out, so each subscription fires once, and
            // the layout restarts from the first child.
            list.onInit -= onReadyHandler;
            this.layoutHandler();
        }
    }
}
