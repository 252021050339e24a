/*
 * Runs the timed reveal-and-score sequence of a card comparison round for every displayed seat, as
 * a state machine stepped by Update. comparePokerStart works out all pairwise dun and sweep
 * results up front (every seat pair, or only the zhuang seat against each other seat in zhuang
 * mode). onFrame then advances one step per interval: reveal the three duns in ascending score
 * order, settle special combinations, replay recorded sweeps as shots, optionally run a kill-all,
 * and finally open the account panels. Seats are display indexes converted to data indexes through
 * SeatUtils, and cards come from PokerCominationData. Running results live in shared fields
 * (scores, pkScores, scoreFinal, killRecord, killNum) that onNewGame and toResult reset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

using com.priravo.game;
using com.priravo.game.stat;
using com.priravo.game.poker.thirtween;
using com.priravo.game.poker.thirtween.ui;
using com.priravo.game.poker.thirtween.core;
using com.priravo.game.poker.thirtween.fujian1.core;
using com.priravo.game.poker.thirtween.fujian1.ui;
using com.priravo.game.poker.message;
using com.priravo.game.poker.core;
using com.priravo.game.ui;
using com.priravo.game.ui.sound;
using com.priravo.utils;

namespace com.priravo.game.poker.thirtween.fujian1.ui
{
    public class GameThirtweenTableUIFJ : MonoBehaviour
    {
        /// <summary>
        /// Values of state, the step onFrame runs next; NONE stops Update from stepping, and every
        /// other value is greater than NONE.
        /// </summary>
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
        /// Per display seat comparison views, indexed by display index; onFrame and onNewGame read
        /// the first seatDisplayTotal entries, so the array must be at least that long.
        /// </summary>
        [SerializeField]
        public ComparePokerUI[] compares;
        /// <summary>
        /// Per display seat views shown in place of compares for seats holding a special
        /// combination, with the same indexing and length rule as compares.
        /// </summary>
        [SerializeField]
        public SpecialPokerUI[] specials;
        /// <summary>
        /// Number of display seats handled; it sizes every per-seat array built in onFrame and
        /// bounds every seat loop.
        /// </summary>
        [SerializeField]
        private int seatDisplayTotal = 5;
        /// <summary>
        /// Face-down card piles; entries 0 to seatDisplayTotal - 2 are hidden once comparison
        /// starts and shown again on a new game.
        /// </summary>
        [SerializeField]
        public PokerList[] pokerShowBgList;

        [SerializeField]
        private UIGameAccountPanel gameAccountPanel;
        [SerializeField]
        private UIGameSeatSettlement finalGameAccountPanel;
        [SerializeField]
        private GameObject readyBtn;

        /// <summary>
        /// Game data captured in Start; event subscriptions use this instance, while seat status
        /// reads call GamePokerData.getCurrent() again.
        /// </summary>
        private GamePokerData current;

        [SerializeField]
        private TagSoundPlayer gameSoundPlayer;
        [SerializeField]
        private TagSoundPlayer pokerSoundPlayer;
        /// <summary>
        /// Parallel arrays used by playerPokerSound when openSoundMapping is set: the value at the
        /// position of the first matching key replaces the combination type as the sound tag.
        /// </summary>
        [SerializeField]
        private int[] soundMappingKey;
        [SerializeField]
        private int[] soundMappingValue;
        [SerializeField]
        private bool openSoundMapping = false;


        [SerializeField]
        private Image comparePokerStartImg;
        [SerializeField]
        private UIDisplayTagSwitch pokerTypeAnim;
        /// <summary>
        /// Optional score table; when null, every score lookup falls back to
        /// ThirtweenPokerType.getScoreByPokertype.
        /// </summary>
        [SerializeField]
        private ThirtweenPokerTypeScoreProvider scoreProvider;
        [SerializeField]
        private GameObject killAllEffect;
        /// <summary>
        /// Per display seat effects shown one seat per step during SHOW_KILL_ALL, passing over the
        /// aoe seat and seats without cards.
        /// </summary>
        [SerializeField]
        public GameObject[] baozhaEffectList;
        /// <summary>
        /// Optional shot animation; daQiang sets its tag and moves it to the attacker, and
        /// onNewGame resets it to tag 0.
        /// </summary>
        public UIDisplayTagSwitch daQiangAnim;

        /// <summary>
        /// When true, special-combination wins in pkSpecial are also recorded as shots through
        /// addKill.
        /// </summary>
        private bool specialCanFire;
        /// <summary>
        /// Set by the settlement event and read by toResult to queue SHOW_FINAL_RESULT instead of
        /// stopping.
        /// </summary>
        private bool isShowFinalResult = false;

        /// <summary>
        /// Subscribes to new-game and settlement events and hides both account panels; if account
        /// data already exists when the view starts, the round account is shown straight away.
        /// </summary>
        void Start()
        {
            current = GamePokerData.getCurrent ();
            if (current != null) {
                current.onNewGame += onNewGame;
                if (gameAccountPanel != null) {
                    gameAccountPanel.gameObject.SetActive (false);
                }
                if (current.getGameAccountMul () != null) {
                    onGameAccount ();
                }
            }
            if (finalGameAccountPanel != null) {
                finalGameAccountPanel.gameObject.SetActive(false);
                GameStatatics.instance.onGameStatSettlement += setGameEndStat;
            }
        }

        void OnDestroy() {
            if (current != null) {
                current.onNewGame -= onNewGame;
            } 
            GameStatatics.instance.onGameStatSettlement -= setGameEndStat;
        }

        /// <summary>
        /// Runs when the final settlement arrives; with no comparison playing the panel opens now,
        /// otherwise toResult sees the flag and opens it after a 3 second delay.
        /// </summary>
        void setGameEndStat() {
            isShowFinalResult = true;
            if (state == NONE) {
                if (finalGameAccountPanel != null) {    
                    finalGameAccountPanel.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Fills and shows the round account panel only while it is hidden, so repeated calls in
        /// one round do not reset its content.
        /// </summary>
        void onGameAccount() {
            if (!gameAccountPanel.isActiveAndEnabled) {
                gameAccountPanel.gameObject.SetActive(true);
                gameAccountPanel.setGameResult (current.getGameAccountMul ());
            }
        }

        /// <summary>
        /// Resets the table for a new round: hides result, comparison and special views, shows the
        /// face-down piles, clears shot and score state and calls dispatchOnPokerPKEnd.
        /// </summary>
        void onNewGame() {
            GLog.log("新游戏开始");
            if (readyBtn != null) {
                readyBtn.gameObject.SetActive(false);
            }
            if (daQiangAnim != null) {
                daQiangAnim.showTag (0);
            }
            gameAccountPanel.setGameResult (null);
            gameAccountPanel.gameObject.SetActive(false);

            int t = 0;
            ComparePokerUI comparePoker = null;
            PokerList pokerList = null;
            for (; t < seatDisplayTotal; t++)
            {
                specials[t].toClear();
                specials[t].gameObject.SetActive(false);
                comparePoker = compares[t];
                comparePoker.toClear();
                comparePoker.gameObject.SetActive(false);
                if (t < seatDisplayTotal - 1) {
                    pokerList = pokerShowBgList[t];
                    pokerList.gameObject.SetActive(true);
                }
            }
            // Removing before adding keeps onGameStatChanged subscribed exactly once, since the
            // READY step removes it while the comparison plays.
            setStateEvent(false);
            setStateEvent(true);
            killRecord = null;
            killCount = 0;
            scores = null;
            addIndex = 0;
            addKeys = null;
            isShowFinalResult = false;
            ThirtweenGameData.instance.dispatchOnPokerPKEnd();
        }

        /// <summary>
        /// Current step of the comparison sequence, one of the constants above.
        /// </summary>
        private int state = NONE;

        /// <summary>
        /// Adds or removes onGameStatChanged on current; nothing happens when Start found no game
        /// data.
        /// </summary>
        void setStateEvent(bool addEvent)
        {
            if (addEvent)
            {
                if (current != null)
                {
                    current.onGameStatChange += onGameStatChanged;
                }
            }
            else {
                if (current != null)
                {
                    current.onGameStatChange -= onGameStatChanged;
                }
            }
        }

        /// <summary>
        /// Handles status updates before comparison: for each display seat from 1 up whose status
        /// has bit 1024 set, the face-down pile is swapped for the comparison view in its ready
        /// state. Display seat t uses pile t - 1, bounded by the pile array length.
        /// </summary>
        void onGameStatChanged(int actionIndex)
        {
            int t = 1;
            for (; t < seatDisplayTotal; t++)
            {
                int seatIndex = SeatUtils.getDataIndexByDisplayIndex (t, GameTable.instance.getMySeatIndex(), seatDisplayTotal);
                int stat = GamePokerData.getCurrent().getSeatPlayerStat(seatIndex);
                if ((stat & 1024) == 1024)
                {
                    ComparePokerUI comparePokerUI = compares[t];
                    if (t - 1 < pokerShowBgList.Length) {
                        PokerList pokerList = pokerShowBgList[t - 1];  
                        if (pokerList != null && pokerList.gameObject != null) {
                            pokerList.gameObject.SetActive(false);
                        }
                    }
                    if (comparePokerUI != null)
                    {
                        comparePokerUI.toReady();
                        comparePokerUI.gameObject.SetActive (true);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first display index whose seat status has bit 1 &lt;&lt; 30 set, or -1 when
        /// none has it; the result becomes zhuangIndex in zhuang mode.
        /// </summary>
        int getZhuangIndex() {
            for (int t = 0; t < seatDisplayTotal; t++)
            {
                int seatIndex = SeatUtils.getDataIndexByDisplayIndex (t, GameTable.instance.getMySeatIndex(), seatDisplayTotal);
                int stat = GamePokerData.getCurrent().getSeatPlayerStat(seatIndex);
                if ((stat & 1073741824) == 1073741824)
                {
                    return t;
                }
            }
            return -1;
        }

        /// <summary>
        /// Zhuang mode is on when bit 0 of game setting 1 is set; it is read again on every call,
        /// so each step sees the current setting.
        /// </summary>
        bool isZhuangMode() {
            int gameMode = GameDataCenter.gameSetting.getData(1);
            if ((gameMode & 1) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resets all views and state, then restarts the comparison from READY with the card data
        /// still held by PokerCominationData.
        /// </summary>
        public void replay() 
        {
            onNewGame();
            comparePokerStart();
        }
            
        /// <summary>
        /// Plays start sound tag 4, allocates the special markers and runs the READY step at once
        /// instead of waiting for the first interval.
        /// </summary>
        public void comparePokerStart()
        {
            GLog.log("开始比牌");
            gameSoundPlayer.playTagSound(4, GameDataCenter.getUserID(), GameTable.instance.getMySeatIndex(), -1);
            if (comparePokerStartImg != null)
            {
                comparePokerStartImg.gameObject.SetActive(true);
            }
            specialPokerIndexs = new int[seatDisplayTotal]; 
            state = READY;
            onFrame();

        }

        float dtime = 0f;
        float tempInterval = 0;
        /// <summary>
        /// Steps the sequence once per interval while state is above NONE; dtime resets after each
        /// step.
        /// </summary>
        public void Update()
        {
            if (state > NONE) {
                dtime += Time.deltaTime;
                // tempInterval overrides the delay for one step only. Example: after SHOW_SPECIAL
                // sets it to 1, the next step waits 1 s; clearing it before onFrame lets that step
                // set a new override, otherwise steps are 0.7 s apart.
                float t = tempInterval != 0 ? tempInterval : interval;
                if (dtime > t) {
                    tempInterval = 0;
                    onFrame();
                    dtime = 0;
                }
            }
        }

        /// <summary>
        /// Runs one step based on state and sets the next one; a state either finishes in one call
        /// or keeps a cursor (seatIndex, addIndex, killAllIndex) so it repeats on the following
        /// steps.
        /// </summary>
        void onFrame()
        {
            if (state == READY)
            {
                // Status updates are ignored during comparison so they cannot reopen ready views
                // over the revealed hands.
                setStateEvent(false);
                int t = 0;
                ComparePokerUI comparePoker = null;
                PokerList pokerList = null;
                scoreFinal = new int[seatDisplayTotal];

                //pk之前预判 特殊 显示相关
                seatTotal = 0;
                specialTotal = 0;
                // qiangTotal is the number of unordered seat pairs, n(n-1)/2: with 5 seats,
                // 4+3+2+1 = 10, which is the capacity of killRecord.
                int temp = seatDisplayTotal;
                int qiangTotal = 0;
                for (; temp > 1; temp--) {
                    qiangTotal += (temp - 1);
                }
                // pkScores[a, b] is what seat a gains from seat b; pk3Dun and pkSpecial always
                // change pkScores[b, a] by the opposite amount, and later doubling keeps the pair
                // opposite.
                pkScores = new int[seatDisplayTotal, seatDisplayTotal];
                killRecord = new uint[qiangTotal];
                killNum = new int[seatDisplayTotal];
                killCount = 0;
                for (; t < seatDisplayTotal; t++)
                {
                    comparePoker = compares[t];
                    if (t< seatDisplayTotal- 1) {
                        pokerList = pokerShowBgList [t];
                        pokerList.gameObject.SetActive (false);
                    }
                    comparePoker.gameObject.SetActive(true);
                    // Only seats holding cards count in seatTotal; a seat with a tag 0 combination
                    // also counts in specialTotal and is marked in specialPokerIndexs.
                    if (comparePoker != null && isSeatTaken(t))
                    {
                        comparePoker.toReady();
                        seatTotal++;
                        int seatIndex = SeatUtils.getDataIndexByDisplayIndex (t, GameTable.instance.getMySeatIndex(), seatDisplayTotal);
                        MsgPokerCombination[] mpcAray = PokerCominationData.instance.getSeatPokerCombinations(seatIndex);
                        foreach (MsgPokerCombination mpc in mpcAray)
                        {
                            //tag 1为默认的前墩，0为特殊，2为中墩，3为末墩
                            if (mpc.tag == 0)
                            {
                                specialPokerIndexs[t] = 1;
                                specialTotal++;
                                comparePoker.showSpecialEffect(true);
                            }
                        }
                    }

                }
                // Every dun and sweep result is computed here before any reveal; later steps only
                // add the stored values to scoreFinal.
                zhuangIndex = -1;
                if (isZhuangMode()) {
                    zhuangIndex = getZhuangIndex();
                    scores = calculateScore_zhuang();
                } else {
                    scores = calculateScore2();
                }

                // Resets the reveal cursor, a position in sortIndexs rather than a seat, used by
                // the three dun steps.
                seatIndex = 0;
                // With fewer than two non-special seats there is nothing to compare dun by dun, so
                // any remaining normal seat shows all three duns at once and the sequence jumps to
                // specials. Example: 3 seats with 2 specials gives 3 - 2 = 1.
                if (seatTotal - specialTotal < 2)
                {
                    t = 0;
                    for (; t < seatDisplayTotal; t++)
                    {
                        if (specialPokerIndexs[t] != 1)
                        {
                            comparePoker = compares[t];
                            if (comparePoker != null && isSeatTaken(t))
                            {
                                int seatIndex = SeatUtils.getDataIndexByDisplayIndex (t, GameTable.instance.getMySeatIndex(), seatDisplayTotal);
                                MsgPokerCombination[] mpcAray = PokerCominationData.instance.getSeatPokerCombinations(seatIndex);
                                foreach (MsgPokerCombination mpc in mpcAray)
                                {
                                    //tag 1为默认的前墩，0为特殊，2为中墩，3为末墩
                                    if (mpc.tag != 0)
                                    {
                                        // Combination tags 1 to 3 are shown in view slots 0 to 2.
                                        comparePoker.showPokserByIndex (mpc.pokers, mpc.tag - 1);
                                    }
                                }
                            } 
                        }
                    }
                    state = SHOW_SPECIAL;
                } else {
                    state = SHOW_FIRST;
                }
            }
            else if (state == SHOW_FIRST)
            {
                // Reveal order for the front dun: sortShowIndex puts the lowest dun score first
                // and empty seats last.
                sortIndexs = sortShowIndex(0);
                // fillSeatPoker returns the next sorted position to reveal, or -1 once the last
                // taken seat is shown; the bounds check treats anything else as the end too.
                int t = fillSeatPoker(seatIndex, 1);
                if (t > -1 && t < seatDisplayTotal)
                {
                    seatIndex = t;
                }
                else {
                    seatIndex = 0;
                    state = SHOW_SECOND;
                    int i = 0;
                    ComparePokerUI comparePoker = null;
                    for (; i < seatDisplayTotal; i++)
                    {
                        if (isSeatTaken(i) && specialPokerIndexs[i] != 1)
                        {
                            comparePoker = compares[i];
                            // After all reveals, each normal seat adds its front dun score to its
                            // total; slot 0 shows the total and slot 1 this dun's score.
                            scoreFinal[i] += scores[i, 0];
                            comparePoker.setScore(scoreFinal[i], 0); 
                            comparePoker.setScore(scores[i, 0], 1); 
                        }
                    }
                }
            }
            else if (state == SHOW_SECOND)
            {
                sortIndexs = sortShowIndex(1);
                int t = fillSeatPoker(seatIndex, 2);
                if (t > -1 && t < seatDisplayTotal)
                {
                    seatIndex = t;
                }
                else {
                    seatIndex = 0;
                    state = SHOW_THIRD;
                    int i = 0;
                    ComparePokerUI comparePoker = null;
                    for (; i < seatDisplayTotal; i++)
                    {
                        if (isSeatTaken(i) && specialPokerIndexs[i] != 1)
                        {
                            comparePoker = compares[i];
                            // Same as the front dun, with scores[i, 1] shown in slot 2.
                            scoreFinal[i] += scores[i, 1];
                            comparePoker.setScore(scoreFinal[i], 0); 
                            comparePoker.setScore(scores[i, 1], 2); 
                        }
                    }
                }
            }
            else if (state == SHOW_THIRD)
            {
                sortIndexs = sortShowIndex(2);
                int t = fillSeatPoker(seatIndex, 3);
                if (t > -1 && t < seatDisplayTotal)
                {
                    seatIndex = t;
                }
                else {
                    seatIndex = 0;
                    state = SHOW_SPECIAL;
                    int i = 0;
                    ComparePokerUI comparePoker = null;
                    for (; i < seatDisplayTotal; i++)
                    {
                        if (isSeatTaken(i) && specialPokerIndexs[i] != 1)
                        {
                            comparePoker = compares[i];
                            // The third dun goes to slot 3, after which special combinations are
                            // settled.
                            scoreFinal[i] += scores[i, 2];
                            comparePoker.setScore(scoreFinal[i], 0); 
                            comparePoker.setScore(scores[i, 2], 3); 
                        }
                    }
                }
            }
            else if (state == SHOW_SPECIAL)
            {

                // Special results come from pkSpecial over every seat pair, or only the zhuang
                // seat against each other seat in zhuang mode.
                int[] sps;
                if (isZhuangMode()) {
                    sps = calculateSpecialScore_zhuang();
                } else {
                    sps = calculateSpecialScore();
                }

                int t = 0;
                ComparePokerUI comparePoker = null;
                for (; t < seatDisplayTotal; t++)
                {
                    if (isSeatTaken(t))
                    {
                        comparePoker = compares[t];
                        // Every taken seat adds its special result, including normal seats that
                        // lost to a special.
                        scoreFinal[t] += sps[t];
                        if (specialPokerIndexs[t] == 1)
                        {
                            // A special seat swaps its comparison view for the special view, which
                            // shows only the running total.
                            compares[t].showSpecialEffect(false);
                            compares[t].gameObject.SetActive(false);
                            specials[t].gameObject.SetActive(true);
                            specials[t].setScore(scoreFinal[t]);
                            int seatIndex = SeatUtils.getDataIndexByDisplayIndex (t, GameTable.instance.getMySeatIndex(), seatDisplayTotal);
                            MsgPokerCombination[] mpcAray = PokerCominationData.instance.getSeatPokerCombinations(seatIndex);
                            foreach (MsgPokerCombination mpc in mpcAray)
                            {
                                //特殊
                                if (mpc.tag == 0)
                                {
                                    specials[t].setPokerType(mpc.pokers, mpc.type);
                                    if (pokerTypeAnim != null) {
                                        pokerTypeAnim.showTag(mpc.type);
                                    }
                                    // The sound is played with GameDataCenter.getUserID() and the
                                    // table's getMySeatIndex(), not the special seat's own data.
                                    playerPokerSound((int)mpc.type, GameDataCenter.getUserID(), GameTable.instance.getMySeatIndex());
                                }
                            }
                        } else {
                            comparePoker.setScore(scoreFinal[t], 0); 
                        }
                    } 
                }

                // Resets the shot cursor and the kill-all cursor before choosing the next state.
                addIndex = 0;

                killAllIndex = 0;
                checkKillAll();
                // With no recorded sweeps the sequence goes to a kill-all if checkKillAll found
                // one, else to the result after 1 s; otherwise the sweeps are replayed as shots
                // first, after sorting with DaQiangSort.
                if (killCount < 1) {
                    if (aoe != -1) {
                        state = SHOW_KILL_ALL;
                    } else {
                        tempInterval = 1f;
                        state = SHOW_RESULT;
                    }

                } else {
                    state = SHOW_ADD;
                    tempInterval = 1f;
                    if (killRecord != null) {
                        Array.Sort(killRecord, new DaQiangSort());
                    }
                }
            }
            else if (state == SHOW_ADD)
            {
                // Each shot step waits 1 s before the next.
                tempInterval = 1f;
                uint from = 0;
                uint to = 0;
                // Scans from addIndex for a record whose upper half, attacker plus one, is
                // nonzero; zero upper halves are unused slots and are passed over. Example:
                // addKill(2, 4) stored 3 << 16 | 5, which decodes to from 3 and to 5, and the
                // decrements below restore display seats 2 and 4.
                while (addIndex < killCount) {
                    from = killRecord[addIndex] & 0xffff0000;
                    if (from > 0) {
                        from >>= 16;
                        to = killRecord[addIndex] & 0xffff;
                        addIndex++;
                        break;
                    }
                    else {
                        // If the following slot is empty as well, the shots are over and the
                        // sequence moves on.
                        if ((killRecord[addIndex+1] & 0xffff0000) == 0) {
                            if (aoe != -1) {
                                state = SHOW_KILL_ALL;
                            } else {
                                tempInterval = 1f;
                                state = SHOW_RESULT;
                            }
                            return;
                        }
                        addIndex++;
                    }
                }
                // from stays 0 when the scan reached killCount without a record, which ends the
                // shots.
                if (from == 0) {
                    if (aoe != -1) {
                        state = SHOW_KILL_ALL;
                    } else {
                        tempInterval = 2f;
                        state = SHOW_RESULT;
                    }
                    return;
                }
                from--;
                to--;
                //计算暗器加分
                if (isZhuangMode()) {
                    // Zhuang mode moves one point from target to attacker per shot.
                    scoreFinal[from]++;
                    scoreFinal[to]--;
                } else {
                    // Outside zhuang mode both seats gain their pairwise pkScores again and those
                    // values double, so a later kill-all on the same pair uses the doubled amount.
                    // Example: 6 and -6 add +6 and -6 now and become 12 and -12.
                    scoreFinal[from] += pkScores[from, to];
                    scoreFinal[to] += pkScores[to, from];
                    pkScores[from, to] *= 2;
                    pkScores[to, from] *= 2;
                }
                //播放开枪动画
                ComparePokerUI attacker = compares[from];
                int dir = getDir(from, to);
                // The attacker animates through whichever view is active: the comparison view for
                // normal seats or the special view for special seats.
                if (attacker.gameObject.activeSelf)
                {
                    GunSoundPlayer.setCurrentTarget(compares[to]);
                    attacker.fire(dir);
                    attacker.fireToEffect((int)to);
                    attacker.setScore(scoreFinal[from], 0);
                } else if (specials[from].gameObject.activeSelf) {
                    specials[from].fire(dir);
                    specials[from].fireToEffect((int)to);
                    specials[from].setScore(scoreFinal[from]);
                }
                // The target's view is updated the same way; only the special view plays a hit.
                attacker = compares[to];
                if (attacker.gameObject.activeSelf)
                {
                    attacker.setScore(scoreFinal[to], 0);
                } else if (specials[to].gameObject.activeSelf) {
                    specials[to].hit();
                    specials[to].setScore(scoreFinal[to]);
                }
                if (daQiangAnim != null) {
                    daQiang (from, to);
                }
                return; 
            }
            else if (state == SHOW_KILL_ALL)
            {
                // The first kill-all step marks the aoe seat with tag -2, plays sound tag 5 and
                // shows the kill-all effect.
                if (killAllIndex == 0) {
                    ComparePokerUI comparePoker = compares[aoe];
                    if (comparePoker != null && comparePoker.pokerTypeShow != null) {
                        comparePoker.pokerTypeShow.showTag(-2);
                    }
                    gameSoundPlayer.playTagSound(5, GameDataCenter.getUserID(), GameTable.instance.getMySeatIndex(), -1);
                    if (killAllEffect != null)
                    {
                        killAllEffect.gameObject.SetActive(true);
                    }
                }
                // Each step shows one explosion and stops at the next eligible seat, so
                // killAllIndex resumes there. Example: aoe 0, seats 1 to 3 taken, four effects:
                // step one shows seat 1 and stops at 2, step two shows 2 and stops at 3, step
                // three shows 3, reaches the end and sets -1.
                if (baozhaEffectList != null && baozhaEffectList.Length > 0) {
                    int length = baozhaEffectList.Length;
                    int c = 0;
                    while (killAllIndex < length) {
                        if (aoe != killAllIndex && isSeatTaken(killAllIndex)) {
                            if (c == 0) {
                                baozhaEffectList [killAllIndex].gameObject.SetActive (true);
                            } else if (c == 1) {
                                break;
                            }
                            c++;
                        } 
                        killAllIndex++;
                    }
                    if (killAllIndex >= length) {
                        killAllIndex = -1;
                    }
                } else {
                    killAllIndex = -1;
                }
                // Once every explosion is shown, the aoe seat collects its pairwise score from
                // each other taken seat once more and those values double; the result follows
                // after 3 s.
                if (killAllIndex == -1) {
                    for (int t = 0; t < seatDisplayTotal; t++)
                    {
                        if (isSeatTaken(t) && aoe != t)
                        {
                            scoreFinal[aoe] += pkScores[aoe, t];
                            scoreFinal[t] += pkScores[t, aoe];
                            pkScores[aoe, t] *= 2;
                            pkScores[t, aoe] *= 2;
                            if (compares[t].gameObject.activeSelf)
                            {
                                compares[t].setScore(scoreFinal[t], 0);
                            } else if (specials[t].gameObject.activeSelf) {
                                specials[t].setScore(scoreFinal[t]);
                            }
                            if (compares[aoe].gameObject.activeSelf)
                            {
                                compares[aoe].setScore(scoreFinal[aoe], 0);
                            } else if (specials[aoe].gameObject.activeSelf) {
                                specials[aoe].setScore(scoreFinal[aoe]);
                            } 
                        }
                    }
                    tempInterval = 3;
                    state = SHOW_RESULT;
                } else {
                    tempInterval = 1;
                }
            }
            else if (state == SHOW_RESULT)
            {
                toResult();
            } else if (state == SHOW_FINAL_RESULT) {
                if (finalGameAccountPanel != null) { 
                    finalGameAccountPanel.gameObject.SetActive(true);
                }
                state = NONE;
            }
        }

        /// <summary>
        /// Chooses one of eight tags for the shot animation from the angle between the two seats'
        /// local positions and places the animation at the attacker.
        /// </summary>
        void daQiang(uint from, uint to) {
            if (compares[from] != null && compares[to] != null) {
                ComparePokerUI comp1 = compares[from];
                ComparePokerUI comp2 = compares[to];
                float angle_rad = Vector3.Angle(comp1.transform.localPosition, comp2.transform.localPosition);
                float angle_deg = angle_rad / Mathf.PI * 180.0f;
                //根据区间得到正确角度，正上方位置为0
                int angle_0 = (int)(angle_deg + 360.0f) % 360;

                //把得到的360计算分解到45度方位改成8个状态
                int angle_f = angle_0 / 45;

                //从正上方位0计算
                int angle_f1 = (angle_f + 1) % 8;
                daQiangAnim.showTag (angle_f1);
                daQiangAnim.transform.localPosition = comp1.transform.localPosition;
            }
        }

        /// <summary>
        /// Ends the comparison: shows the ready button and round account, clears shot and score
        /// data and calls dispatchOnPokerPKEnd, then either stops or, when the settlement already
        /// arrived, shows the final panel after 3 s.
        /// </summary>
        void toResult() { 
            if (readyBtn != null)
            {
                readyBtn.gameObject.SetActive(true);
            }
            onGameAccount();
            dtime = 0;
            if (isShowFinalResult) {
                tempInterval = 3;
                state = SHOW_FINAL_RESULT;
            } else {
                state = NONE;
            }
            killRecord = null;
            killCount = 0;
            scores = null;
            addIndex = 0;
            addKeys = null;
            ThirtweenGameData.instance.dispatchOnPokerPKEnd();
        }

        /// <summary>
        /// In zhuang mode special scores above 8 become 8 and scores from 1 to 7 become 4; 8, zero
        /// and negative scores pass unchanged, as does every score outside zhuang mode. Example: 6
        /// becomes 4, 12 becomes 8.
        /// </summary>
        int upLimitSwitch(int score) {
            if (isZhuangMode()) {
                if (score > 8) {
                    score = 8;
                }
                if (score < 8 && score > 0) {
                    score = 4;
                }
            }
            return score;
        }

        /// <summary>
        /// Display index of the seat that swept every other taken seat, or -1.
        /// </summary>
        int aoe = -1;
        /// <summary>
        /// Position of the next explosion effect in SHOW_KILL_ALL; -1 once all are shown.
        /// </summary>
        int killAllIndex = -1;
        /// <summary>
        /// Picks the first non-special seat whose sweep count equals seatTotal - 1, that is one
        /// sweep per other taken seat. Example: 4 taken seats need 3 sweeps. Zhuang mode and tables
        /// with under 3 taken seats get no kill-all.
        /// </summary>
        void checkKillAll() {
            aoe = -1;

            if (isZhuangMode() || seatTotal < 3) {
                return;
            }

            int t = 0;
            int num = 0;
            for (; t < seatDisplayTotal; t++)
            {
                num = killNum [t];
                if (specialPokerIndexs [t] != 1 && num == seatTotal - 1) {
                    aoe = t;
                    break;
                }
            }
        }

        /// <summary>
        /// Bubble sort of display indexes by compareScore for one dun, ascending; it swaps only on
        /// a negative result, so equal scores keep display order. Example: front dun scores 2, -3,
        /// 1 for seats 0 to 2 give the order 1, 2, 0.
        /// </summary>
        int[] sortShowIndex(int dun)
        {
            int[] r = new int[seatDisplayTotal];
            int t = 0;
            for (; t < seatDisplayTotal; t++)
            {
                r[t] = t;
            }
            int tt = 0;
            for (t = 0; t < seatDisplayTotal - 1; t++)
            {
                tt = seatDisplayTotal - 1;
                for (; tt > t; tt--)
                {
                    if (compareScore(r[tt], r[tt - 1], dun) < 0)
                    {
                        int temp = r[tt];
                        r[tt] = r[tt - 1];
                        r[tt - 1] = temp;
                    }
                }
            } 
            return r;
        }

        /// <summary>
        /// Taken seats compare by their dun score; a taken seat ranks before an empty one and an
        /// empty seat never moves ahead, which keeps empty seats at the end.
        /// </summary>
        int compareScore(int i, int j, int dun) {
            if (isSeatTaken(i))
            {
                if (isSeatTaken(j))
                {
                    return scores[i, dun] - scores[j, dun];
                }
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Fixed direction tags for shots between display seats 0 to 3; any other pair, including
        /// one with seat 4 or a seat with itself, gives 0.
        /// </summary>
        int getDir(uint firei, uint hiti) {
            int dir = 0;
            if (firei == 0) {
                if (hiti == 1) {
                    dir = 1;
                } else if (hiti == 2) {
                    dir = 4;
                } else if (hiti == 3) {
                    dir = 6;
                }
            } else if (firei == 1) {
                if (hiti == 0) {
                    dir = 7;
                } else if (hiti == 2) {
                    dir = 6;
                } else if (hiti == 3) {
                    dir = 3;
                }
            } else if (firei == 2) {
                if (hiti == 0) {
                    dir = 5;
                } else if (hiti == 1) {
                    dir = 2;
                } else if (hiti == 3) {
                    dir = 7;
                }
            } else if (firei == 3) {
                if (hiti == 0) {
                    dir = 2;
                } else if (hiti == 1) {
                    dir = 0;
                } else if (hiti == 2) {
                    dir = 1;
                }
            }
            return dir;
        }

        /// <summary>
        /// Picks a sound tag for a combination type and plays it on pokerSoundPlayer.
        /// </summary>
        void playerPokerSound(int pokerType, int userId, int seatIndex)
        {
            // 如果打开了 牌型音效映射开关, 根据映射配置表播放音效
            // 如果映射配置表的 key包括了当前的 牌型, 会根据key下标获取该下标的 value 播放 对应的 value牌型音效
            if (openSoundMapping)
            {
                int pokerPlayType = pokerType;
                // If either mapping array is null the type itself is played; a key whose position
                // is past the end of the value array is ignored too.
                if (soundMappingKey != null && soundMappingValue != null)
                {
                    int keyIndex = -1;
                    for (int kl = soundMappingKey.Length, key = 0; key < kl; key++) {
                        if (soundMappingKey [key] == pokerType)
                        {
                            keyIndex = key;
                            break;
                        }
                    }
                    if (keyIndex != -1 && keyIndex < soundMappingValue.Length)
                    {
                        pokerPlayType = soundMappingValue [keyIndex];
                    }
                }
                pokerSoundPlayer.playTagSound(pokerPlayType, userId, seatIndex, -1);
            }
            else
            {
                // Without the mapping, related type values share one sound tag, for example 2 and
                // 4 both play tag 4; a type not listed plays nothing.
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
        /// Returns a new PokerType with the cards and type of the first combination whose tag
        /// equals dun for that display seat, or null when there is none; dun 0 gives the special
        /// combination.
        /// </summary>
        PokerType getSeatPokerType(int displayIndex, int dun)
        {
            int seatIndex = SeatUtils.getDataIndexByDisplayIndex (displayIndex, GameTable.instance.getMySeatIndex(), seatDisplayTotal);
            MsgPokerCombination[] mpcAray = PokerCominationData.instance.getSeatPokerCombinations(seatIndex);
            if (mpcAray != null)
            {
                foreach (MsgPokerCombination mpc in mpcAray)
                {
                    if (mpc.tag == dun)
                    {
                        return new PokerType() { pokers = mpc.pokers, type = mpc.type };
                    }
                } 
            }
            return null;
        }
            
        /// <summary>
        /// A display seat counts as taken when PokerCominationData holds cards for its data seat;
        /// this decides which seats join the comparison.
        /// </summary>
        bool isSeatTaken(int index) {
            int mySeatIndex = GameTable.instance.getMySeatIndex ();
            int seatIndex = SeatUtils.getDataIndexByDisplayIndex (index, mySeatIndex, seatDisplayTotal);
            if (PokerCominationData.instance.hasPokerAtSeatIndex(seatIndex))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Cursor into sortIndexs for the dun reveal steps, not a seat number.
        /// </summary>
        int seatIndex = 0;
        /// <summary>
        /// Taken seats, and special seats among them, counted in the READY step.
        /// </summary>
        int seatTotal = 0;
        int specialTotal = 0;
        /// <summary>
        /// 1 marks a display seat holding a special combination; allocated by comparePokerStart.
        /// </summary>
        int[] specialPokerIndexs;
        /// <summary>
        /// Running total per display seat as dun, special, shot and kill-all scores are added.
        /// </summary>
        int[] scoreFinal;
        /// <summary>
        /// Packed sweep records (attacker + 1) &lt;&lt; 16 | (target + 1) written by addKill; zero
        /// is an unused slot.
        /// </summary>
        uint[] killRecord;
        /// <summary>
        /// Number of sweeps each display seat won; checkKillAll compares it with seatTotal - 1.
        /// </summary>
        int[] killNum;
        int killCount = 0;
        // round fst,sec,thd
        int[,] scores;
        int[,] pkScores;
        /// <summary>
        /// Reveal order from sortShowIndex, rebuilt at every dun step.
        /// </summary>
        int[] sortIndexs;
        int zhuangIndex = -1;
        /// <summary>
        /// Default seconds between steps.
        /// </summary>
        float interval = 0.7f;
        //添加逻辑
        int addIndex = 0;
        List<int> addKeys;

        /// <summary>
        /// Reveals one dun for the seat at sorted position _seatIndex and returns the next position
        /// from findNextSeatIndex. If that seat is empty, special or lacks the dun, it recurses to
        /// the next position, so one call can pass over several seats; -1 means nothing was left to
        /// show.
        /// </summary>
        int fillSeatPoker(int _seatIndex, int dun)
        {
            int seatIndex = sortIndexs[_seatIndex];
            ComparePokerUI comparePoker = compares[seatIndex];
            if (comparePoker != null)
            {
                if (isSeatTaken(seatIndex))
                {
                    int realSeatIndex = SeatUtils.getDataIndexByDisplayIndex (seatIndex, GameTable.instance.getMySeatIndex(), seatDisplayTotal);
                    MsgPokerCombination[] mpcAray = PokerCominationData.instance.getSeatPokerCombinations(realSeatIndex);
                    foreach (MsgPokerCombination mpc in mpcAray)
                    {
                        //tag 1为默认的前墩，0为特殊，2为中墩，3为末墩
                        if (mpc.tag == 0)
                        {
                            // Meeting the special combination first marks the seat and leaves it
                            // unrevealed for every dun.
                            specialPokerIndexs[seatIndex] = 1; 
                            break;
                        } 
                        if (mpc.tag == dun)
                        {
                            comparePoker.showPokserByIndex(mpc.pokers, dun - 1);
                            comparePoker.setPokerType(mpc.type, dun - 1);
                            // The sound uses the type adjusted by
                            // ThirtweenPokerType.pokerTypeChange for this dun.
                            playerPokerSound (ThirtweenPokerType.pokerTypeChange(mpc.type, dun), GameDataCenter.getUserID(), GameTable.instance.getMySeatIndex());
                            return findNextSeatIndex(_seatIndex);
                        }

                    }
                }

                if (_seatIndex < seatDisplayTotal - 1)
                {
                    return fillSeatPoker(_seatIndex + 1, dun);
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns the next sorted position whose seat is taken, or -1 past the end; special seats
        /// are not skipped here, fillSeatPoker passes over them.
        /// </summary>
        int findNextSeatIndex(int seatIndex)
        {
            if (sortIndexs != null && seatIndex + 1 < sortIndexs.Length)
            {
                int theIndex = sortIndexs[seatIndex + 1];
                if (isSeatTaken(theIndex))
                {
                    return seatIndex + 1;
                }
                return findNextSeatIndex(seatIndex + 1);
            }
            return -1;
        }

        //庄三乡比牌
        int[,] calculateScore_zhuang()
        {
            // Compares the zhuang seat with every other display index, with j stepping over the
            // zhuang index. Example: zhuang 2 of 5 seats compares with 0, 1, 3 and 4. Returns null
            // when there is no zhuang seat.
            if (zhuangIndex == -1) {
                return null;
            }
            int[,] rounds = new int[seatDisplayTotal,3];
            int i = zhuangIndex;
            int j = (i == 0 ? 1 : 0);
            while (j < seatDisplayTotal) {
                pk3Dun(i, j, rounds);
                j++;
                if (j == i) {
                    j++;
                }
            }
            return rounds;
        }

        //计算三墩
        void pk3Dun(int i, int j, int[,] scores) {
            // Compares three duns between display seats i and j and adds the results to scores and
            // pkScores; ties add nothing, and a seat that wins all three records a sweep with
            // addKill.
            if (isSeatTaken(i) && isSeatTaken(j))
            {
                int worInit = 0;
                for (int w = 0; w < 3; w++) {
                    PokerType fst = getSeatPokerType(i, w + 1);
                    PokerType sec = getSeatPokerType(j, w + 1);
                    if (fst != null && sec != null)
                    {
                        int result = ThirtweenPokerTypeCheckerFJ.instance.pk(fst, sec, ThirtweenSorter.instance);
                        int score = 0;
                        int scoreTipType = 0;
                        if (result > 0)
                        {
                            scoreTipType = fst.type;
                            // The winner's type gets bit 1 set for the front dun when it has bit
                            // 64, or for the middle dun when it shares a bit with 45062, which
                            // changes the score lookup key. Example: front dun type 64 becomes key
                            // 65.
                            if (w == 0 && (fst.type & 64) > 0) {
                                scoreTipType |= 1;
                            } else if (w == 1 && (fst.type & 45062) > 0) {
                                scoreTipType |= 1;
                            }
                            score = scoreProvider != null ? scoreProvider.getScoreByPokertype(scoreTipType) : ThirtweenPokerType.getScoreByPokertype(scoreTipType);
                            // scores rows are display seats and columns duns; each comparison adds
                            // to one seat what it takes from the other.
                            scores[i, w] += score;
                            scores[j, w] -= score;
                            //计算暗器加分
                            pkScores[i, j] += score;
                            pkScores[j, i] -= score;
                            worInit++;
                        } else if (result < 0) {
                            scoreTipType = sec.type;
                            if (w == 0 && (sec.type & 64) > 0) {
                                scoreTipType |= 1;
                            } else if (w == 1 && (sec.type & 45062) > 0) {
                                scoreTipType |= 1;
                            }
                            score = scoreProvider != null ? scoreProvider.getScoreByPokertype(scoreTipType) : ThirtweenPokerType.getScoreByPokertype(scoreTipType);
                            scores[i, w] -= score;
                            scores[j, w] += score;
                            //暗器
                            pkScores[i, j] -= score;
                            pkScores[j, i] += score;
                            worInit--;
                        }
                    }
                }

                // worInit is wins minus losses over three duns, so only a clean 3 to 0 either way
                // reaches 3 or -3; two wins and a tie give 2 and record nothing.
                if (worInit == 3) {
                    addKill(i, j);

                } else if (worInit == -3) {
                    addKill(j, i);

                }
            }
        }
        //计算三墩
        int[,] calculateScore2()
        {
            // Runs pk3Dun on every unordered pair i < j. Example with 3 seats: (0,1), (0,2),
            // (1,2); seats without cards are skipped inside pk3Dun.
            int[,] rounds = new int[seatDisplayTotal,3];
            int i = 0;
            int j = i + 1;
            while (i < seatDisplayTotal - 1)
            {
                pk3Dun (i, j, rounds);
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

            return rounds;
        }

        //计算某一墩位的分数
        int[] calculateScore(int dun)
        {
            int[] r = new int[seatDisplayTotal];
            int i = 0;
            int j = i + 1;
            while (i < seatDisplayTotal - 1)
            {
                if (isSeatTaken(i) && isSeatTaken(j))
                {
                    PokerType fst = getSeatPokerType(i, dun);
                    PokerType sec = getSeatPokerType(j, dun);
                    
                    if (fst != null && sec != null)
                    {
                        int result = ThirtweenPokerTypeCheckerFJ.instance.pk(fst, sec, ThirtweenSorter.instance);
                        int score = 0;
                        //分数标志
                        int scoreTipType = 0;

                        if (result > 0)
                        {
                            scoreTipType = fst.type;
                            if (dun == 1 && fst.type == 64)
                            {
                                scoreTipType++;
                            }

                            score = scoreProvider != null ? scoreProvider.getScoreByPokertype(scoreTipType) : ThirtweenPokerType.getScoreByPokertype(scoreTipType);
                            r[i] += score;
                            r[j] -= score;
                        } 
                        else if (result < 0)
                        {
                            scoreTipType = sec.type;
                            if (dun == 1 && sec.type == 64)
                            {
                                scoreTipType++;
                            } else if (dun == 2) {
                                if (sec.type == 4096) {
                                    scoreTipType++;
                                } else if (sec.type == 8192) {
                                    scoreTipType++;
                                } else if (sec.type == 32768) {
                                    scoreTipType++;
                                }
                            }

                            score = scoreProvider != null ? scoreProvider.getScoreByPokertype(scoreTipType) : ThirtweenPokerType.getScoreByPokertype(scoreTipType);
                            r[i] -= score;
                            r[j] += score;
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

            return r;
        }

        //按照今天大厅牌型播放音乐需求，将这个逻辑拆分出来，专做特殊牌的胜负判断
        void pkSpecial(int i, int j, int[] scores) {
            // Settles special combinations between seats i and j: two specials compare through the
            // checker, a lone special wins outright, and neither does nothing. Scores come from
            // checkSpecialPokerTypeBonus and upLimitSwitch and are applied with opposite signs in
            // scores and pkScores.
            if (isSeatTaken(i) && isSeatTaken(j)) {
                PokerType special1 = getSeatPokerType(i, 0);
                PokerType special2 = getSeatPokerType(j, 0);
                int score = 0;
                int scoreTipType = 0;
                if (special1 != null && special2 != null)
                {
                    int result = ThirtweenPokerTypeCheckerFJ.instance.pk(special1, special2, ThirtweenSorter.instance);
                    if (result > 0)
                    {
                        scoreTipType = checkSpecialPokerTypeBonus(special1);
                        score = scoreProvider != null ? scoreProvider.getScoreByPokertype(scoreTipType) : ThirtweenPokerType.getScoreByPokertype(scoreTipType);
                        score = upLimitSwitch(score);
                        scores[i] += score;
                        scores[j] -= score;
                        //计算暗器加分
                        pkScores[i, j] = pkScores[i, j] + score;
                        pkScores[j, i] = pkScores[j, i] - score;

                        // Special wins become shots only when specialCanFire is set.
                        if (specialCanFire)
                        {
                            addKill(i, j);
                        }
                    } else if (result < 0) {
                        scoreTipType = checkSpecialPokerTypeBonus(special2);
                        score = scoreProvider != null ? scoreProvider.getScoreByPokertype(scoreTipType) : ThirtweenPokerType.getScoreByPokertype(scoreTipType);
                        score = upLimitSwitch(score);
                        scores[i] -= score;
                        scores[j] += score;
                        //设计暗器减分
                        pkScores[i, j] = pkScores[i, j] - score;
                        pkScores[j, i] = pkScores[j, i] + score;

                        if (specialCanFire)
                        {
                            addKill(j, i);
                        }
                    }
                } else if (special1 != null) {
                    scoreTipType = checkSpecialPokerTypeBonus(special1);
                    score = scoreProvider != null ? scoreProvider.getScoreByPokertype(scoreTipType) : ThirtweenPokerType.getScoreByPokertype(scoreTipType);
                    score = upLimitSwitch(score);
                    scores[i] += score;
                    scores[j] -= score;
                    //计算暗器加分
                    pkScores[i, j] = pkScores[i, j] + score;
                    pkScores[j, i] = pkScores[j, i] - score;

                    if (specialCanFire)
                    {
                        addKill(i, j);
                    }
                } else if (special2 != null) {
                    scoreTipType = checkSpecialPokerTypeBonus(special2);
                    score = scoreProvider != null ? scoreProvider.getScoreByPokertype(scoreTipType) : ThirtweenPokerType.getScoreByPokertype(scoreTipType);
                    score = upLimitSwitch(score);
                    scores[i] -= score;
                    scores[j] += score;
                    //设计暗器减分
                    pkScores[i, j] = pkScores[i, j] - score;
                    pkScores[j, i] = pkScores[j, i] + score;

                    if (specialCanFire)
                    {
                        addKill(j, i);
                    }
                }
            }
        }

        /// <summary>
        /// Runs pkSpecial on every unordered pair in the same order as calculateScore2.
        /// </summary>
        int[] calculateSpecialScore() {
            int[] r = new int[seatDisplayTotal];
            int i = 0;
            int j = i + 1;
            while (i < seatDisplayTotal - 1)
            {
                pkSpecial(i, j, r); 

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

            return r;
        }

        /// <summary>
        /// Runs pkSpecial between the zhuang seat and every other index, like
        /// calculateScore_zhuang; returns null without a zhuang seat.
        /// </summary>
        int[] calculateSpecialScore_zhuang() {
            if (zhuangIndex == -1) {
                return null;
            }
            int[] r = new int[seatDisplayTotal];
            int i = zhuangIndex;
            int j = (i == 0 ? 1 : 0);
            while (j < seatDisplayTotal) {
                pkSpecial(i, j, r); 

                j++;
                if (j == i) {
                    j++;
                }
            }
            return r;
        }

        /// <summary>
        /// Raises the score key of three special types when their cards also yield a combination of
        /// a further type, by adding that type value. Example: type 131072 whose cards also yield
        /// type 32768 scores as 163840. Null gives 0 and other types pass unchanged.
        /// </summary>
        int checkSpecialPokerTypeBonus(PokerType pt)
        {
            if (pt != null)
            {
                if (pt.type == 131072)
                {
                    PokerType temp = ThirtweenPokerTypeCheckerFJ.instance.checkGetByPokerType(pt.pokers, ThirtweenSorter.instance, 
                        32768, 0);
                    if (temp != null)
                    {
                        return pt.type + 32768;
                    }
                }
                if (pt.type == 262144)
                {
                    PokerType temp = ThirtweenPokerTypeCheckerFJ.instance.checkGetByPokerType(pt.pokers, ThirtweenSorter.instance,
                        32768, 0);
                    if (temp != null)
                    {
                        return pt.type + 32768;
                    }
                }
                if (pt.type == 524288)
                {
                    PokerType temp = ThirtweenPokerTypeCheckerFJ.instance.checkGetByPokerType(pt.pokers, ThirtweenSorter.instance,
                        8192, 0);
                    if (temp != null)
                    {
                        return pt.type + 8192;
                    }
                }
                return pt.type;
            }
            return 0;
        }

        //形成暗器基础链
        void addKill(int i, int j)
        {
            // Stores attacker i and target j as (i + 1) << 16 | (j + 1), so a record is never zero
            // and empty slots read as zero. Example: addKill(0, 3) stores 65540. It also counts
            // the sweep in killNum[i], and killCount is the next free slot.
            killRecord[killCount] = (uint)((i + 1) << 16 | (j + 1));
            int num = killNum [i];
            killNum [i] = num + 1;
            killCount++;
        }

        bool checkInvertedOrder(int seatIndex)
        {
            if (isSeatTaken(seatIndex))
            {
                PokerType fst = getSeatPokerType(seatIndex, 1);
                PokerType sec = getSeatPokerType(seatIndex, 2);
                PokerType thd = getSeatPokerType(seatIndex, 3);
                if (ThirtweenPokerTypeCheckerFJ.instance.pk(fst, sec, ThirtweenSorter.instance) > 0)
                {
                    return true;
                }

                if (ThirtweenPokerTypeCheckerFJ.instance.pk(sec, thd, ThirtweenSorter.instance) > 0)
                {
                    return true;
                } 
            }
            return false;
        }
    }
}
