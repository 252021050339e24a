/*
 * Card cell drawn by one image, with an optional Button on the same object. A preset size is
 * stored and applied once the RectTransform has been cached. Interactability and highlight are
 * mapped onto the Button: disabling the cell also turns off raycasts on its image, and highlight
 * halves the image alpha. The Button is looked up on demand and cached after it is found.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker
{
    /// <summary>
    /// 单图片扑克牌
    /// </summary>
    public class OneImagePokerCell : AbstractPokerCell
    {
        /// <summary>
        /// RT
        /// </summary>
        private RectTransform trans;

        /// <summary>
        /// 预置宽
        /// </summary>
        private float width;

        /// <summary>
        /// 预置高
        /// </summary>
        private float height;

        /// <summary>
        /// 可交互性
        /// </summary>
        private bool interactable = true;

        /// <summary>
        /// 按钮
        /// </summary>
        private Button button;

        /// <summary>
        /// 高亮模式
        /// </summary>
        private bool hightLightMode = false;

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void init()
        {
            // The base init runs first, then the RectTransform is cached so that setSize can apply
            // sizes from now on.
            base.init();

            this.trans = this.GetComponent<RectTransform>();

            //设定预置的尺寸
            if (this.width > 0)
            {
                // width is only above zero if setSize ran before init. Example: setSize(80,120)
                // before init only stores the values, and this line applies them as sizeDelta
                // (80,120).
                this.setSize(this.width, this.height);
            }
        }

        /// <summary>
        /// 设定尺寸
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public override void setSize(float width, float height)
        {
            // The values are stored even before init, so an early call is not lost.
            this.width = width;
            this.height = height;

            //如果已经初始化完毕，直接套入尺寸
            if (this.trans != null)
            {
                this.trans.sizeDelta = new Vector2(width, height);
            }
        }

        /// <summary>
        /// 获得可交互性
        /// </summary>
        /// <returns></returns>
        public override bool getInteractable()
        {
            return this.interactable;
        }

        /// <summary>
        /// 设定可交互性
        /// 设定之后所有输入失效
        /// </summary>
        /// <param name="interactable"></param>
        public override void setInteractable(bool interactable)
        {
            this.interactable = interactable;
            // The lookup repeats on each call for as long as no Button has been found.
            if (this.button == null)
            {
                this.button = this.gameObject.GetComponent<Button>();
            }

            if (this.button != null)
            {
                this.button.interactable = this.interactable;
                // Raycasts are turned off along with interactable, so the image stops catching
                // pointer input.
                this.button.image.raycastTarget = this.interactable;
            }
        }

        /// <summary>
        /// 设定高亮
        /// </summary>
        /// <param name="hightLightMode"></param>
        public override void setHightLight(bool hightLightMode)
        {
            // Acts only when the value changes; setting the same value again writes nothing.
            if (hightLightMode != this.hightLightMode)
            {
                this.hightLightMode = hightLightMode;

                if (this.button == null)
                {
                    this.button = this.gameObject.GetComponent<Button>();
                }

                if (this.button != null)
                {
                    Color color = this.button.image.color;

                    if (hightLightMode)
                    {
                        // Highlight sets alpha to 0.5 and keeps the other colour channels.
                        color.a = 0.5f;
                    }
                    else
                    {
                        color.a = 1;
                    }

                    this.button.image.color = color;
                }
            }
        }

        /// <summary>
        /// 获得高亮
        /// </summary>
        /// <returns></returns>
        public override bool getHightLight()
        {
            return this.hightLightMode;
        }
    }
}
