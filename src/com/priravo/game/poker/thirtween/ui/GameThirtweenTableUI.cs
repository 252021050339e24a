/*
 * Runs the end-of-round comparison display for up to four seats as a timed state machine.
 * comparePokerStart sets READY, and Update then calls onFrame once per interval. READY precomputes
 * every pairwise score and every three-hand sweep. SHOW_FIRST to SHOW_THIRD reveal each seat's
 * hands one seat per tick and add that hand's scores. SHOW_SPECIAL settles tag-0 special hands,
 * SHOW_ADD plays one kill animation per tick, and SHOW_RESULT opens the account panel and clears
 * the round. Widget arrays use display positions, which are mapped to data seats relative to the
 * local player's seat before PokerCominationData is read.
 */
using UnityEngine;
using System.Collections.Generic;

using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

using com.priravo.utils;
using com.priravo.game.ui;
using com.priravo.game.ui.sound;

using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game.poker.message;
using com.priravo.game.poker.ui;
using com.priravo.game.poker.thirtween;
using com.priravo.game.poker.thirtween.core;
using UnityEngine.UI;

namespace com.priravo.game.poker.thirtween.ui
{
	public class GameThirtweenTableUI : MonoBehaviour
    {
        /// <summary>
        /// State values for onFrame. NONE (0) also stops Update from ticking, because Update only
        /// advances while state is above zero.
        /// </summary>
        public const int NONE = 0;
        public const int READY = 1;
        public const int CHECK_INVERTED = 2;
        public const int SHOW_FIRST = 3;
        public const int SHOW_SECOND = 4;
        public const int SHOW_THIRD = 5;
        public const int SHOW_SPECIAL = 6;
        public const int SHOW_ADD = 7;
        public const int SHOW_RESULT = 8;

        [SerializeField]
        private ThitweenSeatUI[] seats;
        /// <summary>
        /// Holds the normal comparison widgets for the 4 display seats; they show each hand, the
        /// per-hand and total scores, and the fire and hit effects.
        /// </summary>
        [SerializeField]
        private ComparePokerUI[] compares;
        /// <summary>
        /// One per display seat; it replaces the compare widget in SHOW_SPECIAL when that seat
        /// holds a tag-0 combination.
        /// </summary>
        [SerializeField]
        private SpecialPokerUI[] specials;
        /// <summary>
        /// Only the first 3 entries are used; they are shown on a new game and hidden when READY
        /// runs.
        /// </summary>
        [SerializeField]
        private PokerList[] pokerShowBgList;
        [SerializeField]
        private UIGameAccountPanel gameAccountPanel;
        
        /// <summary>
        /// Comes from GamePokerData.getCurrent(); when it is null, Start neither subscribes to new
        /// games nor sets up the account panel.
        /// </summary>
        private GamePokerData current;

        [SerializeField]
        private UISoundPlayer gameSoundPlayer;
        [SerializeField]
        private UISoundPlayer pokerSoundPlayer;

        /// <summary>
        /// Parallel arrays: when openSoundMapping is set, a poker type found at soundMappingKey[i]
        /// plays sound tag soundMappingValue[i].
        /// </summary>
        [SerializeField]
        private int[] soundMappingKey;
        [SerializeField]
        private int[] soundMappingValue;
        [SerializeField]
        private bool openSoundMapping;

        [SerializeField]
        private Image comparePokerStartImg;

        /// <summary>
        /// Current onFrame step, one of the constants above.
        /// </summary>
        private int state;
        /// <summary>
        /// Seconds between onFrame steps; dtime accumulates frame time toward this value.
        /// </summary>
        private float interval = 2f;
        private float dtime;

        private void Start()
        {
            // If an account result already exists at start it is shown right away; otherwise the
            // panel starts hidden. OnDestroy removes the subscription made here.
            current = GamePokerData.getCurrent();
            if (current != null)
            {
                current.onNewGame += onNewGame;

                if (current.getGameAccountMul() != null)
                {
                    onGameAccount();
                }
                else
                {
                    if (gameAccountPanel != null)
                    {
                        gameAccountPanel.gameObject.SetActive(false);
                    }
                }
            }
        }

        void OnDestroy()
        {
            if (current != null)
            {
                current.onNewGame -= onNewGame;
            }
        }

