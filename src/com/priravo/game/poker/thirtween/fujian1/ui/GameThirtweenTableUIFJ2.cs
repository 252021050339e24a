/*
 * Runs the timed card-comparison sequence for one table and keeps a running score per display
 * seat. comparePokerStart sets state to READY, and Update then calls onFrame once per interval.
 * Each call advances the state machine: set up and score every seat pair, reveal dun 1, 2 and 3
 * one seat at a time in score order, apply the special-hand scores, replay each recorded kill,
 * optionally run the kill-all step, then show the result. The methods share scoreFinal, scores,
 * pkScores, killRecord, specialPokerIndexs and sortIndexs, which only hold meaning between READY
 * and toResult. onNewGame resets the widgets and re-subscribes to seat status changes before the
 * next round.
 */
using UnityEngine;

using System.Collections.Generic;

using com.priravo.game.poker.thirtween.ui;
using com.priravo.game.poker.thirtween.core;
using com.priravo.game.poker.core;
using com.priravo.game.stat;
using com.priravo.utils;
using com.priravo.game.ui;
using com.priravo.game.ui.sound;
using com.priravo.game.poker.message;
using com.priravo.game.poker.thirtween.fujian1.core;

namespace com.priravo.game.poker.thirtween.fujian1.ui
{
    public class GameThirtweenTableUIFJ2 : MonoBehaviour 
    {
        /// <summary>
        /// Number of display seats. Every per-seat loop runs 0..seatDisplayTotal-1, so compares and
        /// specials need at least this many entries and pokerShowBgList at least one fewer.
        /// </summary>
        [SerializeField]
        private int seatDisplayTotal = 5;
		
		[SerializeField]
		private ThitweenSeatUI[] seats;
		/// <summary>
		/// Comparison widgets indexed by display seat, not by data seat. fillSeatPoker and the kill
		/// animation index them with values taken from sortIndexs and killRecord.
		/// </summary>
		[SerializeField]
		private ComparePokerUI[] compares;
        [SerializeField]
		private SpecialPokerUI[] specials;
        /// <summary>
        /// One background per display seat except the last. onGameStatChanged uses entry i-1 for
        /// display seat i, while onNewGame and READY walk entries 0..seatDisplayTotal-2.
        /// </summary>
        [SerializeField]
		private PokerList[] pokerShowBgList;

        [SerializeField]
        private UIGameAccountPanel gameAccountPanel;

        [SerializeField]
        private UIGameSeatSettlement finalGameAccountPanel;

        [SerializeField]
        private GameObject readyBtn;

        /// <summary>
        /// Round data taken in Start. Null means no handlers are attached and onGameStatChanged is
        /// never subscribed.
        /// </summary>
        private GamePokerData current;
        
        [SerializeField]
        private TagSoundPlayer gameSoundPlayer;
        [SerializeField]
        private TagSoundPlayer pokerSoundPlayer;

        /// <summary>
        /// Parallel with soundMappingValue: the entry at the first index whose key equals a hand
        /// type gives the sound tag to play instead.
        /// </summary>
        [SerializeField]
        private int[] soundMappingKey;
        [SerializeField]
        private int[] soundMappingValue;
        /// <summary>
        /// When true, playerPokerSound uses the two mapping arrays in place of its built-in switch.
        /// </summary>
        [SerializeField]
        private bool openSoundMapping = false;

        /// <summary>
        /// Subscribes to new-game events and starts with the account panel hidden. If an account
        /// result already exists at this point, the panel is shown right away. The settlement
        /// handler is registered only when a final panel is assigned.
        /// </summary>
        void Start() 
        {
            current = GamePokerData.getCurrent();
            if (current != null)
            {
                current.onNewGame += onNewGame;
                if (gameAccountPanel != null)
                {
                    gameAccountPanel.gameObject.SetActive(false);
                }
                if (current.getGameAccountMul() != null)
                {
                    onGameAccount();
                }
            }

            if (finalGameAccountPanel != null)
            {
                finalGameAccountPanel.gameObject.SetActive(false);
                GameStatatics.instance.onGameStatSettlement += setGameEndStat;
            }
        }

        void OnDestroy()
        {
            if (current != null)
            {
                current.onNewGame -= onNewGame;
            }
            GameStatatics.instance.onGameStatSettlement -= setGameEndStat;
        }

