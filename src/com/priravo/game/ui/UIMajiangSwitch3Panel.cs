/*
 * Runs the swap-three-tiles panel. Choosing a style marks that style's tiles active in the poker
 * list under the que-men power, and a send goes out only when exactly switchPokerTotal tiles are
 * selected. The panel's visibility follows this seat's bit in MajiangSwitchPokerDataCenter's
 * stats, and hiding it clears the active marks. A style button is enabled only when its style is
 * not the chosen one and the hand holds at least switchPokerTotal tiles of it.
 */
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game.ui;
using UnityEngine;
using com.priravo.net;
using UnityEngine.UI;
namespace com.priravo.game.ui
{
	public class UIMajiangSwitch3Panel:MonoBehaviour
	{
        [SerializeField]
	    protected AbstractPokerList pokerList;
        [SerializeField]
        private GameObject showSelectPanel;
		[SerializeField]
		private Button[] quemenButtons;
        [SerializeField]
        protected int switchPokerTotal = Majiang.SWITCH_NUM;
        [SerializeField]
        protected short[] switchAbleStyles =new short[]{0,1,2};

        /// <summary>
        /// -1 means no style has been chosen, so no tile is marked active.
        /// </summary>
        protected short queMen = -1;

		private void Start()
        {
            init();
        }

		private void OnDestroy()
        {
            clear();
        }

        protected virtual void init()
        {
            if (showSelectPanel==null)
            {
                showSelectPanel = this.gameObject;
            }
            checkShow();
            setEvent(true);
        }
        protected virtual void clear()
        {
     
            setEvent(false);
        }
        public virtual void selectQueMen(int majiangStyle)
        {
              queMen = (short)majiangStyle;
              updatePokerList();
              updateButtonsStat();
        }

        public void switchPokers()
        {
            sendSwitchPokers();
        }
        /// <summary>
        /// Returns false without sending when there is no list or the selection count differs; for
        /// example, two selected when three are needed sends nothing.
        /// </summary>
        public virtual bool sendSwitchPokers()
        {
            if (pokerList!=null)
            {
                short[] switchpokers = pokerList.getSelectionPokers();
                if (switchpokers!=null && switchpokers.Length==switchPokerTotal)
                {
                    sendSwitchPokers(switchpokers);
                    return true;
                }
            }
            return false;
        }
        public void sendSwitchPokers(short[] sPokers)
        {
        	GameSocket.instance.send(new MsgShortArray(MajiangSwitchPokerDataCenter.DATA_TAG,sPokers));
    	}
    	
    	private void setEvent(bool b)
    	{
    		if (b)
    		{
    			MajiangSwitchPokerDataCenter.instance.onStatChange += checkShow;
    		}
    		else
    		{
    			MajiangSwitchPokerDataCenter.instance.onStatChange -= checkShow;
    		}
    	}

    	private void checkShow()
    	{
    		int mySeatIndex = GameTable.instance.getMySeatIndex();
        	int stats = MajiangSwitchPokerDataCenter.instance.getStats();
    	    onStatChange(stats, mySeatIndex);
    	}

        protected virtual void onStatChange(int stats, int mySeatIndex)
        {
            int seatStat = 1 << mySeatIndex;
            // Seat 1 gives mask 2; visible only when that bit is set.
            bool show = (stats & seatStat) == seatStat;
            if (pokerList!=null && !show)
            {
                pokerList.setActivePokers(null, MajiangPokerSelectCenter.POWER_QUEMEN);
            }
            if (showSelectPanel != null)
            {
                showSelectPanel.SetActive(show);
            }
            updateButtonsStat();
        }

        protected void updateButtonsStat()
        {
            if (quemenButtons!=null)
            {
                // The button index doubles as the style value: button 0 checks style 0, and so on.
                for (short i = 0,j=(short)quemenButtons.Length; i < j; i++)
                {
                    quemenButtons[i].interactable = queMen != i && getQueMenAble(i);
                }
            }
        }
        protected virtual bool getQueMenAble(short style)
        {
            if (pokerList!=null)
            {
                // A style qualifies only if the hand has enough tiles of it to fill a swap; with
                // switchPokerTotal 3 and two tiles of the style, the button stays disabled.
                short[] ps = pokerList.getPokers();
                int total = PokerUtils.countPokersByStyle(ps, style);
                return total >= switchPokerTotal;
            }
            // Without a list every style is allowed.
            return true;
        }
        private void updatePokerList()
        {
			if(pokerList!=null)
			{
				// Only tiles of the chosen style become active; with no style chosen, or no tiles
				// of it, the active marks are cleared.
				if(queMen > -1)
				{
					short[] ps = pokerList.getPokers();
					short[] p2 = PokerUtils.getFilterPokersByStyle(ps, queMen);
					if(p2 != null && p2.Length > 0)
					{
						setActivePokers(p2);
					}
					else
                    {
                        setActivePokers(null);
					}
				}
                else
                {
                    setActivePokers(null);
				}
			}
		}

        /// <summary>
        /// Subclass hook; here the tiles are set active under the que-men power.
        /// </summary>
        protected virtual void setActivePokers(short[] sameStylePokers)
        {
            pokerList.setActivePokers(sameStylePokers, MajiangPokerSelectCenter.POWER_QUEMEN);
        }

       
	}
}