        private void onGameAccount()
        {
            // Only a panel that is not yet active gets activated and filled, so repeated calls do
            // not reapply the result.
            if (!gameAccountPanel.isActiveAndEnabled)
            {
                gameAccountPanel.gameObject.SetActive(true);
                gameAccountPanel.setGameResult(current.getGameAccountMul());
            }
        }

        /// <summary>
        /// Puts the table back to its look before a comparison: all 4 compare and special widgets
        /// are cleared and hidden, the 3 background lists are shown again, and the kill and score
        /// data of the last round is dropped.
        /// </summary>
        private void onNewGame()
        {
            gameAccountPanel.setGameResult(null);
            gameAccountPanel.gameObject.SetActive(false);
            ComparePokerUI compare = null;
            PokerList p = null;
            for(int i=0;i<4;i++)
            {
                specials[i].toClear();
                specials[i].gameObject.SetActive(false);
                compare = compares[i];
                compare.toClear();
                compare.gameObject.SetActive(false);

                if (i < 3)
                {
                    p = pokerShowBgList[i];
                    p.gameObject.SetActive(true);
                }
            }
            killRecord = null;
            killCount = 0;
            scores = null;
            addIndex = 0;
            addKeys = null;
        }

        public void comparePokerStart()
        {
            gameSoundPlayer.playTagSound(4, GameDataCenter.getUserID(), GameTable.instance.getMySeatIndex());

            if (comparePokerStartImg != null)
            {
                comparePokerStartImg.gameObject.SetActive(true);
            }
            // Allocated fresh each round; a 1 marks a display seat that holds a tag-0 special
            // combination.
            specialPokerIndexs = new int[4];
            state = READY;
            // Runs READY now rather than after the first interval; Update drives every later step.
            onFrame();
        }

        /// <summary>
        /// Round state shared across onFrame steps: seatIndex is the next display seat to reveal,
        /// scoreFinal is each seat's running total, scores is the [seat, hand] table from
        /// calculateScore2, and killRecord with killCount is the packed kill list that SHOW_ADD
        /// reads through addIndex.
        /// </summary>
        private int[] specialPokerIndexs;
        private int seatIndex;
        private int seatTotal;
        private int specialTotal;
        private int[] scoreFinal;
        private uint[] killRecord;
        private int killCount;
        private int[,] scores;
        private int addIndex;
        private List<int> addKeys;

