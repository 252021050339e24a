/*
 * Singleton DDZ round state built from three server messages: game stat, jiao fen and jia bei.
 * Each setter stores its message and fires the matching event, and reset clears all three the same
 * way. Getters fall back to 0 or −1 while a message is missing. Setting the game stat also updates
 * the sorter's shared xPoker list.
 */
using System;
using com.priravo.game.poker.core;
using com.priravo.game.poker.message;

namespace com.priravo.game.poker.ddz
{
	public class GameDdz
	{
		public static GameDdz instance = new GameDdz();
		
		protected int banker;
		
		private ddz.message.MsgPokerDdzGameStat ddzGameData;
		
		private ddz.message.MsgPokerDdzJiaoFen jiaoFenMsg;
		
		private ddz.message.MsgPokerDdzJiaBei jiaBeiMsg;
		
		/// <summary>
		/// Returns a copy sorted A to 3, so the stored message keeps its order; an empty or missing
		/// hand gives null.
		/// </summary>
		public short[] getMyPokers(){
			int mySeatIndex = GameTable.instance.getMySeatIndex();
			MsgPokerUpdatePokers msg = GamePokerData.getCurrent().getSeatPokers(mySeatIndex);
			if(msg != null && msg.getPokers() != null && msg.getPokers().Length > 0){
				short[] pokers = new short[msg.getPokers().Length];
				//对pokers做一个拷贝而已
				Array.ConstrainedCopy(msg.getPokers(), 0, pokers, 0, pokers.Length);
				Poker.sort(pokers, DDZSorter.sorterAto3);
				return pokers;
			}
			return null;
		}
		
		public void reset(){
			setJiaoFen(null);
			setDdzGameData(null);
			setJiaBei(null);
		}
		
		public int getCurrentMaxJiaoFen(){
			if(jiaoFenMsg != null){
				return jiaoFenMsg.fen;
			}
			return 0;
		}
		
		public short[] getBottomPokers(){
			if(ddzGameData != null){
				return ddzGameData.bottomPokers;
			}
			return null;
		}
		
		public int getDiZhuSeatIndex(){
			if(ddzGameData != null){
				return ddzGameData.diZhuSeatIndex;
			}
			return -1;
		}
		
		public int getCurrentBeiShu(){
			if(ddzGameData != null){
				// Current multiplier is beiShu × maxJiaoFen, e.g. 2 × 3 = 6.
				return ddzGameData.beiShu * ddzGameData.maxJiaoFen;
			}
			return 0;
		}
		
		public int getDizhuMoney(){
			if(ddzGameData != null){
				return ddzGameData.diZhuMoney;
			}
			return 0;
		}
		
		public int getJiaBeiStat(){
			if(jiaBeiMsg != null){
				return jiaBeiMsg.jiaBeiStat;
			}
			return -1;
		}
		
		public int getJiaBei(int seatIndex){
			// Each seat owns one bit of jiaBeiStat; seat 2 checks mask 4. A set bit, or a seat
			// past the array end, gives −1.
			if(jiaBeiMsg != null && (jiaBeiMsg.jiaBeiStat & (1 << seatIndex)) == 0 && jiaBeiMsg.playerBeiShu.Length > seatIndex){
				return jiaBeiMsg.playerBeiShu[seatIndex];
			}
			return -1;
		}
		
		public void setDdzGameData (ddz.message.MsgPokerDdzGameStat msg)
		{
			ddzGameData = msg;
			if(ddzGameData != null){
				// A value below 0 clears the sorter's xPoker; a null message leaves it as it was.
				if(ddzGameData.getXPoker > -1){
					DDZSorter.xPoker = new short[]{ddzGameData.getXPoker};
				} else {
					DDZSorter.xPoker = null;
				}
			}
			dispatchOnDdzDataChange();
		}
		
		public void setJiaoFen (ddz.message.MsgPokerDdzJiaoFen msg)
		{
			jiaoFenMsg = msg;
			dispatchOnJiaoFen();
		}
		
		public void setJiaBei (ddz.message.MsgPokerDdzJiaBei msg)
		{
			jiaBeiMsg = msg;
			// A null message is dispatched with seat −1.
			dispatchOnJiaBei(jiaBeiMsg != null ? jiaBeiMsg.seatIndex : -1);
		}
		

		private void dispatchOnDdzDataChange ()
		{
			if(onDdzDataChange != null){
				onDdzDataChange();	
			}
		}
		private void dispatchOnJiaoFen ()
		{
			// onJiaoFen needs a message, so resetting with null raises nothing.
			if(onJiaoFen != null && jiaoFenMsg != null){
				onJiaoFen(jiaoFenMsg.fen, jiaoFenMsg.userID);	
			}
		}
		
		private void dispatchOnJiaBei (int playerSeatIndex)
		{
			if(onJiaBei != null){
				onJiaBei(playerSeatIndex);	
			}
		}

		public delegate void OnDdzDataChange();
		public event OnDdzDataChange onDdzDataChange;
		public delegate void OnJiaoFen(int fen, int userID);
		public event OnJiaoFen onJiaoFen;
		public delegate void OnJiaBei(int playerSeatIndex);
		public event OnJiaBei onJiaBei;
	}
}
