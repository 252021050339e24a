/*
 * Plays the animated card comparison for one round of a thirteen-card table and then shows the
 * settlement panels. comparePokerStart switches a state machine into READY, and Update calls
 * onFrame on a timer until the state returns to NONE. On entry, READY works out every score at
 * once, either all seat pairs or banker against each seat, and fills scores, pkScores and
 * killRecord. The later states read those arrays as they reveal each hand's three rows, the
 * special hands, each sweep (a seat beating another on all three rows) and a kill-all, adding to
 * scoreFinal as they go. onNewGame clears the board and subscribes to seat-status changes again,
 * and toResult ends the round.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game.stat;
using com.priravo.game.ui;
using com.priravo.game.ui.sound;
using com.priravo.utils;
using com.priravo.game.poker.message;
using com.priravo.game.poker.core;
using com.priravo.game.poker.thirtween.core;
using com.priravo.game.poker.thirtween.ui;
using com.priravo.game.poker.thirtween.fujian1.core;

namespace com.priravo.game.poker.thirtween.fujian1.ui
{
/// <summary>
/// Seat arrays such as compares, specials and scoreFinal are indexed by display position, with 0 as
/// the local player. getSeatIndexByMy turns a display position into the table's data seat index.
/// </summary>
public class GameThirtweenTableUIWuTong : MonoBehaviour
{
	/// <summary>
	/// Values of state, which onFrame steps through in order; NONE stops the Update timer.
	/// </summary>
	public const int NONE 				= 0;
	public const int READY 				= 1;
	public const int CHECK_INVERTED 	= 2;
	public const int SHOW_FIRST 		= 3;
	public const int SHOW_SECOND 		= 4;
	public const int SHOW_THIRD 		= 5;
	public const int SHOW_SPECIAL 		= 6;
	public const int SHOW_ADD 			= 7;
	public const int SHOW_KILL_ALL 		= 8;
	public const int SHOW_RESULT 		= 9;
	public const int SHOW_FINAL_RESULT 	= 10;

	[SerializeField]
	public ComparePokerUI[] 		compares;
	[SerializeField]
	public SpecialPokerUI[]			specials;
	[SerializeField]
	private int seatDisplayTotal = 5;
	[SerializeField]
	public PokerList[] pokerShowBgList;

	[SerializeField]
	private UIGameAccountPanel 			gameAccountPanel;
	[SerializeField]
	private UIGameSeatSettlement 			finalGameAccountPanel;
	[SerializeField]
	private GameObject 					readyBtn;
	/// <summary>
	/// Current round data, taken in Start; the onNewGame and onGameStatChange subscriptions hang on
	/// it.
	/// </summary>
	private GamePokerData				current;

	[SerializeField]
	private TagSoundPlayer				gameSoundPlayer;
	[SerializeField]
	private TagSoundPlayer				pokerSoundPlayer;
	[SerializeField]
	private int[]						soundMappingKey;
	[SerializeField]
	private int[]						soundMappingValue;
	[SerializeField]
	private bool						openSoundMapping;
	[SerializeField]
	private Image 						comparePokerStartImg;
	[SerializeField]
	private UIDisplayTagSwitch 			pokerTypeAnim;
	[SerializeField]
	private ThirtweenPokerTypeScoreProvider scoreProvider;
	[SerializeField]
	private GameObject 					killAllEffect;
	[SerializeField]
	public GameObject[] baozhaEffectList;

	/// <summary>
	/// Stays false in the shown code, so pkSpecial never records a sweep for a special hand.
	/// </summary>
	private bool						specialCanFire = false;

	private bool 						isShowFinalResult;

	/// <summary>
	/// Current stage of the comparison, one of the constants above.
	/// </summary>
	private int 						state;
	/// <summary>
	/// Default delay in seconds between onFrame calls.
	/// </summary>
	private float 						interval = 0.7f;
	private float 						dtime;
	/// <summary>
	/// One-shot delay for the next tick only; Update uses it when non-zero and clears it after that
	/// tick.
	/// </summary>
	private float 						tempInterval;

	/// <summary>
	/// Set to 1 at a display position whose seat holds a special hand (a combination with tag 0);
	/// those seats skip the three row reveals.
	/// </summary>
	private int[] 						specialPokerIndexs;
	/// <summary>
	/// A position inside sortIndexs, not a display position.
	/// </summary>
	private int 						seatIndex = 0;
	private int 						seatTotal;
	private int 						specialTotal;
	/// <summary>
	/// Running total per display position, shown on the seat widgets as each stage adds to it.
	/// </summary>
	private int[] 						scoreFinal;

	/// <summary>
	/// Sweeps packed as ((shooter+1) &lt;&lt; 16) | (target+1); entries that were never written
	/// stay 0, so the +1 keeps seat 0 apart from an empty slot. Example: seat 2 sweeping seat 0 is
	/// 0x30001.
	/// </summary>
	private uint[] 						killRecord;
	/// <summary>
	/// Number of sweeps each display position has scored, used by checkKillAll.
	/// </summary>
	private int[] 						killNum;
	private int 						killCount;
	/// <summary>
	/// Row scores per display position: column 0, 1 and 2 hold the first, second and third row.
	/// </summary>
	private int[,] 						scores;
	private int[,] 						pkScores;	//一门的比分总和
	private int 						addIndex = 0;
	private List<int> 					addKeys;

	/// <summary>
	/// Display positions sorted by the current row's hand strength, giving the reveal order.
	/// </summary>
	private int[] 						sortIndexs;
	private int 						zhuangIndex = -1;
	/// <summary>
	/// Display position of the seat that swept every other seat, or -1.
	/// </summary>
	private int 						aoe = -1;
	/// <summary>
	/// 0 when the kill-all stage starts (plays the banner), then the next explosion to show, and -1
	/// once every explosion has been shown.
	/// </summary>
	private int 						killAllIndex = -1;
	public DaqiangAnim 					daQiangAnim;
	public bool							pkColorMode;

	/// <summary>
	/// Passes pkColorMode to the shared type checker only when that instance is the FJ checker.
	/// </summary>
	private void Start()
	{
		var fj = ThirtweenPokerTypeCheckerFJ.instance as ThirtweenPokerTypeCheckerFJ; if (fj != null) fj.pkColorMode = pkColorMode;

		current = GamePokerData.getCurrent();
		if (current != null)
		{
			current.onNewGame += onNewGame;

			if (gameAccountPanel != null)
			{
				gameAccountPanel.gameObject.SetActive(false);
			}

			// A settlement that already exists when the scene starts is shown straight away.
			if (current.getGameAccountMul() != null)
			{
				onGameAccount();
			}
		}

		if (finalGameAccountPanel != null)
		{
			finalGameAccountPanel.gameObject.SetActive(false);
			// The final panel stays hidden until the statistics settlement event arrives.
			GameStatatics.instance.onGameStatSettlement += setGameEndStat;
		}
	}

	private void OnDestroy()
	{
		if (current != null)
		{
			current.onNewGame -= onNewGame;
		}
		GameStatatics.instance.onGameStatSettlement -= setGameEndStat;
	}

	/// <summary>
	/// While the comparison is running, this only sets the flag; toResult then goes to
	/// SHOW_FINAL_RESULT, which opens the panel after a 3-second delay.
	/// </summary>
	private void setGameEndStat()
	{
		isShowFinalResult = true;
		if (state == NONE && finalGameAccountPanel != null)
		{
			finalGameAccountPanel.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Rebuilds the table from current data without animating: the board is cleared, the settlement
	/// is shown if one exists, and seats that are ready are redrawn.
	/// </summary>
	public void onRefresh()
	{
		onNewGame();
		state = NONE;
		if (current.getGameAccountMul() != null)
		{
			onGameAccount();
		}
		onGameStatChanged(0);
	}

	/// <summary>
	/// Also hides every card-back placeholder, which onNewGame leaves on.
	/// </summary>
	public void resetGame()
	{
		onNewGame();

		int i = 0;
		int len = pokerShowBgList.Length;
		PokerList item = null;
		for (; i < len; i++)
		{
			item = pokerShowBgList[i];
			if (item != null)
			{
				item.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Fills the panel only when it is not already showing, so calling this again does not rebuild
	/// it.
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
	/// Sets the table back to pre-comparison look and clears the per-round kill data; the score
	/// arrays are rebuilt in READY.
	/// </summary>
	private void onNewGame()
	{
		GLog.log("新游戏开始");

		if (readyBtn != null)
		{
			readyBtn.gameObject.SetActive(false);
		}

		if (daQiangAnim != null)
		{
			daQiangAnim.showTag(0);
		}

		gameAccountPanel.setGameResult(null);
		gameAccountPanel.gameObject.SetActive(false);

		int i = 0;
		ComparePokerUI compare = null;
		PokerList pl = null;
		for(; i < seatDisplayTotal; i++)
		{
			specials[i].toClear();
			specials[i].gameObject.SetActive(false);
			compare = compares[i];
			compare.toClear();
			compare.gameObject.SetActive(false);
			if(i < seatDisplayTotal - 1)
			{
				pl = pokerShowBgList[i];
				pl.gameObject.SetActive(true);
			}
		}
		
		// Seats that are already flagged ready are shown again right away.
		onGameStatChanged(0);
		// Removing the handler before adding it keeps exactly one subscription, even when
		// onNewGame runs several times.
		setStateEvent(false);
		setStateEvent(true);
		
		// Same reset as in toResult.
		killRecord = null;
		killCount = 0;
		scores = null;
		addIndex = 0;
		addKeys = null;

		isShowFinalResult = false;
		// Listeners are told the comparison has ended here as well.
		ThirtweenGameData.instance.dispatchOnPokerPKEnd();
	}

	/// <summary>
	/// READY unsubscribes while the animation runs, so status updates cannot put seats back into
	/// the ready look.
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
	/// For each display seat whose status has the 1024 bit set, hides that seat's placeholder and
	/// shows its comparison widget in the ready state; actionIndex is not read.
	/// </summary>
	private void onGameStatChanged(int actionIndex)
	{
		int i = 0;
		int len = GameTable.instance.getSeatTotal();
		int index;
		int stat;
		ComparePokerUI compare = null;
		PokerList pl = null;
		for(i = 0; i < len; i++)
		{
			index = getSeatIndexByMy(i);
			stat = GamePokerData.getCurrent().getSeatPlayerStat(index);
			if((stat & 1024)== 1024)
			{
				compare = compares[i];
				// Placeholders start at display position 1, so position i uses entry i-1 and the
				// local seat has none.
				if (i > 0 && i-1 < pokerShowBgList.Length)
				{
					pl = pokerShowBgList[i-1];
					if (pl != null && pl.gameObject != null)
					{						
						pl.gameObject.SetActive(false);
					}
				}
				if (compare != null && isSeatTaken(i))
				{
					compare.toReady();
					compare.gameObject.SetActive(true);		
				}
			}
		}
	}

	//返回的数字为显示位置
	private int getZhuangIndex()
	{
		// Scans display positions and returns the first one whose data seat carries the banker
		// bit.
		int i = 0;
		int len = GameTable.instance.getSeatTotal();
		int index = 0;
		int stat = 0;
		for(; i < len; i++)
		{
			index = getSeatIndexByMy(i);
			stat = GamePokerData.getCurrent().getSeatPlayerStat(index);
			if((stat & 1073741824) == 1073741824)		//庄家为1073741824
			{
				return i;
			}
		}
		
		return -1;
	}

	/// <summary>
	/// Banker mode is bit 1 of game setting 1; for example, a value of 3 gives true and 2 gives
	/// false.
	/// </summary>
	private bool isZhuangMode()
	{
		int gameSettingValue = GameDataCenter.gameSetting.getData(1);
		if ((gameSettingValue & 1) > 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Clears the table and runs the whole comparison animation again from the start.
	/// </summary>
	public void replay()
	{
		onNewGame();
		comparePokerStart();
	}

	/* 开始比牌 */
	public void comparePokerStart()
	{
		// The literal 1 is READY; onFrame runs it at once instead of waiting one interval.
		GLog.log("开始比牌");

		gameSoundPlayer.playTagSound(4, GameDataCenter.getUserID(), GameTable.instance.getMySeatIndex(), -1);
		if (comparePokerStartImg != null)
		{
			comparePokerStartImg.gameObject.SetActive(true);
		}
		// Rebuilt each round; READY and fillSeatPoker set its entries.
		specialPokerIndexs = new int[seatDisplayTotal];
		state = 1;
		onFrame();
	}

	/// <summary>
	/// Each time more than the interval has passed, runs one onFrame step and restarts the count.
	/// </summary>
	public void Update()
	{
		if (state > NONE)
		{
			dtime += Time.deltaTime;
			// The local variable hides the field, so a one-shot tempInterval replaces the default
			// for a single tick.
			float interval = (tempInterval == 0 ? this.interval : tempInterval);
			if (dtime > interval)
			{
				tempInterval = 0;
				onFrame();
				dtime = 0;
			}
		}
	}

	/// <summary>
	/// Maps a display position to a data seat, relative to the local player's seat.
	/// </summary>
	private int getSeatIndexByMy(int displaySeatIndex)
	{
		int len = GameTable.instance.getSeatTotal();
		return SeatUtils.getDataIndexByDisplayIndex(displaySeatIndex, GameTable.instance.getMySeatIndex(), len);
	}

	/// <summary>
	/// Runs one step of the state machine; most stages either do one visible thing per tick or set
	/// the next state and delay.
	/// </summary>
	private void onFrame()
	{
		if (state == READY)
		{
			// Stops seat-status updates while the animation runs; onNewGame subscribes again.
			setStateEvent(false);
			int i = 0;
			ComparePokerUI compare = null;
			PokerList pl = null;
			scoreFinal = new int[seatDisplayTotal];
			seatTotal = 0;
			specialTotal = 0;
			// Adds up (n-1)+(n-2)+...+1, the number of seat pairs; for example, 5 seats give
			// 4+3+2+1 = 10 slots in killRecord.
			int cans = seatDisplayTotal;
			int cancelNum = 0;
			for (;cans > 1; cans--)
			{
				cancelNum += cans-1;
			}
			// Must be created before calculateScore2 or calculateScore_zhuang run, because pk3Dun
			// writes into it.
			pkScores = new int[seatDisplayTotal, seatDisplayTotal];
			killRecord = new uint[cancelNum];
			killNum = new int[seatDisplayTotal];
			killCount = 0;
			for(; i < seatDisplayTotal; i++)
			{
				compare = compares[i];

				if(i < seatDisplayTotal - 1)
				{
					pl = pokerShowBgList[i];
					pl.gameObject.SetActive(false);
				}
				compare.gameObject.SetActive(true);
				if(compare != null && isSeatTaken(i))
				{
					compare.toReady();
					seatTotal++;
					int index = getSeatIndexByMy(i);
					// A tag 0 combination marks a special hand; its seat is flagged and
					// highlighted.
					MsgPokerCombination[] pcList = PokerCominationData.instance.getSeatPokerCombinations(index);
					foreach (MsgPokerCombination pc in pcList)
					{
						if (pc.tag == 0)
						{
							specialPokerIndexs[i] = 1;
							specialTotal++;
							compare.showSpecialEffect(true);
						}
					}
				}
			}

			//是否有自定义庄家
			zhuangIndex = -1;
			// In banker mode only banker-versus-seat pairs are scored; otherwise every pair is.
			if (isZhuangMode())
			{
				zhuangIndex = getZhuangIndex();
				scores = calculateScore_zhuang();
			}
			else
			{
				scores = calculateScore2();
			}

			seatIndex = 0;
			// With fewer than two seats holding normal hands there is nothing to compare row by
			// row, so all their rows are shown at once and the stage jumps to the special hands.
			if (seatTotal-specialTotal < 2)
			{
				i = 0;
				for(; i < seatDisplayTotal; i++)
				{
					if (specialPokerIndexs[i] != 1)
					{
						compare = compares[i];
						if(compare != null && isSeatTaken(i))
						{
							int index = getSeatIndexByMy(i);
							MsgPokerCombination[] pcList = PokerCominationData.instance.getSeatPokerCombinations(index);
							foreach (MsgPokerCombination pc in pcList)
							{
								if (pc.tag != 0)
								{
									compare.showPokserByIndex(pc.pokers, pc.tag-1);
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
		else if (state == SHOW_FIRST)
		{
			// Reveal order for row 1; seats whose hand loses the pk comparison come first, and
			// seats with no hand sort before all others.
			sortIndexs = sortShowIndex(0);
			int res = fillSeatPoker(seatIndex, 1);
			// fillSeatPoker returns the next position to reveal, or -1 when the row is done.
			if (res > -1 && res < seatDisplayTotal)
			{
				seatIndex = res;
			}
			else
			{
				// Once the row is done, its column is added to each normal seat's total; the total
				// goes in score slot 0 and the row score in slot 1.
				seatIndex = 0;
				state = SHOW_SECOND;
				int i = 0;
				ComparePokerUI compare = null;
				for(; i < seatDisplayTotal; i++)
				{
					if (isSeatTaken(i) && specialPokerIndexs[i] != 1)
					{
						compare = compares[i];
						// Same pattern as the first row, with column 1 and score slot 2.
						scoreFinal[i] += scores[i, 0];
						compare.setScore(scoreFinal[i], 0);
						compare.setScore(scores[i, 0], 1);
					}
				}
			}
		}
		else if (state == SHOW_SECOND)
		{
			sortIndexs = sortShowIndex(1);
			int res = fillSeatPoker(seatIndex, 2);
			if (res > -1 && res < seatDisplayTotal)
			{
				seatIndex = res;
			}
			else
			{
				seatIndex = 0;
				state = SHOW_THIRD;
				int i = 0;
				ComparePokerUI compare = null;
				for(; i < seatDisplayTotal; i++)
				{
					if (isSeatTaken(i) && specialPokerIndexs[i] != 1)
					{
						compare = compares[i];
						scoreFinal[i] += scores[i, 1];
						compare.setScore(scoreFinal[i], 0);
						compare.setScore(scores[i, 1], 2);
					}
				}
			}
		}
		else if (state == SHOW_THIRD)
		{
			sortIndexs = sortShowIndex(2);
			int res = fillSeatPoker(seatIndex, 3);
			if (res > -1 && res < seatDisplayTotal)
			{
				seatIndex = res;
			}
			else
			{
				seatIndex = 0;
				state = SHOW_SPECIAL;
				int i = 0;
				ComparePokerUI compare = null;
				for(; i < seatDisplayTotal; i++)
				{
					if (isSeatTaken(i) && specialPokerIndexs[i] != 1)
					{
						compare = compares[i];
						scoreFinal[i] += scores[i, 2];
						compare.setScore(scoreFinal[i], 0);
						compare.setScore(scores[i, 2], 3);
					}
				}
			}
		}
		else if (state == SHOW_SPECIAL)
		{
			// The local array hides the scores field and holds only special-hand scores.
			int[] scores;
			if (isZhuangMode())
			{
				scores = calculateSpecialScore_zhuang();
			}
			else
			{
				scores = calculateSpecialScore();
			}
			int i = 0;
			for(; i < seatDisplayTotal; i++)
			{
				if (isSeatTaken(i))
				{
					ComparePokerUI compare = compares[i];
					scoreFinal[i] += scores[i];
					// Special seats swap their comparison widget for the special widget, which
					// shows the hand type, an animation and a sound.
					if (specialPokerIndexs[i] == 1)
					{
						compares[i].showSpecialEffect(false);
						compares[i].gameObject.SetActive(false);
						specials[i].gameObject.SetActive(true);
						specials[i].setScore(scoreFinal[i]);
						//特殊牌型
						
						int index = getSeatIndexByMy(i);
						MsgPokerCombination[] pcList = PokerCominationData.instance.getSeatPokerCombinations(index);
						foreach (MsgPokerCombination pc in pcList)
						{
							if (pc.tag == 0)
							{
								specials[i].setPokerType(pc.pokers, pc.type);
								if (pokerTypeAnim != null)
								{
									pokerTypeAnim.showTag(pc.type);
								}
								playerPokerSound(pc.type, GameDataCenter.getUserID(), GameTable.instance.getMySeatIndex());
							}
						}
					}
					else
					{
						compare.setScore(scoreFinal[i], 0);
					}
				}
			}
			
			// Kill-all is checked only after every score has been applied.
			addIndex = 0;
			killAllIndex = 0;
			checkKillAll();
			
			// With no sweeps recorded, the stage goes to kill-all if there is one, or else to the
			// result after 1 second.
			if(killCount < 1)
			{
				if (aoe != -1)
				{
					state = SHOW_KILL_ALL;
				}
				else
				{
					tempInterval = 1.0f;
					state = SHOW_RESULT;
				}
			}
			else
			{
				state = SHOW_ADD;
				tempInterval = 1.0f;
				if(killRecord != null)
				{
					// Empty entries are still 0 after sorting, and SHOW_ADD skips them.
					Array.Sort(killRecord, new DaQiangSort());
				}
			}
		}
		else if (state == SHOW_ADD)
		{
			// Each tick plays one sweep; the loop moves addIndex past zero entries to the next
			// packed record, and stops when two zero entries come in a row.
			tempInterval = 1.2f;
			uint f = 0;
			uint h = 0;
			while(addIndex < killCount)
			{
				f = killRecord[addIndex] & 0xffff0000;
				if(f > 0)
				{
					f = f >> 16;
					h = killRecord[addIndex] & 0xffff;
					addIndex++;
					break;
				}
				else if ((killRecord[addIndex + 1] & 0xffff0000) == 0)
				{
					if (aoe != -1)
					{
						state = SHOW_KILL_ALL;
					}
					else
					{
						tempInterval = 1.0f;
						state = SHOW_RESULT;
					}
					
					return;
				}
				// Only zero entries reach this line.
				addIndex++;
			}
			
			// When no record is left, f stays 0 and the stage moves on.
			if (f == 0)
			{
				if (aoe != -1)
				{
					state = SHOW_KILL_ALL;
				}
				else
				{
					tempInterval = 2.0f;
					state = SHOW_RESULT;
				}
				
				return;
			}
			
			// Takes off the +1 that addKill put on both packed fields.
			f--;h--;
			// In banker mode a sweep moves one point. Otherwise the pair's net score is added
			// again and then doubled, so a later kill-all adds the doubled amount; for example,
			// 6/-6 becomes a total of +6/-6 and a stored value of 12/-12.
			if (isZhuangMode())
			{
				scoreFinal[f]++;
				scoreFinal[h]--;
			} else {
				scoreFinal[f] += pkScores[f,h];
				scoreFinal[h] += pkScores[h,f];
				pkScores[f, h] = pkScores[f, h]*2;
				pkScores[h, f] = pkScores[h, f]*2;
			}
			
			ComparePokerUI firei = compares[f];
			// getDir maps display position pairs 0 to 3 to a direction index; any other pair gives
			// 0.
			int dir = getDir(f,h);
			if (firei.gameObject.activeSelf)
			{
				// Either a normal widget or a special widget fires, whichever is showing.
				GunSoundPlayer.setCurrentTarget(compares[h]);
				firei.fire(dir);
				firei.fireToEffect((int)h);
				firei.setScore(scoreFinal[f], 0);
			}
			else if (specials[f].gameObject.activeSelf)
			{
				specials[f].fire(dir);
				specials[f].fireToEffect((int)h);
				specials[f].setScore(scoreFinal[f]);
			}
			
			firei = compares[h];
			if (firei.gameObject.activeSelf)
			{
				firei.setScore(scoreFinal[h], 0);
			}
			else if (specials[h].gameObject.activeSelf)
			{
				specials[h].hit();
				specials[h].setScore(scoreFinal[h]);
			}
			
			if (daQiangAnim != null)
			{
				daQiang(f, h);
			}
		}
		else if (state == SHOW_KILL_ALL)
		{
			// The banner and sound play only on the first tick of this stage.
			if (killAllIndex == 0)
			{
				//全杀
				ComparePokerUI compare = compares[aoe];
				if (compare != null)
				{
					if (compare.pokerTypeShow != null)
					{
						compare.pokerTypeShow.showTag(-2);
					}
				}
				gameSoundPlayer.playTagSound(5, GameDataCenter.getUserID(), GameTable.instance.getMySeatIndex(), -1);
				if (killAllEffect != null)
				{
					killAllEffect.gameObject.SetActive(true);
				}
			}
			
			// Shows one explosion per tick; it stops on reaching a second eligible seat, so
			// killAllIndex points at that seat for the next tick.
			if (baozhaEffectList != null && baozhaEffectList.Length > 0)
			{
				//爆炸
				int blen = baozhaEffectList.Length;
				int showNum = 0;
				
				while (killAllIndex < blen)
				{
					if (aoe != killAllIndex && isSeatTaken(killAllIndex))
					{
						if (showNum == 0)
						{
							baozhaEffectList[killAllIndex].gameObject.SetActive(true);
						}
						else if (showNum == 1)
						{
							break;
						}
						showNum++;
					}
					killAllIndex++;
				}
				
				// Passing the last effect means every explosion has been shown.
				if (killAllIndex >= blen)
				{
					killAllIndex = -1;
				}
			}
			else
			{
				killAllIndex = -1;
			}
			
			
			// After the last explosion, every pair involving aoe gets its net score added again
			// and then doubled, the same rule SHOW_ADD uses.
			if (killAllIndex == -1)
			{
				for (int i = 0; i < seatDisplayTotal; i++)
				{
					if (isSeatTaken(i) && aoe != i)
					{
						scoreFinal[aoe] += pkScores[aoe,i];
						scoreFinal[i] += pkScores[i,aoe];
						
						pkScores[aoe, i] = pkScores[aoe, i]*2;
						pkScores[i, aoe] = pkScores[i, aoe]*2;
						
						if (compares[i].gameObject.activeSelf)
						{
							compares[i].setScore(scoreFinal[i], 0);
						}
						else if (specials[i].gameObject.activeSelf)
						{
							specials[i].setScore(scoreFinal[i]);
						}
						
						if (compares[aoe].gameObject.activeSelf)
						{
							compares[aoe].setScore(scoreFinal[aoe], 0);
						}
						else if (specials[aoe].gameObject.activeSelf)
						{
							specials[aoe].setScore(scoreFinal[aoe]);
						}
					}
				}
				
				// Leaves the kill-all effects on screen for 3 seconds before the result.
				tempInterval = 3.0f;
				state = SHOW_RESULT;
			}
			else
			{
				// 1 second between explosions.
				tempInterval = 1.0f;
			}
		}
		else if (state == SHOW_RESULT)
		{
			toResult();
		}
		else if (state == SHOW_FINAL_RESULT)
		{
			// Reached only from toResult after the final-settlement event has arrived.
			if (finalGameAccountPanel != null)
			{
				finalGameAccountPanel.gameObject.SetActive(true);
			}
			state = NONE;
		}
	}

	/// <summary>
	/// Turns the direction from the shooter's stand point to the target's into one of 8 animation
	/// sectors of 45 degrees each.
	/// </summary>
	private void daQiang(uint from, uint to)
	{
		if (compares[from] != null && compares[to] != null)
		{
			ComparePokerUI compare1 = compares[from];
			ComparePokerUI compare2 = compares[to];

			// x is doubled before atan2, so horizontal distance counts twice as much.
			float xD = compare1.standLoc.transform.localPosition.x * 2;
			float xE = compare2.standLoc.transform.localPosition.x * 2;
			float yD = compare1.standLoc.transform.localPosition.y;
			float yE = compare2.standLoc.transform.localPosition.y;
			float radians = Mathf.Atan2((yE - yD), (xE - xD));
			float degrees = radians / Mathf.PI * 180;
			// Adds 90 degrees and wraps into 0 to 359. For example, a target to the right (0
			// degrees) gives 90 and sector 2, and a target straight above (90 degrees) gives 180
			// and sector 4.
			int to360 = (int) (degrees + 360 + 90) % 360;
			int at8 = to360 / 45;
			int at = at8 % 8;
			daQiangAnim.play (at);
			daQiangAnim.transform.localPosition = compare1.standLoc.transform.localPosition;
		}
	}

	/// <summary>
	/// Shows the ready button and the round settlement, then either waits 3 seconds for the final
	/// panel or stops the state machine.
	/// </summary>
	private void toResult()
	{
		if (readyBtn != null)
		{
			readyBtn.gameObject.SetActive(true);
		}

		onGameAccount();
		dtime = 0;

		// setGameEndStat may have set this flag during the animation.
		if (isShowFinalResult)
		{
			tempInterval = 3.0f;
			state = SHOW_FINAL_RESULT;
		}
		else
		{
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
	/// Used only on special-hand scores. In banker mode, scores above 8 become 8 and scores from 1
	/// to 7 become 4, so 12 becomes 8 and 5 becomes 4; zero and negative scores, and any score
	/// outside banker mode, stay the same.
	/// </summary>
	private int upLimitSwitch(int score)
	{
		if (isZhuangMode())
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
	/// Kill-all needs at least 3 seats and no banker. aoe becomes the first normal-hand seat whose
	/// sweep count equals seatTotal-1, meaning it swept every other seat.
	/// </summary>
	private void checkKillAll()
	{
		aoe = -1;
		if (isZhuangMode() || seatTotal < 3)
		{
			return;
		}
		
		int i = 0;
		int killTotal = 0;
		for(; i < seatDisplayTotal; i++)
		{
			killTotal = killNum[i];
			if(specialPokerIndexs[i] != 1 && killTotal == seatTotal-1)
			{
				aoe = i;
				break;
			}
		}
	}

	/// <summary>
	/// dun is 0-based here; combination tags are 1-based, hence dun + 1.
	/// </summary>
	private int[] sortShowIndex(int dun)
	{
		int[] indexs = new int[seatDisplayTotal];
		for (int index = 0; index < seatDisplayTotal; index++)
		{
			indexs[index] = index;
		}
		// The comparator returns the pk result, so seats whose hand loses sort first; a seat with
		// no hand for this row sorts before a seat with one.
		Array.Sort(indexs, delegate(int a, int b) { 
			PokerType pt1 = getSeatPokerType(a, dun + 1);
			PokerType pt2 = getSeatPokerType(b, dun + 1);
			if (pt1 != null && pt2 != null)
			{
				int res = ThirtweenPokerTypeCheckerFJ.instance.pk(pt1, pt2, ThirtweenSorter.instance);

				return res;
			}
			else if (pt1 != null)
			{
				return 1;
			}
			else if (pt2 != null)
			{
				return -1;
			}
			return 0;
		});
		return indexs;
	}

	/// <summary>
	/// Compares two display positions by row score; a seat with no cards counts as larger, and an
	/// empty i returns 1 whatever j is.
	/// </summary>
	private int compareScore(int i, int j, int dun)
	{
		if(isSeatTaken(i))
		{
			if(isSeatTaken(j))
			{
				return scores[i, dun] - scores[j, dun];
			}
			else
			{
				return -1;
			}
		}
		else
		{
			return 1;
		}
	}

	/// <summary>
	/// Fixed table of fire directions between display positions 0 to 3; pairs not listed give 0.
	/// </summary>
	private int getDir(uint firei, uint hiti)
	{
		int dir = 0;
		if(firei == 0)
		{
			if(hiti == 1)
			{
				dir = 1;
			}
			else if(hiti == 2)
			{
				dir = 4;
			}
			else if(hiti == 3)
			{
				dir = 6;
			}
		}
		else if(firei == 1)
		{
			if(hiti == 0)
			{
				dir = 7;
			}
			else if(hiti == 2)
			{
				dir = 6;
			}
			else if(hiti == 3)
			{
				dir = 3;
			}
		}
		else if(firei == 2)
		{
			if(hiti == 0)
			{
				dir = 5;
			}
			else if(hiti == 1)
			{
				dir = 2;
			}
			else if(hiti == 3)
			{
				dir = 7;
			}
		}
		else if(firei == 3)
		{
			if(hiti == 0)
			{
				dir = 2;
			}
			else if(hiti == 1)
			{
				dir = 0;
			}
			else if(hiti == 2)
			{
				dir = 1;
			}
		}
		return dir;
	}

	/// <summary>
	/// In mapping mode the type is looked up in soundMappingKey, and the value at the same index is
	/// played; unmapped types play their own value as the tag. Without mapping, the switch groups
	/// types onto shared tags, and types not listed play nothing.
	/// </summary>
	private void playerPokerSound(int pokerType, int userId, int seatIndex)
	{
		if (openSoundMapping)
		{
			int soundTag = pokerType;
			if (soundMappingKey != null && soundMappingValue != null)
			{
				int idx = -1;
				int len = soundMappingKey.Length;
				for (int i = 0; i < len; i++)
				{
					if (soundMappingKey[i] == pokerType)
					{
						idx = i;
						break;
					}
				}
				if (idx != -1 && idx < soundMappingValue.Length)
				{
					soundTag = soundMappingValue[idx];
				}
			}
			pokerSoundPlayer.playTagSound(soundTag, userId, seatIndex, -1);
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
	/// Returns a new PokerType for the combination whose tag equals dun (tag 0 is the special hand,
	/// 1 to 3 the rows), or null when the seat has none.
	/// </summary>
	private PokerType getSeatPokerType(int displayIndex, int dun)
	{
		int index = getSeatIndexByMy(displayIndex);
		MsgPokerCombination[] pcs = PokerCominationData.instance.getSeatPokerCombinations(index);
		if (pcs != null)
		{
			foreach (MsgPokerCombination pc in pcs)
			{
				if (pc.tag == dun)
				{
					return new PokerType()
										{pokers=pc.pokers, type=pc.type};
				}
			}
		}
		
		return null;
	}

	/// <summary>
	/// Same lookup as getSeatPokerType, but takes a data seat index instead of converting a display
	/// position.
	/// </summary>
	private PokerType getSeatPokerTypeBySeatIndex(int seatIndex, int dun)
	{
		int index = seatIndex;
		MsgPokerCombination[] pcs = PokerCominationData.instance.getSeatPokerCombinations(index);
		if (pcs != null)
		{
			foreach (MsgPokerCombination pc in pcs)
			{
				if (pc.tag == dun)
				{
					return new PokerType()
										{pokers=pc.pokers, type=pc.type};
				}
			}
		}
		
		return null;
	}

	/// <summary>
	/// True when the display position is inside the table's seat count and its mapped data seat
	/// holds cards.
	/// </summary>
	private bool isSeatTaken(int index)
	{
		int len = GameTable.instance.getSeatTotal();
		if(index < len && PokerCominationData.instance.hasPokerAtSeatIndex(getSeatIndexByMy(index)))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Goes through sortIndexs from _seatIndex and reveals the first taken seat that has a
	/// combination for this row. It returns the next taken position, or -1 when none is left. A
	/// special hand found on the way is flagged and passed over.
	/// </summary>
	private int fillSeatPoker(int _seatIndex, int dun)
	{
		// order is the display position; _seatIndex is only a position in the sorted list.
		int order = sortIndexs[_seatIndex];
		ComparePokerUI compare = compares[order];
		if (compare != null)
		{
			if(isSeatTaken(order))
			{
				int index = getSeatIndexByMy(order);
				MsgPokerCombination[] pcs = PokerCominationData.instance.getSeatPokerCombinations(index);
				foreach (MsgPokerCombination pc in pcs)
				{
					// When a special tag comes first, the break skips the row lookup, so this seat
					// moves on to the next.
					if (pc.tag == 0)
					{
						specialPokerIndexs[order] = 1;
						break;
					}
					else if(pc.tag == dun)
					{
						compare.showPokserByIndex(pc.pokers, dun-1);
						compare.setPokerType(pc.type, dun-1);
						playerPokerSound(ThirtweenPokerType.pokerTypeChange(pc.type, dun), GameDataCenter.getUserID(), GameTable.instance.getMySeatIndex());
						return findNextSeatIndex(_seatIndex);
					}
				}
			}
			// Recurses to the next position in the sorted list; the last position ends with -1.
			if(_seatIndex < seatDisplayTotal-1)
			{
				return fillSeatPoker(_seatIndex + 1, dun);
			}
		}

		return -1;
	}

	/// <summary>
	/// Returns the next position in sortIndexs whose seat is taken, or -1 at the end of the list.
	/// </summary>
	private int findNextSeatIndex(int seatIndex)
	{

		if (sortIndexs != null && seatIndex + 1 < sortIndexs.Length)
		{
			int order = sortIndexs[seatIndex + 1];
			if (isSeatTaken(order))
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
	/// Scores the banker against every other display position, skipping the banker itself. For
	/// example, with banker 2 and 5 seats, j runs 0, 1, 3, 4.
	/// </summary>
	private int[,] calculateScore_zhuang()
	{
		if (zhuangIndex == -1)
		{
			return null;
		}
		
		int[,] scores = new int[seatDisplayTotal, 3];
		int zhuang = zhuangIndex;
		// When the banker is at 0, the opponent scan starts at 1.
		int j = zhuang == 0 ? 1 : 0;
		while (j < seatDisplayTotal)
		{
			pk3Dun(zhuang, j, scores);
			j++;
			if (j == zhuang)
			{
				j++;
			}
		}
		
		return scores;
	}

	/// <summary>
	/// Compares seats i and j row by row. The winning type gives the score for that row, and the
	/// same amount goes to the winner and is taken from the loser in both scores and pkScores, so
	/// each pair adds up to zero.
	/// </summary>
	private void pk3Dun(int i, int j, int[,] scores)
	{
		if (isSeatTaken(i) && isSeatTaken(j))
		{
			// Goes up for each row i wins and down for each row j wins; ties change nothing, so
			// only three wins in a row (+3 or -3) count as a sweep.
			int winNum = 0;
			for (int dun = 0; dun < 3; dun++)
			{
				PokerType pt1 = getSeatPokerType(i, dun+1);
				PokerType pt2 = getSeatPokerType(j, dun+1);
				if (pt1 != null && pt2 != null)
				{
					int res = ThirtweenPokerTypeCheckerFJ.instance.pk(pt1, pt2, ThirtweenSorter.instance);
					int score = 0;
					int scoreKey = 0;
					if (res > 0)
					{
						scoreKey = pt1.type;
						// For some types, rows 1 and 2 set bit 1 in the lookup key, which gives a
						// different score than the same type in another row.
						if (dun == 0 && (pt1.type & 64) > 0)
						{
							scoreKey |= 1;
						}
						else if (dun == 1 && (pt1.type & 45062) > 0)
						{
							scoreKey |= 1;
						}
						// A scoreProvider set in the inspector replaces the built-in score table.
						score = scoreProvider != null ? scoreProvider.getScoreByPokertype(scoreKey) : ThirtweenPokerType.getScoreByPokertype(scoreKey);
						scores[i, dun] += score;
						scores[j, dun] -= score;
						
						pkScores[i, j] += score;
						pkScores[j, i] -= score;
						
						winNum++;
					}
					else if (res < 0)
					{
						scoreKey = pt2.type;
						if (dun == 0 && (pt2.type & 64) > 0)
						{
							scoreKey |= 1;
						}
						else if (dun == 1 && (pt2.type & 45062) > 0)
						{
							scoreKey |= 1;
						}
						score = scoreProvider != null ? scoreProvider.getScoreByPokertype(scoreKey) : ThirtweenPokerType.getScoreByPokertype(scoreKey);
						scores[i, dun] -= score;
						scores[j, dun] += score;
						
						pkScores[i, j] -= score;
						pkScores[j, i] += score;

						winNum--;
					}
				}
			}
			
			// A clean sweep is stored for the SHOW_ADD animation and for kill-all detection.
			if (winNum == 3)
			{
				addKill(i, j);
			}
			
			if (winNum == -3)
			{
				addKill(j, i);
			}
		}
	}

	/// <summary>
	/// Compares every unordered pair of display positions once; with 5 seats that makes 10 pk3Dun
	/// calls, from (0,1) to (3,4).
	/// </summary>
	private int[,] calculateScore2()
	{
		int[,] scores = new int[seatDisplayTotal, 3];

		int i = 0;
		int j = i + 1;
		while(i < seatDisplayTotal-1)
		{
			pk3Dun(i, j, scores);
			if(j < seatDisplayTotal-1)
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
	/// Scores special hands between two seats. When both have one, the stronger gets the capped
	/// bonus score. When only one has one, it wins against the other seat's normal hand without a
	/// comparison.
	/// </summary>
	private void pkSpecial(int i, int j, int[] scores)
	{
		if (isSeatTaken(i) && isSeatTaken(j))
		{
			PokerType pt1 = getSeatPokerType(i, 0);
			PokerType pt2 = getSeatPokerType(j, 0);
			int score = 0;
			int scoreKey = 0;
			// When neither seat has a special hand, nothing is scored.
			if (pt1 != null && pt2 != null)
			{
				int res = ThirtweenPokerTypeCheckerFJ.instance.pk(pt1, pt2, ThirtweenSorter.instance);
				if (res > 0)
				{
					scoreKey = checkSpecialPokerTypeBonus(pt1);
					score = scoreProvider != null ? scoreProvider.getScoreByPokertype(scoreKey) : ThirtweenPokerType.getScoreByPokertype(scoreKey);
					score = upLimitSwitch(score);
					scores[i] += score;
					scores[j] -= score;

					pkScores[i, j] += score;
					pkScores[j, i] -= score;
					
					// Special wins count as sweeps only when specialCanFire is set.
					if (specialCanFire)
					{
						addKill(i, j);
					}
				}
				else if (res < 0)
				{
					scoreKey = checkSpecialPokerTypeBonus(pt2);
					score = scoreProvider != null ? scoreProvider.getScoreByPokertype(scoreKey) : ThirtweenPokerType.getScoreByPokertype(scoreKey);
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
			else if (pt1 != null)
			{
				// The seat with the only special hand wins outright.
				scoreKey = checkSpecialPokerTypeBonus(pt1);
				score = scoreProvider != null ? scoreProvider.getScoreByPokertype(scoreKey) : ThirtweenPokerType.getScoreByPokertype(scoreKey);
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
			else if (pt2 != null)
			{
				scoreKey = checkSpecialPokerTypeBonus(pt2);
				score = scoreProvider != null ? scoreProvider.getScoreByPokertype(scoreKey) : ThirtweenPokerType.getScoreByPokertype(scoreKey);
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
	/// Covers the same pairs as calculateScore2, but for special hands only.
	/// </summary>
	private int[] calculateSpecialScore()
	{
		int[] scores = new int[seatDisplayTotal];
		
		int i = 0;
		int j = i + 1;
		while(i < seatDisplayTotal-1)
		{
			pkSpecial(i, j, scores);
			if(j < seatDisplayTotal-1)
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
	/// Scores the banker against every other seat for special hands, using the same j scan as
	/// calculateScore_zhuang.
	/// </summary>
	private int[] calculateSpecialScore_zhuang()
	{
		if (zhuangIndex == -1)
		{
			return null;
		}

		int[] scores = new int[seatDisplayTotal];
		int zhuang = zhuangIndex;
		int j = zhuang == 0 ? 1 : 0;
		while (j < seatDisplayTotal)
		{
			pkSpecial(zhuang, j, scores);
			j++;
			if (j == zhuang)
			{
				j++;
			}
		}

		return scores;
	}

	/// <summary>
	/// For three special type values, checks whether the same cards also make a second type, and
	/// adds that type's value to the score key; otherwise it returns the type unchanged, or 0 for
	/// null.
	/// </summary>
	private int checkSpecialPokerTypeBonus(PokerType pt)
	{
		if (pt != null)
		{
			if (pt.type == 131072)
			{
				PokerType pt1 = ThirtweenPokerTypeCheckerFJ.instance.checkGetByPokerType(pt.pokers, ThirtweenSorter.instance, 32768, 0);
				if (pt1 != null)
				{
					return pt.type + 32768;
				}
			}
			if (pt.type == 262144)
			{
				PokerType pt1 = ThirtweenPokerTypeCheckerFJ.instance.checkGetByPokerType(pt.pokers, ThirtweenSorter.instance, 32768, 0);
				if (pt1 != null)
				{
					return pt.type + 32768;
				}
			}
			if (pt.type == 524288)
			{
				PokerType pt1 = ThirtweenPokerTypeCheckerFJ.instance.checkGetByPokerType(pt.pokers, ThirtweenSorter.instance, 8192, 0);
				if (pt1 != null)
				{
					return pt.type + 8192;
				}
			}
			return pt.type;
		}

		return 0;
	}

	
	/// <summary>
	/// Records that display position i swept j, and adds one to i's sweep count.
	/// </summary>
	private void addKill(int i, int j)
	{
		killRecord[killCount] = (uint)(((i+1) << 16) | (j+1));
		killNum[i]++;
		killCount++;
	}

	/// <summary>
	/// True when row 1 beats row 2 or row 2 beats row 3 for a taken seat, meaning the rows are not
	/// set from weakest to strongest.
	/// </summary>
	private bool checkInvertedOrder(int seatIndex)
	{
		if (isSeatTaken(seatIndex)) {
			PokerType pt1 = getSeatPokerType(seatIndex, 1);
			PokerType pt2 = getSeatPokerType(seatIndex, 2);
			PokerType pt3 = getSeatPokerType(seatIndex, 3);

			if (ThirtweenPokerTypeCheckerFJ.instance.pk(pt1, pt2, ThirtweenSorter.instance) > 0) {
				return true;
			}
			if (ThirtweenPokerTypeCheckerFJ.instance.pk(pt2, pt3, ThirtweenSorter.instance) > 0) {
				return true;
			}
		}

		return false;
	}
}
}