        /// <summary>
        /// Calls onFrame once the accumulated time passes interval, then restarts the count, so
        /// with the default 2 seconds each step lasts just over 2 seconds.
        /// </summary>
        public void Update()
        {
            if (state > 0)
            {
                dtime += Time.deltaTime;
                if (dtime > interval)
                {
                    onFrame();
                    dtime = 0;
                }
            }
        }
        private void onFrame()
        {
            if(state == READY)
            {
                int i = 0;
                ComparePokerUI compare = null;
                PokerList p = null;
                scoreFinal = new int[4];
                seatTotal = 0;
                specialTotal = 0;
                // Four seats make 3 + 2 + 1 = 6 pairs. The record gets 12 slots because
                // calculateScore2 can add one kill per pair and calculateSpecialScore another.
                int length = 4;
                int total = 0;
                for (int l = length; l > 1; l--)
                {
                    total += l - 1;
                }
                killRecord = new uint[total * 2];
                killCount = 0;
                // For each display seat, hides its background list (first 3 only) and shows its
                // compare widget. A taken seat is also reset, counted, and counted as special once
                // for each tag-0 combination it holds.
                for (;i<4;i++)
                {
                    compare = compares[i];
                    if (i < 3)
                    {
                        p = pokerShowBgList[i];
                        p.gameObject.SetActive(false);
                    }
                    compare.gameObject.SetActive(true);
                    if (compare != null)
                    {
                        if (isSeatTaken(i))
                        {
                            compare.toReady();
                            seatTotal++;

                            int index = SeatUtils.getDataIndexByDisplayIndex(i, GameTable.instance.getMySeatIndex(), 4);
                            MsgPokerCombination[] combinations = PokerCominationData.instance.getSeatPokerCombinations(index);
                            foreach (MsgPokerCombination combination in combinations)
                            {
                                if (combination.tag == 0)
                                {
                                    specialPokerIndexs[i] = 1;
                                    specialTotal++;
                                }
                            }
                        }
                    }
                }
                // All three hands are scored here, so the reveal steps only add precomputed
                // columns to scoreFinal; this call also fills killRecord with three-hand sweeps.
                scores = calculateScore2();
                seatIndex = 0;
                // Fewer than two seats with normal hands leaves nothing to compare hand by hand.
                // For example, 3 taken seats with 2 specials gives 3 - 2 = 1, so the reveal steps
                // are skipped.
                if (seatTotal - specialTotal < 2)
                {
                    state = SHOW_SPECIAL;
                }else{
                	state = SHOW_FIRST;
                }
            }else if(state == SHOW_FIRST)
            {
                // fillSeatPoker reveals hand 1 of the first taken, non-special seat at or after
                // seatIndex and returns that seat, or -1 if none is left. The next tick continues
                // after it, and once seat 3 is shown or no seat remains, the hand-1 scores are
                // added in this same tick.
                int idx = fillSeatPoker(seatIndex, 1);
                if (idx > -1 && idx < 3)
                {
                    seatIndex = idx + 1;
                }
                else
                {
                    seatIndex = 0;
                    state = SHOW_SECOND;
                    
                    int j = 0;
                    ComparePokerUI compare = null;
                    for (; j < 4; j++)
                    {
                        if (isSeatTaken(j))
                        {
                            compare = compares[j];
                            scoreFinal[j] += scores[j, 0];
                            // Slot 0 shows the running total and slot 1 the score for this hand.
                            compare.setScore(scoreFinal[j], 0);
                            compare.setScore(scores[j, 0], 1);
                        }
                    }
                }
            }else if(state == SHOW_SECOND)
            {
                // Same flow as SHOW_FIRST for hand 2, with its score placed in slot 2.
                int idx = fillSeatPoker(seatIndex, 2);
                if (idx > -1 && idx < 3)
                {
                    seatIndex = idx + 1;
                }
                else
                {
                    seatIndex = 0;
                    state = SHOW_THIRD;

                    int j = 0;
                    ComparePokerUI compare = null;
                    for (; j < 4; j++)
                    {
                        if (isSeatTaken(j))
                        {
                            compare = compares[j];
                            scoreFinal[j] += scores[j, 1];
                            compare.setScore(scoreFinal[j], 0);
                            compare.setScore(scores[j, 1], 2);
                        }
                    }
                }
            }else if(state == SHOW_THIRD)
            {
                // Same flow for hand 3, with its score in slot 3; the next step is the special
                // hands.
                int idx = fillSeatPoker(seatIndex, 3);
                if (idx > -1 && idx < 3)
                {
                    seatIndex = idx + 1;
                }
                else
                {
                    seatIndex = 0;
                    state = SHOW_SPECIAL;

                    int j = 0;
                    ComparePokerUI compare = null;
                    for (; j < 4; j++)
                    {
                        if (isSeatTaken(j))
                        {
                            compare = compares[j];
                            scoreFinal[j] += scores[j,2];
                            compare.setScore(scoreFinal[j], 0);
                            compare.setScore(scores[j, 2], 3);
                        }
                    }
                }
            }else if(state == SHOW_SPECIAL)
            {
                // This local array hides the scores field. It holds each seat's net from
                // special-hand pairs, and the call also appends kills to killRecord.
                int[] scores = calculateSpecialScore();
                int j = 0;
                ComparePokerUI compare = null;
                for (; j < 4; j++)
                {
                    if (isSeatTaken(j))
                    {
                        compare = compares[j];
                        scoreFinal[j] += scores[j];
                        // A special seat swaps its compare widget for the special widget, which
                        // shows the total, the tag-0 cards and their type, and plays its sound;
                        // other seats only update their total.
                        if (specialPokerIndexs[j] == 1)
                        {
                            compares[j].gameObject.SetActive(false);
                            specials[j].gameObject.SetActive(true);
                            specials[j].setScore(scoreFinal[j]);
                            int index = SeatUtils.getDataIndexByDisplayIndex(j, GameTable.instance.getMySeatIndex(), 4);
                            MsgPokerCombination[] combinations = PokerCominationData.instance.getSeatPokerCombinations(index);
                            foreach (MsgPokerCombination combination in combinations)
                            {
                                if (combination.tag == 0)
                                {
                                    specials[j].setPokerType(combination.pokers, combination.type);
                                    playerPokerSound(combination.type, GameDataCenter.getUserID(), GameTable.instance.getMySeatIndex());
                                }
                            }
                        }
                        else
                        {
                            compare.setScore(scoreFinal[j], 0);
                        }
                    }
                }

                // SHOW_ADD replays killRecord from the start.
                addIndex = 0;
                state = SHOW_ADD;
            }else if(state == SHOW_ADD)
            {
                // With no kills recorded, the sequence goes straight to the result.
                if(killCount<1)
                {
                    state = SHOW_RESULT;
                    return;
                }

                uint firei = 0;
                uint hiti = 0;
                // Skips empty entries, whose high half is zero, and takes exactly one kill per
                // tick, leaving addIndex just after it.
                while(addIndex<killCount)
                {
                    firei = killRecord[addIndex] & 0xffff0000;
                    if(firei>0)
                    {
                        firei >>= 16;
                        hiti = (killRecord[addIndex] & 0xffff);
                        addIndex++;
                        break;
                    }else{
                        addIndex++;
                    }
                }
                
                // No valid entry is left after addIndex, so the sequence ends on the next tick.
                if(firei == 0){
                    state = SHOW_RESULT;
                    return;
                }

                // Removes the +1 offset from addKill. For example, entry 0x00010003 decodes to
                // firei 1 and hiti 3, which become display seats 0 and 2.
                firei -= 1;
                hiti -= 1;

                ComparePokerUI compare = compares[firei];
                // The shooter fires in the direction from getDir on whichever of its two widgets
                // is visible, and the target plays the hit on its visible widget.
                int dir = this.getDir(firei, hiti);
                if (compare.gameObject.activeSelf)
                {
                    compare.fire(dir);
                }else if (specials[firei].gameObject.activeSelf){
                	specials[firei].fire(dir);
                }
                compare = compares[hiti];
                if (compare.gameObject.activeSelf)
                {
                    compare.hit(1);
                }else if (specials[hiti].gameObject.activeSelf){
                	specials[hiti].hit();
                }
            }else if(state == SHOW_RESULT)
            {
                // Shows the account panel, stops ticking by going back to NONE, and drops the
                // round data.
                this.onGameAccount();
                dtime = 0;
                state = NONE;
                killRecord = null;
                killCount = 0;
                scores = null;
                addIndex = 0;
                addKeys = null;
            }
        }
        /// <summary>
        /// Maps an ordered pair of distinct display seats to a direction index from 0 to 7 for the
        /// fire animation. For example, seat 0 firing at seat 2 gives 4, and seat 2 firing at seat
        /// 0 gives 5. Any pair not listed, including a seat with itself, gives 0.
        /// </summary>
        private int getDir(uint firei, uint hiti)
        {
            int dir = 0;
            switch(firei)
            {
                case 0:
                    if(hiti == 1)
                    {
                        dir = 1;
                    }else if(hiti == 2)
                    {
                        dir = 4;
                    }else if(hiti == 3)
                    {
                        dir = 6;
                    }
                    break;
                case 1:
                    if(hiti == 0)
                    {
                        dir = 7;
                    }else if(hiti == 2)
                    {
                        dir = 6;
                    }else if(hiti == 3)
                    {
                        dir = 3;
                    }
                    break;
                case 2:
                    if(hiti == 0)
                    {
                        dir = 5;
                    }else if(hiti == 1)
                    {
                        dir = 2;
                    }else if(hiti == 3)
                    {
                        dir = 7;
                    }
                    break;
                case 3:
                    if(hiti == 0)
                    {
                        dir = 2;
                    }else if(hiti == 1)
                    {
                        dir = 0;
                    }else if(hiti == 2)
                    {
                        dir = 1;
                    }
                    break;
            }
            return dir;
        }

