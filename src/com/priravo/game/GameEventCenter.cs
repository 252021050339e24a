/*
 * Singleton hub for UI events: the setters store the login menu state or pass game UI, pop-tag and
 * one-int messages to whichever delegate is subscribed, and do nothing when none is.
 */
using UnityEngine;
using com.priravo.game.message;
using com.priravo.net;



namespace com.priravo.game{
	public class GameEventCenter  {
	
		public static readonly GameEventCenter instance = new GameEventCenter();

		public OnEvent onLoginMenuStatChange;
		
		private GLoginMenuStat currentLoginMenuStat;

		public OnMsgEvent onUIMsg;



		public OnMsgEvent onPopTagShow;

		public OnInt2Event onOneIntMsgEvent;

		public GLoginMenuStat getCurrentLoginMenuStat() {
			return currentLoginMenuStat;
		}

		public void setLoginMenuStat(GLoginMenuStat stat) {
			currentLoginMenuStat = stat;
			if (onLoginMenuStatChange != null) {
				onLoginMenuStatChange();
			}
		}

		public void setUIMsg(MsgGameUI msg) {
			if (onUIMsg != null) {
				onUIMsg (msg);
			}
				
		}

		//setPopTagShowMsg
		public void setPopTagShowMsg(MsgGamePopTag msg) {
			if (onPopTagShow != null) {
				onPopTagShow (msg);
			}

		}

		public void setOneIntMsg(MsgOneInt msg){
			// Unlike the other setters, this queues the call onto LoomRun's main-thread queue, so
			// subscribers run there and the null check is made at that later time.
			LoomRun.QueueOnMainThread (()=>{
				if(onOneIntMsgEvent!=null){



					onOneIntMsgEvent(msg.getProtocolCode(),msg.getValue());
				}
			});
		}
	}
}
