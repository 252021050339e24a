/*
 * Drives the card-arranging controls for the local player. The recommended-type bitmask from
 * ThirtweenGameData enables the pattern buttons, and any bit from 17 up either arms specialBtn or
 * pops specialPanel after a delay. The input-position bitmask enables the three put-in buttons and
 * the enter button. Start applies the current values before subscribing so the controls match
 * state at once, and a game setting decides whether wutiaoBtn is shown. Button targets forward to
 * GameThirtweenFJ, and a successful submit opens the compare view.
 */
using com.priravo.game.poker.thirtween.core;
using com.priravo.game.poker.thirtween.ui;
using com.priravo.utils;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.thirtween.fujian1.ui
{
    public class ThitweenPokerTypeRecommandUIFJ : MonoBehaviour
    {
        public enum CtrlMode
        {
            interactable,
            active
        }

        [SerializeField]
        private Button dui1Btn;
        [SerializeField]
        private Button dui2Btn;
        [SerializeField]
        private Button tiao3Btn;
        [SerializeField]
        private Button shunBtn;
        [SerializeField]
        private Button tongHuaBtn;
        [SerializeField]
        private Button huLuBtn;
        [SerializeField]
        private Button tieZhiBtn;
        [SerializeField]
        private Button tongHuaShunBtn;
        [SerializeField]
        private Button wutiaoBtn;
        [SerializeField]
        private Button paixuBtn;
        [SerializeField]
        private Button specialBtn;
        [SerializeField]
        private Button firstBtn;
        [SerializeField]
        private Button secondBtn;
        [SerializeField]
        private Button thirdBtn;
        [SerializeField]
        private Button enterBtn;

        [SerializeField]
        private ComparePokerUI comparePoker;

        [SerializeField]
        private bool checkPutInPos = true;

        /// <summary>
        /// Keeps the recommended mask while it holds a special bit and specialBtn exists, and is 0
        /// otherwise, in which case doSubmitSpecial does nothing.
        /// </summary>
        private int specialPokerType;

        public CtrlMode inputBtnCtrlMode;//不显示投放墩按钮，置灰或者显示切换。

        [SerializeField]
        private ThirtweenSpecialPokerTypePanelFJ specialPanel;

        void Start()
        {
            onRecommandPokerTypeChange(ThirtweenGameData.instance.RecommandPokerType);
            onInputPosChange(ThirtweenGameData.instance.InputPos);

            ThirtweenGameData.instance.onInputPosChange += onInputPosChange;
            ThirtweenGameData.instance.onRecommandPokerTypeChange += onRecommandPokerTypeChange;
            // Applies the setting once with id 1, since the handler reacts only to that id.
            onGameModeDataChange(1);
            GameDataCenter.gameSetting.onDataChange += onGameModeDataChange;
        }

        void OnDestroy()
        {
            ThirtweenGameData.instance.onInputPosChange -= onInputPosChange;
            ThirtweenGameData.instance.onRecommandPokerTypeChange -= onRecommandPokerTypeChange;
        }

        /// <summary>
        /// wutiaoBtn is shown only while bit 2 of setting 1 is set, and other ids are ignored.
        /// </summary>
        void onGameModeDataChange(int id)
        {
            if (id == 1 && wutiaoBtn != null)
            {
                int data = GameDataCenter.gameSetting.getData(1);
                if ((data & 2) > 0)
                {
                    wutiaoBtn.gameObject.SetActive(true);
                }
                else
                {
                    wutiaoBtn.gameObject.SetActive(false);
                }
            }
        }


        /// <summary>
        /// Invoked by name from onRecommandPokerTypeChange after the delay, by which time the panel
        /// has already been filled.
        /// </summary>
        void popSpecialPanel()
        {
            specialPanel.gameObject.SetActive(true);
        }

        /// <summary>
        /// specialPokerType is cleared first so that a previous special type cannot be submitted
        /// after a non-special recommendation.
        /// </summary>
        private void onRecommandPokerTypeChange(int type)
        {
            specialPokerType = 0;
            // The long mask covers bits 17 to 31, so any special bit takes this branch. Without
            // specialBtn, the panel is filled now and opened 2.3 seconds later via Invoke.
            // Example: type 131072 | 8 takes the special path and also enables dui1Btn below.
            if ((type & 0xFFFE0000L) > 0L)
            {
                if (specialBtn != null)
                {
                    specialPokerType = type;
                    specialBtn.interactable = true;
                }
                else
                {
                    if (specialPanel != null)
                    {
                        Invoke("popSpecialPanel", 2.3f);
                        specialPanel.showPokerType(type);
                    }
                }
            }
            else
            {
                if (specialPanel != null)
                {
                    // A non-special recommendation cancels a pending pop and hides the panel if it
                    // is already open.
                    CancelInvoke("popSpecialPanel");
                    if (specialPanel.gameObject.activeSelf)
                        specialPanel.gameObject.SetActive(false);
                }
                
                if (specialBtn != null)
                {
                    specialBtn.interactable = false;
                }
            }

            // Each pattern button follows one or two bits of the mask. These buttons are used
            // without a null check, so each must be assigned, while wutiaoBtn may be absent.
            if ((type & 8) > 0 || (type & 16) > 0)
            {
                dui1Btn.interactable = true;
            }
            else
            {
                dui1Btn.interactable = false;
            }

            if ((type & 32) > 0)
            {
                dui2Btn.interactable = true;
            }
            else
            {
                dui2Btn.interactable = false;
            }

            if ((type & 64) > 0 || (type & 128) > 0)
            {
                tiao3Btn.interactable = true;
            }
            else
            {
                tiao3Btn.interactable = false;
            }

            if ((type & 256) > 0 || (type & 512) > 0)
            {
                shunBtn.interactable = true;
            }
            else
            {
                shunBtn.interactable = false;
            }

            if ((type & 1024) > 0 || (type & 2048) > 0)
            {
                tongHuaBtn.interactable = true;
            }
            else
            {
                tongHuaBtn.interactable = false;
            }

            if ((type & 4096) > 0)
            {
                huLuBtn.interactable = true;
            }
            else
            {
                huLuBtn.interactable = false;
            }

            if ((type & 8192) > 0)
            {
                tieZhiBtn.interactable = true;
            }
            else
            {
                tieZhiBtn.interactable = false;
            }

            if ((type & 16384) > 0 || (type & 32768) > 0)
            {
                tongHuaShunBtn.interactable = true;
            }
            else
            {
                tongHuaShunBtn.interactable = false;
            }

            if (wutiaoBtn != null)
            {
                if ((type & 65536) > 0)
                {
                    wutiaoBtn.interactable = true;
                }
                else
                {
                    wutiaoBtn.interactable = false;
                }
            }
        }

        /// <summary>
        /// Bits 1, 2, 4 and 8 map to first, second, third and enter. For example, pos 5 enables
        /// first and third only and turns the others off through setBtnActive.
        /// </summary>
        private void onInputPosChange(int pos)
        {
            if ((pos & 1) > 0)
            {
                setBtnActive(firstBtn, true);
            }
            else
            {
                setBtnActive(firstBtn, false);
            }

            if ((pos & 2) > 0)
            {
                setBtnActive(secondBtn, true);
            }
            else
            {
                setBtnActive(secondBtn, false);
            }

            if ((pos & 4) > 0)
            {
                setBtnActive(thirdBtn, true);
            }
            else
            {
                setBtnActive(thirdBtn, false);
            }

            if ((pos & 8) > 0)
            {
                setBtnActive(enterBtn, true);
            }
            else
            {
                setBtnActive(enterBtn, false);
            }
        }

        public void doSelectPaixu()
        {
            GameThirtweenFJ.instance.myPokerSorting();
        }

        public void doPutInFirst()
        {
            GameThirtweenFJ.instance.putInFirst();
        }

        public void doPutInSecond()
        {
            GameThirtweenFJ.instance.putInSecond();
        }

        public void doPutInThird()
        {
            GameThirtweenFJ.instance.putInThird();
        }

        /// <summary>
        /// The compare view opens only when submitMyPokers reports success.
        /// </summary>
        public void doEnter()
        {
            bool f = GameThirtweenFJ.instance.submitMyPokers();
            if (f && comparePoker != null)
            {
                comparePoker.gameObject.SetActive(true);
                comparePoker.toReady();
            }
        }

        /// <summary>
        /// Null buttons are skipped, and inputBtnCtrlMode chooses between greying out and hiding.
        /// </summary>
        private void setBtnActive(Button btn, bool active)
        {
            if (btn != null)
            {
                if (inputBtnCtrlMode == CtrlMode.interactable)
                {
                    btn.interactable = active;
                }
                else if (inputBtnCtrlMode == CtrlMode.active)
                {
                    btn.gameObject.SetActive(active);
                }
            }
        }

        /// <summary>
        /// With a panel, this only shows and refills it, and submission waits for the panel's own
        /// doEnter. Without one, the special type is submitted at once.
        /// </summary>
        public void doSubmitSpecial()
        {
            if (specialPokerType != 0)
            {
                if (specialPanel != null)
                {
                    specialPanel.gameObject.SetActive(true);
                    specialPanel.showPokerType(specialPokerType);
                }
                else
                {
                    GameThirtweenFJ.instance.submitSpecialPoker(specialPokerType);
                }
            }
        }
    }
}