        /// <summary>
        /// With mapping on, the first key equal to pokerType picks the value at the same position;
        /// if no key matches, or the values array is too short, pokerType itself is the tag. With
        /// mapping off, the switch folds related types onto one tag, e.g. 8 and 16 both play 16,
        /// and a type not listed plays nothing.
        /// </summary>
        private void playerPokerSound(int pokerType, int userId, int seatIndex)
        {
            if (openSoundMapping)
            {
                int type = pokerType;
                if (soundMappingKey != null && soundMappingValue != null)
                {
                    int index = -1;
                    int length = soundMappingKey.Length;
                    for (int i = 0; i < length; i++)
                    {
                        if (soundMappingKey[i] == pokerType)
                        {
                            index = i;
                            break;
                        }
                    }
                    if (index != -1 && index < soundMappingValue.Length)
                    {
                        type = soundMappingValue[index];
                    }
                }
                pokerSoundPlayer.playTagSound(type, userId, seatIndex);
            }
            else
            {
                switch (pokerType)
                {
                    case 2:
                    case 4:
                        pokerSoundPlayer.playTagSound(4, userId, seatIndex);
                        break;
                    case 8:
                    case 16:
                        pokerSoundPlayer.playTagSound(16, userId, seatIndex);
                        break;
                    case 32:
                        pokerSoundPlayer.playTagSound(32, userId, seatIndex);
                        break;
                    case 64:
                    case 128:
                        pokerSoundPlayer.playTagSound(128, userId, seatIndex);
                        break;
                    case 256:
                    case 512:
                        pokerSoundPlayer.playTagSound(512, userId, seatIndex);
                        break;
                    case 1024:
                    case 2048:
                        pokerSoundPlayer.playTagSound(2048, userId, seatIndex);
                        break;
                    case 4096:
                        pokerSoundPlayer.playTagSound(4096, userId, seatIndex);
                        break;
                    case 8192:
                        pokerSoundPlayer.playTagSound(8192, userId, seatIndex);
                        break;
                    case 32768:
                    case 16384:
                        pokerSoundPlayer.playTagSound(32768, userId, seatIndex);
                        break;

                    // These values are a base type with bit 0x1 set, e.g. 65 = 64 | 1, and each
                    // plays its base type's sound.
                    case 65:
                        pokerSoundPlayer.playTagSound(64, userId, seatIndex);
                        break;
                    case 4097:
                        pokerSoundPlayer.playTagSound(4096, userId, seatIndex);
                        break;
                    case 8193:
                        pokerSoundPlayer.playTagSound(8192, userId, seatIndex);
                        break;
                    case 32769:
                        pokerSoundPlayer.playTagSound(32768, userId, seatIndex);
                        break;

                    case 131072:
                        pokerSoundPlayer.playTagSound(131072, userId, seatIndex);
                        break;
                    case 262144:
                        pokerSoundPlayer.playTagSound(262144, userId, seatIndex);
                        break;
                    case 524288:
                        pokerSoundPlayer.playTagSound(524288, userId, seatIndex);
                        break;
                    case 268435456:
                    case 536870912:
                        pokerSoundPlayer.playTagSound(268435456, userId, seatIndex);
                        break;
                }
            }
        }
        
