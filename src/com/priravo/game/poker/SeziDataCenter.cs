/*
 * Singleton store, on top of DataCenter<int>, for a UI state, a send tag and a throw total;
 * setUIStat and setThrowTotal fire onUIStatChange and onThrow after storing the value.
 */
using com.priravo.utils;

namespace com.priravo.game.poker
{
	public class SeziDataCenter:DataCenter<int>
	{
		public static SeziDataCenter instance = new SeziDataCenter();
		
		private int uiStat;
		private int sendTag;
		private int throwTotal;
		public OnEvent onUIStatChange;
		public OnEvent onThrow;
		
		public int getUIStat()
		{
			return uiStat;
		}
		public int getSendTag()
		{
			return sendTag;
        }
		public int getThrowTotal()
		{
			return throwTotal;
		}

		public void setUIStat(int ui){
			uiStat = ui;
            // UI state 0 also empties the inherited store through clear() before the listeners
            // run.
            if (ui == 0)
            {
                clear();
            }
			if(onUIStatChange!=null) onUIStatChange();
		}
		public void setSendTag(int tag){
			sendTag = tag;
		}
		public void setThrowTotal(int t){
			throwTotal = t;
			if(onThrow!=null) onThrow();
		}
		public void reset(){
			uiStat = sendTag = throwTotal = 0;
            clear();
		}
	}
}
