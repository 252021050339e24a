/*
 * Holds the client's view of the current card game: each seat's hand, each seat's play in this and
 * the previous play round, the latest and largest play, the latest status snapshot and settlement
 * results. Hand, play and round changes queue their listeners on the main thread through LoomRun.
 * The status, account, PK and multi-account setters call their listeners directly on the caller's
 * thread. One static current instance is read through getCurrent and swapped through setCurrent.
 * newGame resets the other data centers, then this object, then queues onNewGame, and
 * testNewGameLevel bits can skip each step.
 */
using UnityEngine;
using com.priravo.game.poker.message;
using com.priravo.game.message;
using com.priravo.utils;
using com.priravo.game.poker;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker
{
	public class GamePokerData
	{

		public delegate void  OnChuPai(MsgPokerChuPai msg);


		public delegate void  OnGameStatChange(int actionIndex);

		public delegate void OnEvent ();

		private int seatTotal;
		
		/// <summary>
		/// Latest hand message per seat, indexed directly by seat and locked while written or
		/// cleared.
		/// </summary>
		private MsgPokerUpdatePokers[] seatPokers;
		
		private MsgPokerChuPai[] seatChuPai;

		private MsgPokerChuPai[] seatLastChuPai;

		/// <summary>
		/// Plays counted in the current play round; when the count reaches seatTotal a new round
		/// starts.
		/// </summary>
		private int chuPaiRoundIndex;
		
		private MsgPokerChuPai chuPaiData;
		
		/// <summary>
		/// Largest play so far, set by checkSetBigPoker and read by getBigPokers and
		/// getBigPokerType.
		/// </summary>
		protected MsgPokerChuPai bigPokerData;
		
		private MsgPokerGameStat currentGameStatData;
	
		private MsgGameAccount gameAccount;

		private MsgGameAccountMul gameAccountMul;

		public OnIntEvent onSeatPokersChange;
		
		public event OnChuPai onChuPai ;
		
		public event OnGameStatChange onGameStatChange ;
		
		public event OnEvent onGameAccount ;
		
		public OnEvent onGameAccountMul ;

		public event OnEvent onNewRoundChuPai ;

		public OnEvent onNewGame;
		
		public OnEvent onClearChuPai;

		
		private MsgPKResult pkMsg;

		public OnEvent onPKResult;

		/// <summary>
		/// Both arrays start with 32 slots whatever seatTotal is, and seatLastChuPai starts as the
		/// same array as seatChuPai. The first newChuPaiRound replaces seatChuPai with an array of
		/// seatTotal entries.
		/// </summary>
		public GamePokerData (int seatTotal)
		{
			this.seatTotal = seatTotal;
			seatPokers = new MsgPokerUpdatePokers[32] ;
			seatChuPai = new MsgPokerChuPai[32];
			seatLastChuPai = seatChuPai;
		}

		//当前局全关过的主牌
		private short[] currentCheckDoPokers;

		private MsgPokerUpdatePokers currentCheckDoPokersMsg;

		/// <summary>
		/// Default current instance with 32 seats, used until a subclass calls setCurrent.
		/// </summary>
		private static GamePokerData _current = new GamePokerData(32);

		public static GamePokerData getCurrent ()
		{
			return _current;
		}

		protected static void setCurrent (GamePokerData pokerData)
		{
			_current = pokerData;
		}
		
		public MsgGameAccountMul getGameAccountMul ()
		{
			return gameAccountMul;
		}

		/// <summary>
		/// Nulls the per-game references first. Then, unless bit 4 of testNewGameLevel is set, it
		/// nulls each stored hand and queues a seat change only for seats that had one. Last, it
		/// clears the last play and starts a fresh play round. The two try blocks let the second
		/// part run even when the first throws.
		/// </summary>
		public virtual void reset(){
			gameAccount = null;
			currentGameStatData = null;
			bigPokerData = null;
			chuPaiData = null;
			gameAccountMul = null;
			currentCheckDoPokers = null;
			try{
				if((GameTestConfig.testNewGameLevel & 4) == 4)
				{
					GLog.log ("跳过 dispatchSeatPokersEvent() " + GameTestConfig.testNewGameLevel);
				}else
				{
					int idx = 0;
					lock (seatPokers) {
						for (int size = seatPokers.Length; idx<size; idx++) {
							if (seatPokers [idx] != null) {
								seatPokers [idx] = null;
								dispatchSeatChange (idx);
							}
						}
					}
				}
			}catch(System.Exception e){
				GLog.error(e);
			}
			try{
				clearLastChupai ();
				onReset ();
				newChuPaiRound ();
			}catch(System.Exception e){
				GLog.error(e);
			}
		}	
		
		void dispatchSeatChange(int seatIndex)
		{
			LoomRun.QueueOnMainThread(() => 
			                          { 
				dispatchSeatPokersEvent(seatIndex);
			});
		}
		
		protected virtual void onReset()
		{
			
		}
		
		public void exitGame ()
		{
			newGame ();
		}
		
		public void newGame ()
		{
			// One try covers all of these resets, so an exception stops the remaining ones but not
			// the reset and onNewGame steps below.
			try{
				SeziDataCenter.instance.reset();
				PokerCominationData.instance.reset();
				PokerCominationData.uiNoteInstance.reset();
				TagPokersDataCenter.instance.reset();
				PokerGameControler.reset();
				PokerAppandBetDataCenter.instance.reset();
				MajiangQueMenDataCenter.instance.clear();
				MajiangSwitchPokerDataCenter.instance.clear();
				PokerStatDataCenter.reset();
				GameFlyScoreDataCenter.instance.clear();
				GameChipsShowDataCenter.instance.clear();
				//清数据。
			}catch(System.Exception e){GLog.error (e);}
			//初始化 seatPokers,chupai,
			if ((GameTestConfig.testNewGameLevel & 16) == 16) { GLog.log ("跳过reset() " + GameTestConfig.testNewGameLevel);} else {
				reset ();
			}
			if ((GameTestConfig.testNewGameLevel & 2) == 2) { 
				GLog.log ("跳过 onNewGame() " + GameTestConfig.testNewGameLevel);
			} else
				LoomRun.QueueOnMainThread (() => {
					if(onNewGame != null)onNewGame();
				});
		}
		
		/// <summary>
		/// A seat counts as active only when it is in the latest status array and has the PLAYING
		/// bit. A negative index, an index past the array or no status gives false.
		/// </summary>
		public bool seatIsActive (int seatIndex)
		{
			if(seatIndex< 0)
				return false;
			if (currentGameStatData != null && currentGameStatData.seatPlayerGameStats != null && currentGameStatData.seatPlayerGameStats.Length > seatIndex) {
				return (currentGameStatData.seatPlayerGameStats [seatIndex] & PokerGamePlayerStat.PLAYING) == PokerGamePlayerStat.PLAYING;
			}
			return false;
		}
		
		/// <summary>
		/// Every bit of stat must be set. For example, stat 0x14 (PLAYING|READY) fails for a seat
		/// whose value is only 0x4.
		/// </summary>
		public bool seatHasStat(int seatIndex, int stat)
		{
			if(seatIndex< 0)
				return false;
			if (currentGameStatData != null && currentGameStatData.seatPlayerGameStats != null && currentGameStatData.seatPlayerGameStats.Length > seatIndex) {
				return (currentGameStatData.seatPlayerGameStats [seatIndex] & stat ) == stat;
			}
			return false;
		}

		
		/// <summary>
		/// The seat index is not range-checked, so it must fall within the 32 hand slots.
		/// </summary>
		public void setSeatPokers (MsgPokerUpdatePokers msg)
		{
			int seatIndex = msg.seatIndex;
			lock (seatPokers) {
				seatPokers [seatIndex] = msg;
			}
			LoomRun.QueueOnMainThread (()=>{
				dispatchSeatPokersEvent(seatIndex);
			});
		}
		
		private void dispatchSeatPokersEvent(int seatIndex){
			if (onSeatPokersChange != null) {
				onSeatPokersChange (seatIndex);
			}
		}
		
		public MsgPokerUpdatePokers getSeatPokers (int seatIndex)
		{
			return seatPokers [seatIndex];
		}
		
		/// <summary>
		/// Gives null for a seat past the array or with no hand. When the hand carries no card
		/// values but pokersTotal is positive, it returns that many zeros, so a total of 13 gives
		/// 13 zeros. A negative index throws inside the try, gets logged, and also gives null.
		/// </summary>
		public short[] getSeatPokersArray(int seatIndex)
		{
			try{
				if(seatPokers == null || seatIndex >= seatPokers.Length)
				{
					return null;
				}
				if(seatPokers[seatIndex] == null)return null;
				if(seatPokers[seatIndex].getPokers() == null && seatPokers[seatIndex].pokersTotal > 0){
					return new short[seatPokers[seatIndex].pokersTotal];
				}
				return seatPokers[seatIndex].getPokers();
			}catch(System.Exception e){GLog.log(e.ToString());}
			return null;
		}
		
		private void dispatchOnChuPai (MsgPokerChuPai msg)
		{
			if (onChuPai != null) {
				onChuPai (msg);
			}
		}
		
		private void dispatchClearChuPai ()
		{
			if (onClearChuPai != null) {
				onClearChuPai ();
			}
		}
		
		private void dispatchOnGameStatChange ()
		{
			if (onGameStatChange != null) {
				onGameStatChange ( getCurrentActionIndex() );
			}
		}
		
		private void dispatchOnGameAccount ()
		{
			if (onGameAccount != null) {
				onGameAccount ();
			}
		}
		
		public int getSeatTotal()
		{
			return seatTotal;
		}
		
		/// <summary>
		/// The current round's plays become the ones read by getLastChuPaiBySeatIndex. The listener
		/// is checked again inside the queued action because it can be removed before the action
		/// runs.
		/// </summary>
		public void newChuPaiRound ()
		{
			chuPaiRoundIndex = 0;
			seatLastChuPai = seatChuPai;
			seatChuPai = new MsgPokerChuPai[seatTotal];
			if(onNewRoundChuPai != null)
				LoomRun.QueueOnMainThread (() => {
					if(onNewRoundChuPai != null) onNewRoundChuPai();
				});

		}
		
		/// <summary>
		/// With 4 seats, the fourth play pushes the count to 4 and starts a new round before it is
		/// stored. So the previous-round array holds the first three plays, and the fourth opens
		/// the new array.
		/// </summary>
		public virtual void setChuPaiData (MsgPokerChuPai msg)
		{
			checkSetBigPoker(msg);
			chuPaiData = msg;
			chuPaiRoundIndex++;
			if (chuPaiRoundIndex >= seatTotal) {
				newChuPaiRound ();
			}
			
			seatChuPai [msg.seatIndex] = msg;
			LoomRun.QueueOnMainThread (() => { 
				dispatchOnChuPai (msg);
			});
		}
		
		
		public MsgPokerChuPai getLastChuPai ()
		{
			return chuPaiData;
		}
		public void clearLastChupai ()
		{
			chuPaiData = null;
			LoomRun.QueueOnMainThread (() => { 
				dispatchClearChuPai ();
			});
		}
		
		/// <summary>
		/// Reads the previous round's play; before the first newChuPaiRound this is the same array
		/// as the current round.
		/// </summary>
		public MsgPokerChuPai getLastChuPaiBySeatIndex( int seatIndex){
			return seatLastChuPai[seatIndex];
		}
		
		/// <summary>
		/// Gives 0 when no account message has been stored since the last reset.
		/// </summary>
		public byte getWinOrLose ()
		{
			if (gameAccount != null) {
				return gameAccount.gameReslut;
			} else
				return 0;
		}
		
		public int getAccontScore ()
		{
			if (gameAccount != null) {
     			return gameAccount.score;
			} else
				return 0;
		}
		
		
		public byte getCurrentGameStat ()
		{
			if (currentGameStatData == null)
				return 0;
			
			return currentGameStatData.currentStat;
		}
		public MsgPokerGameStat getCurrentPokerGameStat ()
		{
			return currentGameStatData;
		}
		
		public int getCurrentActionIndex ()
		{
			if (currentGameStatData == null)
				return -1;
			return currentGameStatData.actionIndex;
		}
		
		public int getCurrentActionSeatIndex ()
		{
			if (currentGameStatData == null)
				return -1;
			return currentGameStatData.actionSeatIndex;
		}
		
		/// <summary>
		/// Gives -1 when no status exists, as the other action getters do.
		/// </summary>
		public double getCurrentActionStartTime ()
		{
			if (currentGameStatData == null)
				return -1;
			
			return currentGameStatData.startTimePoint;
		}
		
		public int getActionTimeTotal ()
		{
			if (currentGameStatData == null)
				return -1;
			return currentGameStatData.actionTimeTotal;
		}

		public short getPlayerPokerNum(int seatIndex){
			if(currentGameStatData != null && currentGameStatData.playerPokerNums != null && currentGameStatData.playerPokerNums.Length > seatIndex){
				return currentGameStatData.playerPokerNums[seatIndex];
			}
			return 0;		
		}

		/// <summary>
		/// Each seat owns one bit of autoModeStat. Seat 2 tests 1&lt;&lt;2 = 4, so a value of 6
		/// marks seats 1 and 2 as auto.
		/// </summary>
		public bool getAutoMode(int seatIndex){
			if(currentGameStatData != null ){
				return (currentGameStatData.autoModeStat & 1<<seatIndex) > 0;
			}
			return false;		
		}
		/// <summary>
		/// Replaces the whole status snapshot, then calls listeners right away, on the caller's
		/// thread, with the new action index.
		/// </summary>
		public void setGameStat (MsgPokerGameStat msg)
		{
			GLog.log(ToString ()+"  []]]]]]]]]]]][]MsgPokerGameStat.seatPlayerGameStats:" + msg.seatPlayerGameStats);
			currentGameStatData = msg;
			dispatchOnGameStatChange ();
		}
		
		public int getRoundIndex ()
		{
			if (currentGameStatData != null) {
				return currentGameStatData.roundIndex;
			} else
				return -1;
		}
		
		
		
		/// <summary>
		/// A negative index is logged and gives 0, the same as a seat with no status.
		/// </summary>
		public int getSeatPlayerStat (int seatIndex)
		{
			if(seatIndex >= 0){
				if (currentGameStatData != null && currentGameStatData.seatPlayerGameStats != null && currentGameStatData.seatPlayerGameStats.Length > seatIndex) {
					return currentGameStatData.seatPlayerGameStats [seatIndex];
				}
			}else{
				GLog.log("错误的seatIndex:"+seatIndex);
			}
			return 0;
		}
		  
		
		public MsgPKResult getPKResult ()
		{
			return pkMsg;
		}
		
		public void setPKResult (MsgPKResult pkMsg)
		{
			this.pkMsg = pkMsg;
			if (onPKResult != null) {
				onPKResult ();
			}
		}
		
		public void setGameAccount (MsgGameAccount msg)
		{
			gameAccount = msg;
			dispatchOnGameAccount ();
		}

		public void setGameAccountMul (MsgGameAccountMul msg)
		{
			gameAccountMul = msg;
			if (onGameAccountMul != null) {
				onGameAccountMul ();
			}
		}
		
		public virtual bool hasXPoker(){
			return true;
		}
		/// <summary>
		/// Only plays with at least one card replace the big play, so a play with null or empty
		/// cards keeps the earlier one.
		/// </summary>
		protected virtual  void checkSetBigPoker(MsgPokerChuPai msg)
		{
			if(msg != null && msg.getPokers() != null && msg.getPokers().Length > 0)
			{
				bigPokerData = msg;
			}
		}
		
		public short[] getBigPokers()
		{
			if(bigPokerData != null)
			{
				return bigPokerData.getPokers();
			}
			return null;
		}
		
		public int getBigPokerType()
		{
			if(bigPokerData != null)
			{
				return bigPokerData.pokerType;
			}
			return 0;			
		}

		public MsgPokerUpdatePokers getCurrentCheckDoPokersMsg(){
			return currentCheckDoPokersMsg;
		}
		
		public short[] getCurrentCheckDoPokers()
		{
			return currentCheckDoPokers;
		}
		
		public void setCurrentCheckDoPokers(short[] pokers)
		{
			currentCheckDoPokers = pokers;
		}
		/// <summary>
		/// A null message is ignored and the earlier values stay. reset clears the card array but
		/// not this stored message.
		/// </summary>
		public void setCurrentCheckDoPokers(MsgPokerUpdatePokers msg){
			if (msg != null) {
				currentCheckDoPokersMsg = msg;
				setCurrentCheckDoPokers(msg.getPokers());
			}
		}

	}
}
