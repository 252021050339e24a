/*
 * Lets chosen status objects show their state by alpha instead of being switched on and off. For
 * each index flagged in alphaAbles, setGameObjectAble sets the alpha of its Images to showAlpha
 * when the status bit matches, or hideAlhpa when it does not. Other indices keep the base
 * behaviour.
 */
using com.priravo.utils;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.ui
{
    /// <summary>
    /// 可以通过配制数据转换成透明度变化的状态
    /// </summary>
    public class UIPokerSeatPlayerStatTipAlphaAble : UIPokerSeatPlayerStatTip
    {
        [SerializeField]
        private bool[] alphaAbles;
        [SerializeField]
        private Image[][] alphaImages;
        [SerializeField]
        private bool cacheImagesMode;
        [SerializeField]
        private float showAlpha = 1;
        [SerializeField]
        private float hideAlhpa = 0.5f;

        protected override void init()
        {
            base.init();
            // In cache mode, the Images on each flagged object, children included, are collected
            // once after base.init; statObjects needs at least as many entries as alphaAbles.
            if (cacheImagesMode && this.alphaAbles != null)
            {
                int i;
                alphaImages = new Image[alphaAbles.Length][];
                for (i = 0; i < alphaAbles.Length; i++)
                {
                    if (alphaAbles[i] && statObjects[i] != null)
                    {
                        alphaImages[i] = statObjects[i].GetComponentsInChildren<Image>();
                    }
                }
            }
        }

        protected override void setGameObjectAble(GameObject gObj, bool able, int index)
        {
            // The alpha path uses able as given, without the showModes or showMode mapping the
            // base class applies.
            if (alphaAbles != null && alphaAbles.Length > index && alphaAbles[index])
            {
                if (this.cacheImagesMode)
                {
                    if (alphaImages != null && alphaImages.Length > index)
                    {
                        setAlpha(alphaImages[index], able);
                    }
                }
                else
                {
                    // Without the cache, only Images on the object itself change, not those on its
                    // children.
                    setAlpha(gObj.GetComponents<Image>(), able);
                }
            }
            else
            {
                base.setGameObjectAble(gObj, able, index);
            }
        }

        private void setAlpha(Image[] images, bool able)
        {
            if (images != null)
            {
                for (int i = 0, l = images.Length; i < l; i++)
                {
                    Color cc = images[i].color;
                    // Keeps the colour's RGB and replaces only alpha, for example 0.5 with the
                    // default hideAlhpa.
                    cc.a = able ? this.showAlpha : this.hideAlhpa;
                    images[i].color = cc;
                }
            }
        }
    }
}
