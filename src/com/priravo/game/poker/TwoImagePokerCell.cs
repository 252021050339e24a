/*
 * Card cell made of a background image and a second image that scales with it. setSize resizes the
 * background and derives a uniform scale from the background width captured in init. It applies
 * that scale, multiplied by the mirror vector, to the second image's scale, and applies it to that
 * image's starting local position so the image keeps its proportional place. A size requested
 * before init is remembered through needUpdateSize and applied when init runs. setInteractable
 * toggles the sibling Button, and setHightLight halves the background's alpha.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker
{
    public class TwoImagePokerCell : AbstractPokerCell
    {
        [SerializeField]
        protected Image bgImage;
        [SerializeField]
        protected Image ziImage;

        [SerializeField]
        Vector3 mirror = Vector3.one;

        [SerializeField]
        bool bgRotateMode=false;

        public bool testMode = false;

        RectTransform bgTrans;
        RectTransform ziTrans;

        Vector3 ziInitLoc;

        /// <summary>
        /// Last requested size; it stays 0 until setSize is called, and init tests it to decide
        /// whether a deferred resize is pending.
        /// </summary>
        float width;
        float height;
        float initW;
        float initH;

        /// <summary>
        /// Set when setSize ran before init had the RectTransforms. It makes the next call, from
        /// init, apply the size even though width and height are unchanged.
        /// </summary>
        bool needUpdateSize = false;

        Button button;

        /// <summary>
        /// 高亮模式
        /// </summary>
        bool hightLightMode = false;

        bool interactable = true;
        protected override void init()
        {
            base.init();

            bgTrans = bgImage.rectTransform;
            ziTrans = ziImage.rectTransform;
            // Captured once as the unscaled baseline; every later scale multiplies these values,
            // so they must be read before any size is applied.
            ziInitLoc = ziTrans.localPosition;
            initW = bgTrans.sizeDelta.x;
            initH = bgTrans.sizeDelta.y;


            // Replays a size stored before init. Only width is tested, so a pending request with
            // width 0 is not replayed.
            if (width>0)
            {
                setSize(width, height);
            }
        }

        public void testCall() {
            setSize(width, height);
        }

        public override void setSize(float width, float height)
        {
            if (testMode)
            {
                GLog.log("...");
            }
            if (needUpdateSize ||this.width != width || this.height != height)
            {
                this.width = width;
                this.height = height;
                if (bgTrans != null)
                {
                    needUpdateSize = false;
                    // Example: initW 100 and a requested width 150 give scale 1.5, so a starting
                    // local position of 10,20 becomes 15,30. In normal mode the scale depends only
                    // on width.
                    float scale = 1;
                    if (bgRotateMode)
                    {
                        bgTrans.sizeDelta = new Vector2(height, width);
                        scale = height / initW;
                    }
                    else
                    {
                        bgTrans.sizeDelta = new Vector2(width, height);
                        scale = width / initW;
                    }

                    ziTrans.localScale = new Vector3(scale*mirror.x, scale*mirror.y, scale*mirror.z);
                    ziTrans.localPosition = ziInitLoc * scale;

                }
                else
                {
                    // Width and height are already stored above; this flag makes init apply them
                    // once the RectTransforms exist.
                    needUpdateSize = true;
                }
            }
        }

        public override bool getInteractable()
        {
            return interactable;
        }

        public override void setInteractable(bool interactable)
        {
            this.interactable = interactable;
            // The Button is looked up on first need and cached once found; without one, only the
            // stored flag changes.
            if (button == null)
            {
                button = gameObject.GetComponent<Button>();
            }
            if (button!=null)
            {
                button.interactable = this.interactable;
                // The button image's raycastTarget follows the flag too, so a non-interactable
                // cell stops receiving pointer hits.
                button.image.raycastTarget = this.interactable;
            }
        }

        public override void setHightLight(bool hightLightMode)
        {
            if (hightLightMode!=this.hightLightMode)
            {
                this.hightLightMode = hightLightMode;
                if (bgImage != null)
                {
                    Color c = bgImage.color;
                    // Highlight sets the background alpha to 0.5 and clearing it sets 1,
                    // overwriting whatever alpha the image had before.
                    c.a= hightLightMode ?0.5f:1;
                    bgImage.color = c;
                }
            }
        }

        public override bool getHightLight()
        {
            return hightLightMode;
        }
    }
}
