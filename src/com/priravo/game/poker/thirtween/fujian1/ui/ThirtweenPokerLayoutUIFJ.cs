/*
 * Mirrors the local player's three dun card sets from ThirtweenGameData into three PokerList views
 * and shows a type tag for each dun. Each dun change also enables or disables that dun's back
 * button and the all-back button, and btnCtrlMode picks between interactable and visibility. Start
 * subscribes to the game-data events and, when a current GamePokerData exists, to new-game resets;
 * OnDestroy removes the same handlers. The public do*Back methods are button targets that forward
 * to GameThirtweenFJ.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.thirtween.core;
using com.priravo.game.poker.thirtween.ui;
using com.priravo.utils;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.thirtween.fujian1.ui
{
    public class ThirtweenPokerLayoutUIFJ : MonoBehaviour
    {
        /// <summary>
        /// Chooses how setBtnActive shows a state: by toggling Button.interactable or by activating
        /// the button's GameObject.
        /// </summary>
        public enum CtrlMode
        {
            interactable,
            active
        }

        [SerializeField]
        private PokerList pokerFirst;
        [SerializeField]
        private PokerList pokerSecond;
        [SerializeField]
        private PokerList pokerThird;

        [SerializeField]
        private Button firstBackBtn;
        [SerializeField]
        private Button secondBackBtn;
        [SerializeField]
        private Button thirdBackBtn;
        [SerializeField]
        private Button allBackBtn;

        public CtrlMode btnCtrlMode;

        [SerializeField]
        private UIDisplayTagSwitch pokerTypeShow1;
        [SerializeField]
        private UIDisplayTagSwitch pokerTypeShow2;
        [SerializeField]
        private UIDisplayTagSwitch pokerTypeShow3;

        private GamePokerData current;

        void Start()
        {
            ThirtweenGameData.instance.onFirstPokersChange += onFirstPokersChange;
            ThirtweenGameData.instance.onSecondPokersChange += onSecondPokersChange;
            ThirtweenGameData.instance.onThirdPokersChange += onThirdPokersChange;

            ThirtweenGameData.instance.onMyPokerTypeChange += onMyTypeChange;

            current = GamePokerData.getCurrent();

            if (current != null)
            {
                current.onNewGame += onNewGame;
            }
        }

        /// <summary>
        /// Clears only the card views, and the back buttons keep their last state until the next
        /// dun change event.
        /// </summary>
        private void onNewGame()
        {
            pokerFirst.setPokers(null);
            pokerSecond.setPokers(null);
            pokerThird.setPokers(null);
        }


        void OnDestroy()
        {
            if (current != null)
            {
                current.onNewGame -= onNewGame;
            }

            ThirtweenGameData.instance.onFirstPokersChange -= onFirstPokersChange;
            ThirtweenGameData.instance.onSecondPokersChange -= onSecondPokersChange;
            ThirtweenGameData.instance.onThirdPokersChange -= onThirdPokersChange;
            ThirtweenGameData.instance.onMyPokerTypeChange -= onMyTypeChange;
        }


        /// <summary>
        /// A negative dun refreshes all three tags at once, each with the single type fetched for
        /// that dun value, while 0, 1 or 2 refreshes only its own tag. When no type is returned, t
        /// stays -100, which getPokerType passes through unchanged to the tag. Example: dun 1 with
        /// a type converts it via pokerTypeChange(type.type, 2) and shows it only on
        /// pokerTypeShow2.
        /// </summary>
        private void onMyTypeChange(int dun)
        {
            PokerType type = ThirtweenGameData.instance.getMyPokerType(dun);
            int t = -100;
            if (type != null)
            {
                t = ThirtweenPokerType.pokerTypeChange(type.type, dun + 1);
            }

            if (dun == 0 || dun < 0)
            {
                if (pokerTypeShow1 != null)
                {
                    pokerTypeShow1.showTag(getPokerType(t));
                }
            }
            if (dun == 1 || dun < 0)
            {
                if (pokerTypeShow2 != null)
                {
                    pokerTypeShow2.showTag(getPokerType(t));
                }
            }
            if (dun == 2 || dun < 0)
            {
                if (pokerTypeShow3 != null)
                {
                    pokerTypeShow3.showTag(getPokerType(t));
                }
            }

        }

        /// <summary>
        /// Folds several type codes onto one shared tag value so related variants show the same
        /// tag, and returns any code not listed as it is. Example: 1025 and 2064 both give 2048,
        /// while 4096 comes back as 4096.
        /// </summary>
        private int getPokerType(int type)
        {
            switch (type)
            {
                case 2:
                    return 4;
                case 8:
                    return 16;
                case 64:
                    return 128;

                case 514:
                case 516:
                case 256:
                    return 512;

                case 1024:
                case 1025:
                case 2064:
                case 2080:
                    return 2048;

                case 32770:
                case 32772:
                case 16384:
                    return 32768;

                case 8193:
                    return 8192;
            }
            return type;
        }


        /// <summary>
        /// Each dun handler shows the new cards and enables its back button only while the array is
        /// non-null. It then re-evaluates the all-back button.
        /// </summary>
        private void onFirstPokersChange(short[] pokers)
        {
            pokerFirst.setPokers(pokers);
            if (pokers != null)
            {
                setBtnActive(firstBackBtn, true);
            }
            else
            {
                setBtnActive(firstBackBtn, false);
            }
            posStateChangeHandler();
        }

        private void onSecondPokersChange(short[] pokers)
        {
            pokerSecond.setPokers(pokers);
            if (pokers != null)
            {
                setBtnActive(secondBackBtn, true);
            }
            else
            {
                setBtnActive(secondBackBtn, false);
            }
            posStateChangeHandler();
        }

        private void onThirdPokersChange(short[] pokers)
        {
            pokerThird.setPokers(pokers);
            if (pokers != null)
            {
                setBtnActive(thirdBackBtn, true);
            }
            else
            {
                setBtnActive(thirdBackBtn, false);
            }
            posStateChangeHandler();
        }

        private void posStateChangeHandler()
        {
            // All-back follows PosState, which is read fresh after every dun change, so it turns
            // off once PosState is zero or below.
            if (ThirtweenGameData.instance.PosState > 0)
            {
                setBtnActive(allBackBtn, true);
            }
            else
            {
                setBtnActive(allBackBtn, false);
            }
        }

        /// <summary>
        /// Null buttons are skipped, so any back button may be left unassigned.
        /// </summary>
        private void setBtnActive(Button btn, bool active)
        {
            if (btn != null)
            {
                if (btnCtrlMode == CtrlMode.interactable)
                {
                    btn.interactable = active;
                }
                else if (btnCtrlMode == CtrlMode.active)
                {
                    btn.gameObject.SetActive(active);
                }
            }
        }

        /// <summary>
        /// These button targets forward to GameThirtweenFJ, and this class redraws only when a
        /// change event reaches its handlers.
        /// </summary>
        public void doFirstBack()
        {
            GameThirtweenFJ.instance.firstBack();
        }

        public void doSecondBack()
        {
            GameThirtweenFJ.instance.secondBack();
        }

        public void doThirdBack()
        {
            GameThirtweenFJ.instance.thirdBack();
        }

        public void doAllBack()
        {
            GameThirtweenFJ.instance.allBack();
        }
    }
}
