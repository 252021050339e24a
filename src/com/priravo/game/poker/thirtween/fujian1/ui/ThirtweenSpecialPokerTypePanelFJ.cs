/*
 * Shows one special hand type for confirmation and submits it. showPokerType reduces a bitmask of
 * types to its single highest-valued special bit, maps that bit to an icon and a tag, and
 * remembers it in currType. doEnter sends currType to GameThirtweenFJ when it is set, hides the
 * panel and brings up the compare view in special mode.
 */
using com.priravo.game.poker.thirtween.fujian1.core;
using com.priravo.game.poker.thirtween.ui;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.thirtween.fujian1.ui
{
    public class ThirtweenSpecialPokerTypePanelFJ : MonoBehaviour
    {
        [SerializeField]
        private Image pokerTypeImg;
        [SerializeField]
        private Sprite[] pokerTypeIcons;
        [SerializeField]
        private UIDisplayTagSwitch pokerTypeShowSwitch;

        [SerializeField]
        private ComparePokerUI comparePoker;
        /// <summary>
        /// Holds the single-bit type last chosen by showPokerType, or 0 when none matched, and
        /// doEnter submits only non-zero values.
        /// </summary>
        private int currType;

        public void showPokerType(int types)
        {
            int index = 17;
            int type = 0;
            int showtype = 0;
            int showtypeValue = 0;
            // Scans bits 17 and up, keeping the bit with the largest getTypePKValue. Because the
            // test is <=, a later bit wins ties, and a bit whose value is below zero never wins
            // because showtypeValue starts at 0. Example: bits 18 and 20 both valued 5 leave
            // showtype at bit 20.
            for (; index <= 31; index++)
            {
                type = 1 << index;
                if ((types & type) > 0)
                {
                    int value = ThirtweenPokerTypeCheckerFJ.getTypePKValue(type);
                    if (showtypeValue <= value)
                    {
                        showtype = type;
                        showtypeValue = value;
                    }
                }
            }
            // types now holds a single bit or 0, so the chain just maps that bit to an icon index
            // and to currType. Bits 29 down to 17 each get their own icon, and bit 30 reuses icon
            // 0.
            types = showtype;
            if ((types & 536870912) > 0)
            {
                setPokerTypeIconIndex(13);
                currType = 536870912;
            }
            else if ((types & 268435456) > 0)
            {
                setPokerTypeIconIndex(12);
                currType = 268435456;
            }
            else if ((types & 134217728) > 0)
            {
                setPokerTypeIconIndex(11);
                currType = 134217728;
            }
            else if ((types & 67108864) > 0)
            {
                setPokerTypeIconIndex(10);
                currType = 67108864;
            }
            else if ((types & 33554432) > 0)
            {
                setPokerTypeIconIndex(9);
                currType = 33554432;
            }
            else if ((types & 16777216) > 0)
            {
                setPokerTypeIconIndex(8);
                currType = 16777216;
            }
            else if ((types & 8388608) > 0)
            {
                setPokerTypeIconIndex(7);
                currType = 8388608;
            }
            else if ((types & 4194304) > 0)
            {
                setPokerTypeIconIndex(6);
                currType = 4194304;
            }
            else if ((types & 2097152) > 0)
            {
                setPokerTypeIconIndex(4);
                currType = 2097152;
            }
            else if ((types & 1048576) > 0)
            {
                setPokerTypeIconIndex(3);
                currType = 1048576;
            }
            else if ((types & 524288) > 0)
            {
                setPokerTypeIconIndex(2);
                currType = 524288;
            }
            else if ((types & 262144) > 0)
            {
                setPokerTypeIconIndex(1);
                currType = 262144;
            }
            else if ((types & 131072) > 0)
            {
                setPokerTypeIconIndex(0);
                currType = 131072;
            }
            else if ((types & 1073741824) > 0)
            {
                setPokerTypeIconIndex(0);
                currType = 1073741824;
            }
            else
            {
                // When no special bit is found, the tag is shown with 0 and the icon is cleared.
                currType = 0;
                if (pokerTypeImg != null)
                {
                    pokerTypeImg.sprite = null;
                }
            }

            if (pokerTypeShowSwitch != null)
            {
                pokerTypeShowSwitch.showTag(currType);
            }
        }

        /// <summary>
        /// An index beyond the assigned icons, or a missing image or array, leaves the current
        /// sprite unchanged.
        /// </summary>
        private void setPokerTypeIconIndex(int index)
        {
            if (pokerTypeImg != null && pokerTypeIcons != null && pokerTypeIcons.Length > index)
            {
                pokerTypeImg.sprite = pokerTypeIcons[index];
            }
        }
        
        /// <summary>
        /// Hides this panel even when nothing was submitted, then readies the compare view with its
        /// special effect on.
        /// </summary>
        public void doEnter()
        {
            if (currType != 0)
            {
                GameThirtweenFJ.instance.submitSpecialPoker(currType);
            }
            gameObject.SetActive(false);
            if(comparePoker != null)
            {
                comparePoker.gameObject.SetActive(true);
                comparePoker.toReady();
                comparePoker.showSpecialEffect(true);
            }
        }

        void OnDestroy()
        {
            currType = 0;
            if (pokerTypeImg != null)
            {
                pokerTypeImg.sprite = null;
            }
        }
    }
}
