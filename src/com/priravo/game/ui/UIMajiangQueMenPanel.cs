/*
 * Shows the que-men selection panel only while this player's seat bit is set in
 * MajiangQueMenDataCenter's stats. The chosen style is sent as a single-int message under the data
 * center's tag. Visibility is checked at start and on every stat change.
 */
using com.priravo.game.poker;
using com.priravo.game.ui;
using UnityEngine;
using com.priravo.net;
using UnityEngine.UI;

namespace com.priravo.game.ui
{
	public class UIMajiangQueMenPanel:MonoBehaviour
	{
        [SerializeField]
        private GameObject showSelectPanel;
        /// <summary>
        /// -1 means no style has been chosen yet.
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
                // Defaults to showing and hiding this object itself.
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
              sendQueMen(queMen);
         }
        public void sendQueMen(int majiangStyle)
        {
        	GameSocket.instance.send(new MsgOneInt(MajiangQueMenDataCenter.DATA_TAG, majiangStyle));
    	}
    	
    	private void setEvent(bool b)
    	{
    		if (b)
    		{
    			MajiangQueMenDataCenter.instance.onStatChange += checkShow;
    		}
    		else
    		{
    			MajiangQueMenDataCenter.instance.onStatChange -= checkShow;
    		}
    	}

    	private void checkShow()
    	{
    		int mySeatIndex = GameTable.instance.getMySeatIndex();
        	int stats = MajiangQueMenDataCenter.instance.getStats();
        	// Seat 2 gives mask 4; the panel is shown only when that bit is set in stats.
        	int seatStat = 1<<mySeatIndex;
        	if (showSelectPanel!=null)
        	{
        		showSelectPanel.SetActive((stats&seatStat) == seatStat);
        	}
    	}
	}
}