        /// <summary>
        /// Records that a final settlement is due. If no comparison is running (state 0), the final
        /// panel appears now; otherwise toResult sees the flag and schedules SHOW_FINAL_RESULT
        /// after the round ends.
        /// </summary>
        private void setGameEndStat()
        {
           
            isShowFinalResult = true;

            if (state == 0 && finalGameAccountPanel != null)
            {
                finalGameAccountPanel.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Only acts while the panel is not active and enabled, so repeated calls during one result
        /// do not overwrite the result already shown.
        /// </summary>
        private void onGameAccount()
        {
            if (!gameAccountPanel.isActiveAndEnabled)
            {
                gameAccountPanel.gameObject.SetActive(true);
                gameAccountPanel.setGameResult(current.getGameAccountMul());
            }
        }

        /// <summary>
        /// Returns every widget to its pre-compare look. For each display seat it clears and hides
        /// the special and compare widgets and shows the card backgrounds again, then resets the
        /// kill and score data left from the last round.
        /// </summary>
        private void onNewGame()
        {
            GLog.log("新游戏开始");
            if (readyBtn != null)
            {
                readyBtn.gameObject.SetActive(false);
            }
            gameAccountPanel.setGameResult(null);
            gameAccountPanel.gameObject.SetActive(false);
            //清空牌型
            int i = 0;
            ComparePokerUI ui = null;
            PokerList list = null;
            for (; i < seatDisplayTotal; i++)
            {
                specials[i].toClear();
                specials[i].gameObject.SetActive(false);

                ui = compares[i];
                ui.toClear();
                ui.gameObject.SetActive(false);
                if (i < seatDisplayTotal - 1)
                {
                    list = pokerShowBgList[i];
                    list.gameObject.SetActive(true);
                }
            }

            // Removing before adding keeps the status handler attached exactly once, even if a new
            // game starts before READY has detached it.
            setStateEvent(false);
            setStateEvent(true);
            killRecord = null;
            killCount = 0;
            scores = null;
            addIndex = 0;
            addKeys = null;
            isShowFinalResult = false;
			// Also raised at the end of toResult, so listeners hear that comparing is over whether
			// the round finished or was cut short.
			ThirtweenGameData.instance.dispatchOnPokerPKEnd();
        }

        /// <summary>
        /// Display index of the seat with status bit 1073741824. It is set only in zhuang mode and
        /// is -1 otherwise or when no seat carries the bit.
        /// </summary>
        private int zhuangIndex = -1;

        /// <summary>
        /// Attaches or detaches onGameStatChanged from the current round. READY detaches it so
        /// status changes cannot reset widgets while cards are being revealed.
        /// </summary>
        private void setStateEvent(bool addEvent)
        {
            if (addEvent)
            {
                if (current != null)
                {
                    current.onGameStatChange += onGameStatChanged;
                }
            }
            else
            {
                if (current != null)
                {
                    current.onGameStatChange -= onGameStatChanged;
                }
            }
        }

        /// <summary>
        /// Refreshes the other players' seats on each status change. Display index 0 is skipped
        /// because the loop starts at 1.
        /// </summary>
        private void onGameStatChanged(int actionIndex)
        {
            int i = 1;
            int displayIndex;
            int seatStat;
            ComparePokerUI ui = null;
            PokerList list = null;
            for (; i < seatDisplayTotal; i++)
            {
                displayIndex = SeatUtils.getDataIndexByDisplayIndex(i, GameTable.instance.getMySeatIndex(), seatDisplayTotal);
                seatStat = GamePokerData.getCurrent().getSeatPlayerStat(displayIndex);

                // Status bit 1024 swaps the seat's card background for its compare widget in ready
                // state.
                if ((seatStat & 1024) == 1024)
                {
                    ui = compares[i];
                    // The length check guards pokerShowBgList being shorter than
                    // seatDisplayTotal-1.
                    if (i - 1 < pokerShowBgList.Length)
                    {
                        list = pokerShowBgList[i - 1];
                        if (list != null && list.gameObject != null)
                        {
                            list.gameObject.SetActive(false);
                        }
                    }
                    if (ui != null)
                    {
                        ui.toReady();
                        ui.gameObject.SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// Scans display seats in order and returns the first whose data-seat status has bit
        /// 1073741824, or -1 if none does.
        /// </summary>
        private int getZhuangIndex()
        {
            for (int i = 0; i < seatDisplayTotal; i++)
            {
                int displayIndex = SeatUtils.getDataIndexByDisplayIndex(i, GameTable.instance.getMySeatIndex(), seatDisplayTotal);
                int seatStat = GamePokerData.getCurrent().getSeatPlayerStat(displayIndex);

                if ((seatStat & 1073741824) == 1073741824)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Bit 0 of game setting 1 selects zhuang scoring, which compares only the zhuangIndex seat
        /// against each other seat and changes the special-score caps and the kill replay.
        /// </summary>
        private bool isZhuangMode()
        {
            int setting = GameDataCenter.gameSetting.getData(1);
            if ((setting & 1) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Public entry that starts the comparison sequence; it must be called once all seats'
        /// combinations are loaded.
        /// </summary>
        public void comparePokerStart()
        {
            GLog.log("开始比牌");
			gameSoundPlayer.playTagSound((int)TableSound.COMPARE_POKER_START, GameDataCenter.getUserID(), GameTable.instance.getMySeatIndex(), -1);
            if (comparePokerStartImg != null)
            {
                comparePokerStartImg.gameObject.SetActive(true);
            }
            // A new zeroed array per round, because READY and fillSeatPoker only ever set entries
            // to 1.
            specialPokerIndexs = new int[seatDisplayTotal];
            state = 1;
			// Runs the READY step right away instead of waiting one interval.
			onFrame();
        }

        [SerializeField]
        private UnityEngine.UI.Image comparePokerStartImg;

        /// <summary>
        /// Frame driver. While state is above NONE it sums elapsed time and calls onFrame once the
        /// step interval passes. A nonzero tempInterval replaces the 0.7 s default for one step
        /// only.
        /// </summary>
        public void Update()
        {
			if(state > 0)
			{
	            dtime += Time.deltaTime;
				float stepInterval = (tempInterval != 0 ? tempInterval : interval );
				if(dtime > stepInterval)
				{
	                // Cleared before onFrame because onFrame may set a new one-shot delay for the
	                // step it schedules; clearing it afterwards would lose that delay.
	                tempInterval = 0f;
					onFrame();
				    dtime = 0;
				}
			}
        }

        private float dtime;
		
		/// <summary>
		/// Default seconds between steps. For example, five seats each revealing one dun take about
		/// 3.5 s per dun.
		/// </summary>
		private float interval = 0.7f;
		private float tempInterval =0f;
		
		/// <summary>
		/// Current step, one of the constants below. onFrame branches on it, and NONE stops Update
		/// from calling onFrame.
		/// </summary>
		private int state = GameThirtweenTableUIFJ2.NONE;
		
		public const int NONE = 0;
		public const int READY = 1;
		public const int CHECK_INVERTED = 2;
		public const int SHOW_FIRST = 3;
		public const int SHOW_SECOND = 4;
		public const int SHOW_THIRD = 5;
		public const int SHOW_SPECIAL = 6;
		public const int SHOW_ADD = 7;
		public const int SHOW_KILL_ALL = 8;
		public const int SHOW_RESULT = 9;
        public const int SHOW_FINAL_RESULT = 10;

		/// <summary>
		/// Marks with 1 each display seat that holds a tag-0 (special) combination. Such seats are
		/// skipped in dun reveals and dun totals and shown by the special widget.
		/// </summary>
		private int[] specialPokerIndexs;
		private int seatIndex;
		private int seatTotal;
		private int specialTotal;

		/// <summary>
		/// Running total per display seat. It grows with each dun score, the special score, each
		/// kill replay and the kill-all step.
		/// </summary>
		private int[] scoreFinal;
		
		/// <summary>
		/// One packed kill per entry: (firing seat + 1) in the high 16 bits and (hit seat + 1) in
		/// the low 16 bits. It is sized for one kill per seat pair, and only the first killCount
		/// entries are filled.
		/// </summary>
		private uint[] killRecord;
		private int[] killNum;
		private int killCount;

		/// <summary>
		/// scores[seat, dun] is that seat's net win or loss in dun 0..2 against every seat it was
		/// compared with. sortShowIndex orders reveals by it.
		/// </summary>
		private int[,] scores;
		/// <summary>
		/// pkScores[a, b] is a's net result against b over all duns and the special step, and
		/// always equals -pkScores[b, a]. The kill and kill-all steps add it again and then double
		/// it.
		/// </summary>
		private int[,] pkScores;

        private int addIndex;
        private List<int> addKeys;

        [SerializeField]
        private GameObject killAllEffect;
        [SerializeField]
        private GameObject[] baozhaEffectList;

        [SerializeField]
        private UIDisplayTagSwitch pokerTypeAnim;

        [SerializeField]
        private ThirtweenPokerTypeScoreProvider scoreProvider;

		/// <summary>
		/// One step of the comparison state machine. Each branch does its work and sets the next
		/// state, and sometimes a one-shot delay. Update calls it again after the delay.
		/// </summary>
		private void onFrame()
		{
			if(state == GameThirtweenTableUIFJ2.READY)
			{
                setStateEvent(false);
                int i = 0;
				ComparePokerUI ui = null;
                PokerList list = null;
                scoreFinal = new int[seatDisplayTotal];
				seatTotal =0;
				specialTotal =0;
                // Counts the seat pairs for killRecord: with 5 seats the loop adds 4+3+2+1 = 10,
                // which equals (5-1)*5/2.
                int temp = seatDisplayTotal;
                int temp1 = 0;
                for (; temp > 1; temp--)
                {
                    temp1 += temp - 1;//(seatDisplayTotal-1)*seatDisplayTotal/2
                }
                pkScores = new int[seatDisplayTotal,seatDisplayTotal];
                killRecord = new uint[temp1];//(seatDisplayTotal-1)*seatDisplayTotal/2
				killNum = new int[seatDisplayTotal];
                killCount = 0;
                for (; i < seatDisplayTotal; i++)
				{
					ui = compares[i];

                    if (i < seatDisplayTotal - 1)
                    {
                        list = pokerShowBgList[i];
                        list.gameObject.SetActive(false);
                    }

                    ui.gameObject.SetActive(true);
                    // A seat counts as taken when it has cards. Any tag-0 combination marks it
                    // special and shows the special highlight on its compare widget.
                    if (ui != null && isSeatTaken(i)) //如果这个位置有人
					{
                        ui.toReady();
                        seatTotal ++;
                        int index = SeatUtils.getDataIndexByDisplayIndex(i, GameTable.instance.getMySeatIndex(), seatDisplayTotal);
                        MsgPokerCombination[] combs = PokerCominationData.instance.getSeatPokerCombinations(index);
                        foreach (MsgPokerCombination comb in combs)
                        {
                            if (comb.tag == 0)
                            {
                                specialPokerIndexs[i] = 1;
                                specialTotal ++;
                                ui.showSpecialEffect(true);
                            }
                        }
                    }
                }

                // All pair scores, including pkScores and the kill records, are computed up front.
                // Later steps only reveal and add them.
                zhuangIndex = -1;
                if (isZhuangMode())
                {
                    this.zhuangIndex = getZhuangIndex();
                    scores = calculateScore_zhuang();
                }
                else
                {
                    scores = calculateScore2();
                }

                seatIndex = 0;
                // With fewer than two normal seats there is nothing to reveal in turn. All three
                // duns of each normal seat are shown at once and the sequence jumps to
                // SHOW_SPECIAL, so only the special step adds to the totals on this path.
                if (seatTotal - specialTotal < 2)
                {
                    i = 0;
                    for (; i < seatDisplayTotal; i++)
                    {
                        if (specialPokerIndexs[i] != 1)
                        {
                            ui = compares[i];
                            if (ui != null && isSeatTaken(i)) //如果这个位置有人
                            {
                                int index = SeatUtils.getDataIndexByDisplayIndex(i, GameTable.instance.getMySeatIndex(), seatDisplayTotal);
                                MsgPokerCombination[] combs = PokerCominationData.instance.getSeatPokerCombinations(index);
                                foreach (MsgPokerCombination comb in combs)
                                {
                                    if (comb.tag != 0)
                                    {
                                        ui.showPokserByIndex(comb.pokers, comb.tag - 1);
                                    }
                                }
                            }
                        }
                    }
                    state = SHOW_SPECIAL;
                }   
				else
				{
					state = SHOW_FIRST;
				}

	        }
			else if(state == GameThirtweenTableUIFJ2.SHOW_FIRST)
            {
                // Reveal order for dun 1 is seats by ascending dun-1 score with empty seats last.
                // The order is recomputed each frame from the same scores, so it does not change
                // mid-dun.
                sortIndexs = sortShowIndex(0);
                int nextIndex = fillSeatPoker(seatIndex, 1);
                // A valid next position means more seats remain in this dun. Otherwise the dun is
                // finished and its scores are added in the same frame as the last reveal.
                if (nextIndex > -1 && nextIndex < seatDisplayTotal)
                {
                    seatIndex = nextIndex;
                }
                else
                {
                    seatIndex = 0;
					state = SHOW_SECOND;
                    int i = 0;
                    ComparePokerUI ui = null;
                    for (; i < seatDisplayTotal; i++)
                    {
                        if (isSeatTaken(i) && specialPokerIndexs[i] != 1) //如果这个位置有人
                        {
                            ui = compares[i];
                            // Widget slot 0 shows the running total and slot 1 shows this dun's
                            // score. The next two duns use slots 2 and 3.
                            scoreFinal[i] += scores[i, 0];
                            ui.setScore(scoreFinal[i], 0);
                            ui.setScore(scores[i, 0], 1);
							
                        }
                    }
                }
            }
			else if(state == GameThirtweenTableUIFJ2.SHOW_SECOND)
            {
                sortIndexs = sortShowIndex(1);
                int nextIndex = fillSeatPoker(seatIndex, 2);
                if (nextIndex > -1 && nextIndex < seatDisplayTotal)
                {
                    seatIndex = nextIndex;
                }
                else
                {
                    seatIndex = 0;
					state = SHOW_THIRD;

                    int i = 0;
                    ComparePokerUI ui = null;
                    for (; i < seatDisplayTotal; i++)
                    {
                        if (isSeatTaken(i) && specialPokerIndexs[i] != 1) //如果这个位置有人
                        {
                            ui = compares[i];
                            scoreFinal[i] += scores[i, 1];
                            ui.setScore(scoreFinal[i], 0);
                            ui.setScore(scores[i, 1], 2);
							
                        }
                    }
                }
            }
			else if(state == GameThirtweenTableUIFJ2.SHOW_THIRD)
            {
                sortIndexs = sortShowIndex(2);
                int nextIndex = fillSeatPoker(seatIndex, 3);
                if (nextIndex > -1 && nextIndex < seatDisplayTotal)
                {
                    seatIndex = nextIndex;
                }
                else
                {
                    seatIndex = 0;
					state = SHOW_SPECIAL;

                    int i = 0;
                    ComparePokerUI ui = null;
                    for (; i < seatDisplayTotal; i++)
                    {
                        if (isSeatTaken(i) && specialPokerIndexs[i] != 1) //如果这个位置有人
                        {
                            ui = compares[i];
                            scoreFinal[i] += scores[i, 2];
                            ui.setScore(scoreFinal[i], 0);
                            ui.setScore(scores[i, 2], 3);
							
                        }
                    }

                }
            }
			else if(state == GameThirtweenTableUIFJ2.SHOW_SPECIAL)
            {
                // Special scores are computed only now, but the kills they record were already
                // counted in specialCanFire mode because killRecord was allocated in READY.
                int[] specialScores;
                if (isZhuangMode())
                {
                    specialScores = calculateSpecialScore_zhuang();
                }
                else
                {
                    specialScores = calculateSpecialScore();
                }
                int i = 0;
                ComparePokerUI ui = null;
                for (; i < seatDisplayTotal; i++)
                {
                    if (isSeatTaken(i)) //如果这个位置有人
                    {
                        ui = compares[i];
                        scoreFinal[i] += specialScores[i];
                        // Special seats swap their compare widget for the special widget. It shows
                        // the total, the hand, the type animation and sound. Normal seats only
                        // refresh their total.
                        if (specialPokerIndexs[i] == 1)
                        {
                            compares[i].showSpecialEffect(false);
                            //特牌显示
                            compares[i].gameObject.SetActive(false);
                            specials[i].gameObject.SetActive(true);

                            specials[i].setScore(scoreFinal[i]);
                            
                            int index = SeatUtils.getDataIndexByDisplayIndex(i, GameTable.instance.getMySeatIndex(), seatDisplayTotal);
                            MsgPokerCombination[] combs = PokerCominationData.instance.getSeatPokerCombinations(index);
                            foreach (MsgPokerCombination comb in combs)
                            {
                                if (comb.tag == 0)
                                {

                                    specials[i].setPokerType( comb.pokers , comb.type);
                                    if (pokerTypeAnim != null)
                                    {
                                        pokerTypeAnim.showTag(comb.type);
                                    }
                                    playerPokerSound(comb.type, GameDataCenter.getUserID(), GameTable.instance.getMySeatIndex());
                                }
                            }
                        }
                        else
                        {
                             ui.setScore(scoreFinal[i], 0);
                        }
					}
                }
																							
				// Kills were counted during READY and here. With none recorded, the sequence goes
				// to the kill-all step if a seat swept everyone, or else to the result after 1 s.
				// Otherwise it replays kills one per frame.
				addIndex = 0;
				killAllIndex= 0;
				checkKillAll();
				if(killCount < 1 ){
					if(aoe!= -1){
						state = SHOW_KILL_ALL;
					}else{
				        tempInterval = 1;
						state = SHOW_RESULT;
					}
				}else{
					state = SHOW_ADD;
				}
				
            }
			else if(state == GameThirtweenTableUIFJ2.SHOW_ADD)
            {
				
				
				// Replays the next recorded kill. fire and hit stay 0 if no usable record is
				// found, which ends the replay.
				uint fire = 0 ;
				uint hit = 0 ;
				
				// Scans forward from addIndex for a record whose high half is nonzero, takes it
				// and advances past it so the next frame continues from there.
				while(addIndex < killCount)
				{
					fire = killRecord[addIndex] & 0xFFFF0000;
					if(fire > 0){
					   fire = fire >> 16;
					   hit = (killRecord[addIndex] & 0x0000FFFF);
					   addIndex ++;
					   break;
					}else{
						// A zero record followed by another record with a zero high half ends the
						// replay early, leading to kill-all or the result.
						if( (killRecord[addIndex + 1] & 0xFFFF0000) == 0 )
						{
							if(aoe!= -1){
								state = SHOW_KILL_ALL;
							}else{
						        tempInterval = 1;
						        state = SHOW_RESULT;
							}
							return;
						}
					}
					addIndex ++;
				}
				
				// Reaching the end without a record leads to kill-all, or to the result after a 2
				// s delay.
				if(fire == 0){
					if(aoe!= -1){
						state = SHOW_KILL_ALL;
					}else{
				        tempInterval = 2;
						state = SHOW_RESULT;
					}
					return;
				}
				
				// Removes the +1 offset that addKill added, giving display indices. For example,
				// 0x00030001 gives fire 2 and hit 0.
				fire = fire - 1 ;
				hit = hit - 1 ; 

                // In zhuang mode a kill moves one point from the hit seat to the firing seat.
                // Otherwise the pair's net result is added again and then doubled: with
                // pkScores[0,1] = 3, seat 0 gains 3, seat 1 loses 3, and the pair becomes 6 / -6
                // for any later kill-all.
                if (isZhuangMode())
                {
                    scoreFinal[fire]++;
                    scoreFinal[hit]--;
                }
                else
                {
                    scoreFinal[fire] += pkScores[fire, hit];
                    scoreFinal[hit] += pkScores[hit, fire];

                    pkScores[fire, hit] *= 2;
                    pkScores[hit, fire] *= 2;
                }
				
				// The effect plays on whichever widget of the seat is visible, compare or special.
				// The direction code comes from getDir.
				ComparePokerUI ui = compares[fire];
				int dir = getDir(fire,hit);
				if( ui.gameObject.activeSelf )
                {
				    ui.fire(dir);
                    ui.fireToEffect((int)hit);
				    ui.setScore(scoreFinal[fire], 0);	
				} else if (specials[fire].gameObject.activeSelf) {
                    specials[fire].fire(dir);
                    specials[fire].fireToEffect((int)hit);
                    specials[fire].setScore(scoreFinal[fire]);
                }
				
				ui = compares[hit];
				if( ui.gameObject.activeSelf )
                {
				    ui.hit(3);
				    ui.setScore(scoreFinal[hit], 0);			
                }
                else if (specials[hit].gameObject.activeSelf)
                {
                    specials[hit].hit();
                    specials[hit].setScore(scoreFinal[hit]);
                }
				
				
            }
			else if(state == GameThirtweenTableUIFJ2.SHOW_KILL_ALL){

				// The banner, sound and effect play only on the first kill-all frame, while
				// killAllIndex is still 0 as set in SHOW_SPECIAL.
				if(killAllIndex == 0){
					
					ComparePokerUI ui = compares[aoe];
					if(ui!=null && ui.pokerTypeShow != null) ui.pokerTypeShow.showTag(-2);
					
					gameSoundPlayer.playTagSound((int)TableSound.KILL_ALL,GameDataCenter.getUserID(),GameTable.instance.getMySeatIndex(),-1);
					
					if(killAllEffect != null){
						killAllEffect.gameObject.SetActive(true);
					}
					
				}
				
				// Activates one effect per frame for the next taken seat other than aoe, and
				// leaves killAllIndex on the following taken seat. With aoe 0 and seats 1 to 3
				// taken, the frames light seats 1, 2 and 3, and the third frame sets killAllIndex
				// to -1.
				if(baozhaEffectList != null && baozhaEffectList.Length > 0){
					int len = baozhaEffectList.Length;
					int temp = 0;
					while(killAllIndex < len)
					{
						if(aoe != killAllIndex && isSeatTaken(killAllIndex)){
							if( temp == 0 ){
								baozhaEffectList[killAllIndex].gameObject.SetActive(true);
							}else if( temp == 1){
								break;
							}
							temp ++;
						}
						killAllIndex ++;
					}
					if(killAllIndex >= len){
					    killAllIndex = -1;
					}
				}else{
					killAllIndex = -1;
				}
				
				
				// After the last effect, each other taken seat settles with aoe: the pair result
				// is added once more and then doubled, and both widgets are refreshed.
				if(killAllIndex == -1){
					for (int i = 0; i < seatDisplayTotal; i++)
						{
							if (isSeatTaken(i) && aoe != i) 
							{
								scoreFinal[aoe] += pkScores[aoe, i];
								scoreFinal[i] += pkScores[i, aoe]; 
								
								pkScores[aoe, i] *= 2;
								pkScores[i, aoe] *= 2;
                                
                                if (compares[i].gameObject.activeSelf)
                                {
								    compares[i].setScore(scoreFinal[i], 0);	
                                }
                                else if(specials[i].gameObject.activeSelf)
                                {
                                    specials[i].setScore(scoreFinal[i]);
                                }
								
								if(compares[aoe].gameObject.activeSelf )
                                {
								    compares[aoe].setScore(scoreFinal[aoe], 0);	
                                }
                                else if (specials[aoe].gameObject.activeSelf)
                                {
                                    specials[aoe].setScore(scoreFinal[aoe]);
                                }
							}
						}
                     
					 // Holds the scores on screen for 3 s before the result. Between effect frames
					 // the delay is 1 s.
					 tempInterval = 3;
					 state = SHOW_RESULT;
				}else{
				    tempInterval = 1;
				}
				
			}
			else if(state == GameThirtweenTableUIFJ2.SHOW_RESULT)
            {
				// Shows the result once. toResult sets state to NONE or to SHOW_FINAL_RESULT.
				toResult();
            }
            else if (state == GameThirtweenTableUIFJ2.SHOW_FINAL_RESULT)
            {
                // Reached 3 s after toResult when a settlement arrived during the round. The
                // sequence then stops.
                if (finalGameAccountPanel != null)
                {
                    finalGameAccountPanel.gameObject.SetActive(true);
                }
                state = GameThirtweenTableUIFJ2.NONE;
            }
		}

        /// <summary>
        /// Set by setGameEndStat and cleared by onNewGame. It decides whether toResult schedules
        /// the final panel.
        /// </summary>
        private bool isShowFinalResult = false;

		/// <summary>
		/// Ends the comparison. It shows the ready button and the account panel and restarts the
		/// timer, then frees the kill and score data.
		/// </summary>
		private void toResult()
		{
            if (readyBtn != null)
            {
                readyBtn.gameObject.SetActive(true);
            }
            //这里开始结算
            onGameAccount();
            dtime = 0;
            // dtime was reset just above, so SHOW_FINAL_RESULT runs 3 s after this point.
            if (isShowFinalResult )
            {
                tempInterval = 3;
                state = GameThirtweenTableUIFJ2.SHOW_FINAL_RESULT;
            }
            else
            {
                state = GameThirtweenTableUIFJ2.NONE;
            }
			
            killRecord = null;
            killCount = 0;
            scores = null;
            addIndex = 0;
            addKeys = null;
            ThirtweenGameData.instance.dispatchOnPokerPKEnd();
		}
		
		/// <summary>
		/// Caps special scores in zhuang mode: 10 becomes 8, 5 becomes 4, 8 stays 8, and 0 or
		/// negatives pass unchanged. In other modes the score is returned as is.
		/// </summary>
		private int upLimitSwitch(int score){
			if(isZhuangMode())
            {
                if (score > 8)
                {
                    score = 8;
                }
                if (score < 8 && score > 0)
                {
                    score = 4;
                }
            }
			return score;
		}

        /// <summary>
        /// Position of the kill-all effect walk. 0 means the first frame and -1 means finished.
        /// </summary>
        private int killAllIndex = -1;
        /// <summary>
        /// Display index of the seat that took a kill against every other seat, or -1.
        /// </summary>
        private int aoe = -1;
		/// <summary>
		/// Finds the kill-all seat. This applies only outside zhuang mode with at least 3 seats
		/// taken: the first normal seat whose kill count equals seatTotal-1. For example, with 4
		/// seats a seat needs 3 kills.
		/// </summary>
		private void checkKillAll(){
			
			aoe =-1;
			if(isZhuangMode()||seatTotal<3){
				return;
			}
			
			int i =0;
			int temp =0;
			for(; i < seatDisplayTotal; i++)
			{
				temp = killNum[i];
				if( specialPokerIndexs[i] != 1 && temp == (seatTotal-1)) {
					aoe = i;
					break;
				}
			}
		}

        /// <summary>
        /// When true, a special-hand win in pkSpecial also records a kill for the replay step.
        /// </summary>
        bool specialCanFire = false;
		
		/// <summary>
		/// Bubble sort of display indices by compareScore for dun index dun. Each pass moves the
		/// smaller value toward the front. With dun scores [3, -2, -1, 0] and seat 4 empty, the
		/// result is [1, 2, 3, 0, 4].
		/// </summary>
		private int[] sortShowIndex(int dun){
			int[] result = new int[seatDisplayTotal];
			int i =0;
			for(; i < seatDisplayTotal; i++)
			{
                result[i] = i;
			}
			
			int temp =0;
            i = 0;
			for(i = 0; i < seatDisplayTotal - 1; i++)
			{
                temp = seatDisplayTotal - 1;
				for(; temp > i; temp--)
				{
					if(compareScore(result[temp], result[temp-1], dun) < 0) {
						 int mtemp = result[temp];
						result[temp] = result[temp - 1];
						result[temp-1]= mtemp;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Negative puts i before j. Two taken seats compare by dun score, a taken seat goes before
		/// an empty one, and an empty i returns 1 so it is never moved forward.
		/// </summary>
		private int compareScore(int i, int j, int dun){
			if(isSeatTaken(i)){
                if (isSeatTaken(j))
                {
				    return scores[i, dun] - scores[j, dun];
                }
                else
                {
                    return -1;
                }
			}
			return 1;
		}
		
        //获取火和方向
		private int getDir(uint firei, uint hiti){
			if(firei == 0)
            {
				if(hiti == 1)
                {
					return 1;
				}
				else if(hiti == 2)
                {
					return 4;
				}
				else if(hiti == 3)
                {
					return 6;
				}
			}
			else if(firei == 1)
            {
				if(hiti == 0)
                {
					return 7;
				}
				else if(hiti == 2)
                {
					return 6;
				}
				else if(hiti == 3)
                {
					return 3;
				}
			}
			else if(firei == 2)
            {
				if(hiti == 0){
					return 5;
				}else if(hiti == 1){
					return 2;
				}else if(hiti == 3){
					return 7;
				}
			}
			else if(firei == 3)
            {
				if(hiti == 0){
					return 2;
				}else if(hiti == 1){
					return 0;
				}else if(hiti == 2){
					return 1;
				}
			}
			return 0;
		}

        //播放音效
        private void playerPokerSound(int pokerType,int userId ,int seatIndex)
        {
            // Picks the sound tag for a hand type. With mapping on, the first matching key's value
            // is used, or the type itself if no key matches or the value is out of range.
            // Otherwise the switch merges pairs of types into one tag (8 and 16 play 16, 65 plays
            // 64), and types not listed play nothing.
            if (openSoundMapping)
            {
                int soundType = pokerType;
                if (soundMappingKey != null && soundMappingValue != null)
                {
                    int index = -1;
                    int len = soundMappingKey.Length;
                    for (int i = 0; i < len;i++)
                    {
                        if (soundMappingKey[i] == pokerType)
                        {
                            index = i;
                            break;
                        }
                    }
                    if (index != -1 && index < soundMappingValue.Length)
                    {
                        soundType = soundMappingValue[index];
                    }
                }

                pokerSoundPlayer.playTagSound(soundType, userId, seatIndex, -1);
            }
            else
            {
                switch (pokerType)
                {
                    case 2:
                    case 4:
                        pokerSoundPlayer.playTagSound(4, userId, seatIndex, -1);
                        break;
                    case 8:
                    case 16:
                        pokerSoundPlayer.playTagSound(16, userId, seatIndex, -1);
                        break;
                    case 32:
                        pokerSoundPlayer.playTagSound(32, userId, seatIndex, -1);
                        break;
                    case 64:
                    case 128:
                        pokerSoundPlayer.playTagSound(128, userId, seatIndex, -1);
                        break;
                    case 256:
                    case 512:
                        pokerSoundPlayer.playTagSound(512, userId, seatIndex, -1);
                        break;
                    case 1024:
                    case 2048:
                        pokerSoundPlayer.playTagSound(2048, userId, seatIndex, -1);
                        break;
                    case 4096:
                        pokerSoundPlayer.playTagSound(4096, userId, seatIndex, -1);
                        break;
                    case 8192:
                        pokerSoundPlayer.playTagSound(8192, userId, seatIndex, -1);
                        break;
                    case 32768:
                    case 16384:
                        pokerSoundPlayer.playTagSound(32768, userId, seatIndex, -1);
                        break;
                    case 65:
                        pokerSoundPlayer.playTagSound(64, userId, seatIndex, -1);
                        break;
                    case 4097:
                        pokerSoundPlayer.playTagSound(4096, userId, seatIndex, -1);
                        break;
                    case 8193:
                        pokerSoundPlayer.playTagSound(8192, userId, seatIndex, -1);
                        break;
                    case 32769:
                        pokerSoundPlayer.playTagSound(32768, userId, seatIndex, -1);
                        break;
                    case 131072:
                        pokerSoundPlayer.playTagSound(131072, userId, seatIndex, -1);
                        break;
                    case 262144:
                        pokerSoundPlayer.playTagSound(262144, userId, seatIndex, -1);
                        break;
                    case 524288:
                        pokerSoundPlayer.playTagSound(524288, userId, seatIndex, -1);
                        break;
                    case 268435456:
                    case 536870912:
                        pokerSoundPlayer.playTagSound(268435456, userId, seatIndex, -1);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the first combination of the seat whose tag equals dun, as a new PokerType. Tag
        /// 0 is the special hand and tags 1..3 are the duns. It returns null when there is none or
        /// the seat has no combinations.
        /// </summary>
        private PokerType getSeatPokerType(int displayIndex, int dun)
        {
            int index = SeatUtils.getDataIndexByDisplayIndex(displayIndex, GameTable.instance.getMySeatIndex(), seatDisplayTotal);
            MsgPokerCombination[] combs = PokerCominationData.instance.getSeatPokerCombinations(index);
            if (combs != null)
            {
                foreach (MsgPokerCombination comb in combs)
                {
                    if (comb.tag == dun)
                    {
                        return new PokerType(){ pokers = comb.pokers, type= comb.type };
                    }
                }
            }
            return null;
        }

        //是否有人做上
        private bool isSeatTaken(int index)
        { 
            // A display seat counts as taken when PokerCominationData holds cards for its data
            // seat.
            int mySeatIndex = GameTable.instance.getMySeatIndex();
            int dataIndex = SeatUtils.getDataIndexByDisplayIndex(index, mySeatIndex, seatDisplayTotal);
            if (PokerCominationData.instance.hasPokerAtSeatIndex(dataIndex))
            {
                return true;
            }
            return false;
        }
						
        /// <summary>
        /// Reveals dun dun for the seat at position _seatIndex of sortIndexs. It returns the next
        /// sorted position with a taken seat, or -1 when none is left, which ends the dun. Empty
        /// seats and special seats are passed over in the same call by recursing to the next
        /// position.
        /// </summary>
        private int fillSeatPoker(int _seatIndex, int dun)
        {
			int displayIndex = sortIndexs[_seatIndex];
            ComparePokerUI ui = compares[displayIndex];
            if(ui != null){
                if (isSeatTaken(displayIndex))
                {
                    int index = SeatUtils.getDataIndexByDisplayIndex(displayIndex, GameTable.instance.getMySeatIndex(), seatDisplayTotal);
                    MsgPokerCombination[] combs = PokerCominationData.instance.getSeatPokerCombinations(index);
                    foreach (MsgPokerCombination comb in combs)
                    {
                        // A special hand found before the matching dun stops the search for this
                        // seat. That outcome depends on the order of the combinations array.
                        if (comb.tag == 0)
                        {
                            specialPokerIndexs[displayIndex] = 1;
                            break;
                        }
                        if (comb.tag == dun)
                        {
                            ui.showPokserByIndex(comb.pokers, dun - 1);
                            ui.setPokerType(comb.type , dun -1);
                            playerPokerSound(ThirtweenPokerType.pokerTypeChange(comb.type, dun),GameDataCenter.getUserID(), GameTable.instance.getMySeatIndex());


                            // The next position may point at a special seat. The next frame's call
                            // then skips it by recursion.
                            return findNextSeatIndex(_seatIndex);
                        }
                    }
                     
                }

                // Recursion ends at the last position, so the depth is at most seatDisplayTotal.
                if (_seatIndex < seatDisplayTotal - 1)
                {
                    return fillSeatPoker(_seatIndex + 1, dun);
                }
            }

            return -1;
        }

        /// <summary>
        /// Walks sortIndexs after seatIndex for the first taken seat and returns its position, or
        /// -1 at the end. It does not check for special seats.
        /// </summary>
        private int findNextSeatIndex(int seatIndex)
        {
            if (sortIndexs != null && seatIndex + 1 < sortIndexs.Length)
            {
                int displayIndex = sortIndexs[seatIndex + 1];
                if (isSeatTaken(displayIndex))
                {
                    return seatIndex + 1;
                }
                else
                {
                    return findNextSeatIndex(seatIndex + 1);
                }                
            }
            return -1;
        }

        /// <summary>
        /// Compares the zhuangIndex seat with each other display seat once. With zhuangIndex 2 and
        /// 5 seats, j takes 0, 1, 3 and 4; with zhuangIndex 4, j takes 0 to 3 and then jumps past
        /// 4. It returns null when there is no zhuang seat.
        /// </summary>
        private int[,] calculateScore_zhuang()
        {
            if (zhuangIndex == -1)
            {
                return null;
            }

            int[,] scores = new int[seatDisplayTotal, 3];
            int i = zhuangIndex;
            int j = (i == 0 ? 1 : 0);
            while (j < seatDisplayTotal)
            {
                pk3Dun(i, j, scores);
                j++;
                if (j == i)
                {
                    j++;
                }
            }

            return scores;
        }

        /// <summary>
        /// Compares two taken seats dun by dun. Each won dun moves the winner's type score from
        /// loser to winner in scores and pkScores, and a 3-0 sweep records a kill.
        /// </summary>
        private void pk3Dun(int i, int j, int[,] scores)
        {
            if (isSeatTaken(i) && isSeatTaken(j))
            {
                // Duns won minus duns lost. Ties leave it unchanged, so a 2 wins and 1 tie pair
                // scores 2 and records no kill.
                int pkCount = 0; //赢的墩数
                int dun = 0;
                for (; dun < 3; dun++)
                {

                    PokerType pt1 = getSeatPokerType(i, dun + 1);
                    PokerType pt2 = getSeatPokerType(j, dun + 1);
                    if (pt1 != null && pt2 != null)
                    {
                        int result = ThirtweenPokerTypeCheckerFJ.instance.pk(pt1, pt2, ThirtweenSorter.instance);
                        int score =0;
                        int pokerType = 0;
                        if (result > 0)
                        {
                            pokerType = pt1.type;
                            // A winning first dun whose type has bit 64, or a second dun whose
                            // type shares a bit with 45062, is scored as that type with bit 0 set.
                            // The provider, or ThirtweenPokerType when no provider is assigned,
                            // gives the score.
                            if (dun == 0 && (pt1.type & 64) > 0)
                            {
                                pokerType |= 1;
                            }
                            else if (dun == 1 && (pt1.type & 45062) > 0)
                            {
                                pokerType |= 1;
                            }
                            score = scoreProvider != null?scoreProvider.getScoreByPokertype(pokerType): ThirtweenPokerType.getScoreByPokertype(pokerType);
                            scores[i, dun] += score;
                            scores[j, dun] -= score;
                            // pkScores records the same amount per pair, so kills and kill-all can
                            // later replay exactly this pair's result.
                            pkScores[i, j] += score;
                            pkScores[j, i] -= score;
                            pkCount++;
                        }
                        else if (result < 0)
                        {
                            pokerType = pt2.type;
                            if (dun == 0 && (pt2.type & 64) > 0)
                            {
                                pokerType |= 1;
                            }
                            else if (dun == 1 && (pt2.type & 45062) > 0)
                            {
                                pokerType |= 1;
                            }
                            score = scoreProvider != null ? scoreProvider.getScoreByPokertype(pokerType) : ThirtweenPokerType.getScoreByPokertype(pokerType);
                            scores[i, dun] -= score;
                            scores[j, dun] += score;
                            pkScores[i, j] -= score;
                            pkScores[j, i] += score;
                            pkCount--;
                        }
                    }
                }

                // 3 means i won all three duns and -3 means j did; the sweep is credited to the
                // winner.
                if (pkCount == 3)//3:0完胜，杀
                {
                    addKill(i, j);
                }

                if (pkCount == -3)
                {
                    addKill(j, i);
                }
            }
        }

        /// <summary>
        /// Runs pk3Dun once for every unordered seat pair. With 5 seats the pairs are (0,1) to
        /// (0,4), then (1,2) to (1,4), and so on up to (3,4): 10 in all.
        /// </summary>
        private int[,] calculateScore2()
        {
            int[,] scores = new int[seatDisplayTotal, 3];
            int i = 0;
            int j = i + 1;

            while (i < seatDisplayTotal - 1)
            {
                pk3Dun(i, j, scores);
                if (j < seatDisplayTotal - 1)
                {
                    j++;
                }
                else
                {
                    i++;
                    j = i + 1;
                }
            }

            return scores;
        }

        /// <summary>
        /// Per-dun pairwise scores for one dun number (1..3), using the same pair walk as
        /// calculateScore2. It updates only the returned array, not pkScores or kills. A winning
        /// dun-1 type of exactly 64 scores as 65, and in the j-wins branch dun-2 types 4096, 8192
        /// and 32768 get the same +1.
        /// </summary>
        private int[] calculateScore(int dun)
        {
            int[] scores = new int[seatDisplayTotal];
            int i = 0;
            int j = i + 1;
            while (i < seatDisplayTotal - 1)
            {
                if (isSeatTaken(i) && isSeatTaken(j))
                {
                    PokerType pt1 = getSeatPokerType(i, dun);
                    PokerType pt2 = getSeatPokerType(j, dun);
                    if (pt1 != null && pt2 != null)
                    {
                        int result = ThirtweenPokerTypeCheckerFJ.instance.pk(pt1, pt2, ThirtweenSorter.instance);
                        int score = 0;
                        int pokerType = 0;
                        if (result > 0)
                        {
                            pokerType = pt1.type;
                            if (dun == 1 && pt1.type == 64)
                            {
                                pokerType++;
                            }
                            score = scoreProvider != null?scoreProvider.getScoreByPokertype(pokerType): ThirtweenPokerType.getScoreByPokertype(pokerType)  ;
                            scores[i] += score;
                            scores[j] -= score;

                        }
                        else if (result < 0)
                        {
                            pokerType = pt2.type;
                            if (dun == 1 && pt2.type == 64)
                            {
                                pokerType++;
                            }
                            else if (dun == 2)
                            {
                                if (pt2.type == 4096 || 
                                    pt2.type == 8192 ||
                                    pt2.type == 32768)
                                {
                                    pokerType++;
                                }
                            }
                            score = scoreProvider != null ? scoreProvider.getScoreByPokertype(pokerType) : ThirtweenPokerType.getScoreByPokertype(pokerType);
                            scores[i] -= score;
                            scores[j] += score;
                        }
                    }
                }

                if (j < seatDisplayTotal - 1)
                {
                    j++;
                }
                else
                {
                    i++;
                    j = i + 1;
                }
            }

            return scores;
        }

        /// <summary>
        /// Scores the special hands of two taken seats. When both have one, the pk winner takes its
        /// bonus-adjusted, capped type score; when only one has one, that seat wins outright. Ties
        /// and seats without a special hand score nothing.
        /// </summary>
        private void pkSpecial(int i, int j, int[] scores)
        {
            if (isSeatTaken(i) && isSeatTaken(j))
            {
                PokerType p1 = getSeatPokerType(i, 0);
                PokerType p2 = getSeatPokerType(j, 0);
                int score = 0;
                int pokerType =0;
                if (p1 != null && p2 != null)
                {
                    int result = ThirtweenPokerTypeCheckerFJ.instance.pk(p1, p2, ThirtweenSorter.instance);

                    if (result > 0)
                    {
                        pokerType = checkSpecialPokerTypeBonus(p1);
                        score = scoreProvider != null ? scoreProvider.getScoreByPokertype(pokerType) : ThirtweenPokerType.getScoreByPokertype(pokerType);
                        score = upLimitSwitch(score);
                        scores[i] += score;
                        scores[j] -= score;
                        pkScores[i, j] += score;
                        pkScores[j, i] -= score;

                        if (specialCanFire)
                        {
                            addKill(i, j);
                        }
                    }
                    else if (result < 0)
                    {
                        pokerType = checkSpecialPokerTypeBonus(p2);
                        score = scoreProvider != null ? scoreProvider.getScoreByPokertype(pokerType) : ThirtweenPokerType.getScoreByPokertype(pokerType);
                        score = upLimitSwitch(score);
                        scores[i] -= score;
                        scores[j] += score;
                        pkScores[i, j] -= score;
                        pkScores[j, i] += score;

                        if (specialCanFire)
                        {
                            addKill(j, i);
                        }
                    }

                }
                else if (p1 != null)
                {
                    // Only seat i holds a special hand, so it wins without a pk comparison.
                    pokerType = checkSpecialPokerTypeBonus(p1);
                    score = scoreProvider != null ? scoreProvider.getScoreByPokertype(pokerType) : ThirtweenPokerType.getScoreByPokertype(pokerType);
                    score = upLimitSwitch(score);
                    scores[i] += score;
                    scores[j] -= score;
                    pkScores[i, j] += score;
                    pkScores[j, i] -= score;

                    if (specialCanFire)
                    {
                        addKill(i, j);
                    }
                }
                else if (p2 != null)
                {
                    pokerType = checkSpecialPokerTypeBonus(p2);
                    score = scoreProvider != null ? scoreProvider.getScoreByPokertype(pokerType) : ThirtweenPokerType.getScoreByPokertype(pokerType);
                    score = upLimitSwitch(score);
                    scores[i] -= score;
                    scores[j] += score;
                    pkScores[i, j] -= score;
                    pkScores[j, i] += score;

                    if (specialCanFire)
                    {
                        addKill(j, i);
                    }
                }
            }
        }

        /// <summary>
        /// Runs pkSpecial once for every unordered seat pair, in the same order as calculateScore2.
        /// </summary>
        private int[] calculateSpecialScore()
        {
            int[] scores = new int[seatDisplayTotal];
            int i = 0;
            int j = i + 1;

            while (i < seatDisplayTotal - 1)
            {
                pkSpecial(i, j, scores);
                if (j < seatDisplayTotal - 1)
                {
                    j++;
                }
                else
                {
                    i++;
                    j = i + 1;
                }
            }

            return scores;
        }

        /// <summary>
        /// Runs pkSpecial between the zhuang seat and each other seat, in the same j order as
        /// calculateScore_zhuang. It returns null without a zhuang seat.
        /// </summary>
        private int[] calculateSpecialScore_zhuang()
        {
            if (zhuangIndex == -1)
            {
                return null;
            }
            int[] scores = new int[seatDisplayTotal];
            int i = zhuangIndex;
            int j = (i == 0 ? 1 : 0);
            while (j < seatDisplayTotal)
            {
                pkSpecial(i, j, scores);
                j++;
                if (j == i)
                {
                    j++;
                }
            }

            return scores;
        }

        /// <summary>
        /// Raises three special types when the same cards also form a given extra type. For
        /// example, 131072 with a 32768 hand inside scores as 163840. Other types pass unchanged,
        /// and null gives 0.
        /// </summary>
        private int checkSpecialPokerTypeBonus(PokerType pt)
        {
            if (pt != null)
            {
                if (pt.type == 131072)
                {
                    PokerType pt1 = ThirtweenPokerTypeCheckerFJ.instance.checkGetByPokerType(pt.pokers, ThirtweenSorter.instance, 32768, 0);
                    if(pt1 != null)
                        return pt.type + 32768;
                }
                if (pt.type == 262144)
                {
                    PokerType pt1 = ThirtweenPokerTypeCheckerFJ.instance.checkGetByPokerType(pt.pokers, ThirtweenSorter.instance, 32768, 0);
                    if(pt1 != null)
                        return pt.type + 32768;
                }
                if (pt.type == 524288)
                {
                    PokerType pt1 = ThirtweenPokerTypeCheckerFJ.instance.checkGetByPokerType(pt.pokers, ThirtweenSorter.instance, 8192, 0);
                    if (pt1 != null)
                        return pt.type + 8192;
                }

                return pt.type;
            }

            return 0;
        }

        /// <summary>
        /// Packs one kill and counts it for the firing seat. With i = 2 and j = 0 the entry is (3
        /// &lt;&lt; 16) | 1. Each pair is scored at most once per round, so killCount stays within
        /// the pair count.
        /// </summary>
        private void addKill(int i, int j)
        {
            killRecord[killCount] = (uint)((i + 1 << 16) | (j + 1));
            killNum[i] += 1;
            killCount++;
        }

        /// <summary>
        /// True when dun 1 beats dun 2 or dun 2 beats dun 3 under the same pk comparison used for
        /// scoring. Empty seats give false.
        /// </summary>
        private bool checkInvertedOrder(int seatIndex)
        {
            if (isSeatTaken(seatIndex))
            {
                PokerType pt1 = getSeatPokerType(seatIndex, 1);
                PokerType pt2 = getSeatPokerType(seatIndex, 2);
                PokerType pt3 = getSeatPokerType(seatIndex, 3);
                if (ThirtweenPokerTypeCheckerFJ.instance.pk(pt1, pt2, ThirtweenSorter.instance) > 0)
                {
                    return true;
                }
                if (ThirtweenPokerTypeCheckerFJ.instance.pk(pt2, pt3, ThirtweenSorter.instance) > 0)
                {
                    return true;
                }
            }

            return false;
        }
        
        //排序后墩索引
        private int[] sortIndexs;

    }

}