        /// <summary>
        /// Returns the seat's first combination whose tag equals dun (1 to 3 for the three hands, 0
        /// for a special hand) as a new PokerType, or null when the seat has no combinations or
        /// none with that tag.
        /// </summary>
        private PokerType getSeatPokerType(int displayIndex, int dun)
        {
            int index = SeatUtils.getDataIndexByDisplayIndex(displayIndex, GameTable.instance.getMySeatIndex(), 4);
            MsgPokerCombination[] combinations = PokerCominationData.instance.getSeatPokerCombinations(index);
            if (combinations != null)
            {
                foreach (MsgPokerCombination combination in combinations)
                {
                    if (combination.tag == dun)
                    {
                        return new PokerType { pokers = combination.pokers, type = combination.type };
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Converts the display position to a data seat relative to the local player's seat in a
        /// table of 4, then asks whether that seat holds cards.
        /// </summary>
        private bool isSeatTaken(int index)
        {
            int myIndex = GameTable.instance.getMySeatIndex();
            int seatIndex = SeatUtils.getDataIndexByDisplayIndex(index, myIndex, 4);
            if (PokerCominationData.instance.hasPokerAtSeatIndex(seatIndex))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Walks display seats upward from _seatIndex by recursion, stopping after seat 3. A taken
        /// seat whose combinations reach a tag-0 entry before the requested tag is marked special
        /// and skipped. Otherwise its hand for dun is shown in slot dun - 1 with its sound, and
        /// that seat is returned. For example, with seat 1 empty and seat 2 taken, fillSeatPoker(1,
        /// 1) returns 2. The result is -1 when no seat is shown.
        /// </summary>
        private int fillSeatPoker(int _seatIndex, int dun)
        {
            ComparePokerUI compare = compares[_seatIndex];
            if(compare != null)
            {
                if (isSeatTaken(_seatIndex))
                {
                    int index = SeatUtils.getDataIndexByDisplayIndex(_seatIndex, GameTable.instance.getMySeatIndex(), 4);
                    MsgPokerCombination[] combinations = PokerCominationData.instance.getSeatPokerCombinations(index);
                    foreach (MsgPokerCombination combination in combinations)
                    {
                        if (combination.tag == 0)
                        {
                            specialPokerIndexs[_seatIndex] = 1;
                            break;
                        }else if (combination.tag == dun)
                        {
                            compare.showPokserByIndex(combination.pokers, dun - 1);
                            compare.setPokerType(combination.type, dun - 1);
                            playerPokerSound(ThirtweenPokerType.pokerTypeChange(combination.type, dun), GameDataCenter.getUserID(), GameTable.instance.getMySeatIndex());
                            return _seatIndex;
                        }
                    }
                }

                if(_seatIndex<3)
                    return fillSeatPoker(_seatIndex + 1, dun);
            }
            return -1;
        }
        /// <summary>
        /// Scores each of the six display-seat pairs (0,1), (0,2), (0,3), (1,2), (1,3), (2,3) on
        /// all three hands. Each result is zero-sum: the winner gains the score of its own type and
        /// the loser loses it. A tie changes nothing.
        /// </summary>
        private int[,] calculateScore2()
        {
            int[,] score = new int[4, 3];
            int index = 0;
            int secondIndex = index + 1;
            while (index < 3)
            {
                if (isSeatTaken(index) && isSeatTaken(secondIndex))
                {
                    int win = 0;
                    int total = 0;

                    for (int dun = 0; dun < 3; dun++)
                    {
                        PokerType first = getSeatPokerType(index, dun + 1);
                        PokerType second = getSeatPokerType(secondIndex, dun + 1);
                        if (first != null && second != null)
                        {
                            int result = ThirtweenPokerTypeChecker.instance.pk(first, second, ThirtweenSorter.instance);
                            int cur = 0;
                            int type = 0;
                            if (result > 0)
                            {
                                type = first.type;
                                // Winning types are looked up with bit 0x1 added when they carry
                                // bit 0x40 in the first hand or any of the bits 0xb000 in the
                                // second hand. For example, type 0x40 winning the first hand is
                                // scored as 0x41.
                                if (dun == 0 && (first.type & 0x40) > 0)
                                {
                                    type |= 0x1;
                                }
                                else if (dun == 1 && (first.type & 0xb000) > 0)
                                {
                                    type |= 0x1;
                                }
                                cur = ThirtweenPokerType.getScoreByPokertype(type);
                                score[index, dun] += cur;
                                score[secondIndex, dun] -= cur;
                                win++;
                            }
                            else if (result < 0)
                            {
                                type = second.type;
                                if (dun == 0 && (second.type & 0x40) > 0)
                                {
                                    type |= 0x1;
                                }
                                else if (dun == 1 && (second.type & 0xb000) > 0)
                                {
                                    type |= 0x1;
                                }
                                cur = ThirtweenPokerType.getScoreByPokertype(type);
                                score[index, dun] -= cur;
                                score[secondIndex, dun] += cur;
                                win--;
                            }
                        }
                    }

                    if (win == 3)
                    {
                        addKill(index, secondIndex);
                    }
                    if (win == -3)
                    {
                        addKill(secondIndex, index);
                    }
                }

                // Moves secondIndex up to 3, then advances index; after the pair (2,3), index
                // becomes 3 and the loop ends.
                if (secondIndex < 3)
                {
                    secondIndex += 1;
                }
                else
                {
                    index += 1;
                    secondIndex = index + 1;
                }
            }
            return score;
        }
        /// <summary>
        /// Single-hand version over the same six pairs, with dun as the tag 1 to 3. Before the
        /// lookup, a winning type 64 on tag 1 is raised by 1 for either side, and for the second
        /// seat on tag 2, types 0x1000, 0x2000 and 0x8000 are raised by 1.
        /// </summary>
        private int[] calculateScore(int dun)
        {
            int[] score = new int[4];
            int index = 0;
            int secondIndex = index + 1;
            while (index < 3)
            {
                if (isSeatTaken(index) && isSeatTaken(secondIndex))
                {
                    PokerType first = getSeatPokerType(index, dun);
                    PokerType second = getSeatPokerType(secondIndex, dun);
                    if (first != null && second != null)
                    {
                        int result = ThirtweenPokerTypeChecker.instance.pk(first, second, ThirtweenSorter.instance);
                        int cur = 0;
                        int type = 0;
                        if (result > 0)
                        {
                            type = first.type;
                            if (dun == 1 && first.type == 64)
                            {
                                type++;
                            }
                            cur = ThirtweenPokerType.getScoreByPokertype(type);
                            score[index] += cur;
                            score[secondIndex] -= cur;
                        }
                        else if (result < 0)
                        {
                            type = second.type;
                            if (dun == 1 && second.type == 64)
                            {
                                type++;
                            }else if (dun == 2)
                            {
                                if (second.type == 0x1000 || second.type == 0x2000 || second.type == 0x8000)
                                {
                                    type++;
                                }
                            }
                            cur = ThirtweenPokerType.getScoreByPokertype(type);
                            score[index] -= cur;
                            score[secondIndex] += cur;
                        }
                    }
                }

                if (secondIndex < 3)
                {
                    secondIndex += 1;
                }
                else
                {
                    index += 1;
                    secondIndex = index + 1;
                }
            }
            return score;
        }

        /// <summary>
        /// Settles tag-0 special hands over the six pairs. When both seats have one, pk decides;
        /// when only one does, that seat wins outright with its own type score. Each decided pair
        /// appends a kill for the winner, and pairs without any special hand score 0.
        /// </summary>
        private int[] calculateSpecialScore()
        {
            int[] score = new int[4];
            int index = 0;
            int secondIndex = index + 1;
            while (index<3)
            {
                if (isSeatTaken(index) && isSeatTaken(secondIndex))
                {
                    PokerType first = getSeatPokerType(index, 0);
                    PokerType second = getSeatPokerType(secondIndex, 0);
                    int cur = 0;
                    int type = 0;
                    if (first != null && second != null)
                    {
                        int result = ThirtweenPokerTypeChecker.instance.pk(first, second, ThirtweenSorter.instance);
                        if (result>0)
                        {
                            type = first.type;
                            cur = ThirtweenPokerType.getScoreByPokertype(type);
                            score[index] += cur;
                            score[secondIndex] -= cur;
                            addKill(index, secondIndex);
                        }
                        else if (result < 0)
                        {
                            type = second.type;
                            cur = ThirtweenPokerType.getScoreByPokertype(type);
                            score[index] -= cur;
                            score[secondIndex] += cur;
                            addKill(secondIndex, index);
                        }
                    }else if(first != null)
                    {
                        type = first.type;
                        cur = ThirtweenPokerType.getScoreByPokertype(type);
                        score[index] += cur;
                        score[secondIndex] -= cur;
                        addKill(index, secondIndex);
                    }else if(second != null)
                    {
                        type = second.type;
                        cur = ThirtweenPokerType.getScoreByPokertype(type);
                        score[index] -= cur;
                        score[secondIndex] += cur;
                        addKill(secondIndex, index);
                    }
                }

                if (secondIndex < 3)
                {
                    secondIndex += 1;
                }
                else
                {
                    index += 1;
                    secondIndex = index + 1;
                }
            }
            return score;
        }

        private void addKill(int i, int j)
        {
            // Packs a kill with shooter + 1 in the high 16 bits and target + 1 in the low 16, so a
            // real entry is never zero; e.g. addKill(0, 2) stores 0x00010003. The caller relies on
            // the 12 slots allocated in READY.
            killRecord[killCount] = (uint)((i + 1) << 16 | (j + 1));
            killCount++;
        }

        /// <summary>
        /// 检测是否理牌顺序错误
        /// </summary>
        /// <param name="seatIndex"></param>
        /// <returns></returns>
        private bool checkInvertedOrder(int seatIndex)
        {
            // True when the first hand beats the second or the second beats the third, reading pk
            // above zero as a win for its first argument, as the scoring code does. An empty seat
            // gives false.
            if (isSeatTaken(seatIndex))
            {
                PokerType first = getSeatPokerType(seatIndex, 1);
                PokerType second = getSeatPokerType(seatIndex, 2);
                PokerType third = getSeatPokerType(seatIndex, 3);
                if (ThirtweenPokerTypeChecker.instance.pk(first, second, ThirtweenSorter.instance) > 0)
                {
                    return true;
                }
                else if (ThirtweenPokerTypeChecker.instance.pk(second, third, ThirtweenSorter.instance) > 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
