/*
 * Shows the table's game state, countdown and round counters. It subscribes to table game-state
 * changes in Start and redraws once then. Each change re-reads the table state and fills every
 * assigned widget, and null widgets are skipped. With no table state, the tag switch goes to 0 and
 * every text is emptied.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.utils.ui;
using com.priravo.game.poker;
using com.priravo.room.message;
namespace com.priravo.game.ui
{
	public class UIGameStat : MonoBehaviour
	{
		[SerializeField]
		private Text roundInfo;

		[SerializeField]
		private Text roundNum;

		[SerializeField]
		private Text roundTotal;

		[SerializeField]
		private Text gameRoundInfo;

		[SerializeField]
		private Text gameRoundNum;

		[SerializeField]
		private Text gameRoundTotal;

		[SerializeField]
		private TimeCount timer;

		[SerializeField]
		private UIDisplayTagSwitch gameStatShow;

		/// <summary>
		/// States during which the countdown may run; by default only state 4.
		/// </summary>
		[SerializeField]
		private int[] showTimeStats = new int[]
		{
			4
		};
		protected string roundInfoFormat = "{0}/{1}";
		protected string roundInfoFormatOne = "{0}";

		/// <summary>
		/// Only this format is serialized, so the inspector can change the game-round layout while
		/// the round formats stay fixed.
		/// </summary>
		[SerializeField]
		protected string gameRoundInfoFormat = "{0}/{1}";
		protected string gameRoundInfoFormatOne = "{0}";
		private void Start()
		{
			GameTable.instance.onTableGameStatChange += new GameTable.OnEvent(this.onGameStatChange);
			this.updateShow();
		}
		private void OnDestroy()
		{
			GameTable.instance.onTableGameStatChange -= new GameTable.OnEvent(this.onGameStatChange);
		}
		private void onGameStatChange()
		{
			this.updateShow();
		}
		/// <summary>
		/// A null or empty list counts as containing every state, so the timer then runs in all
		/// states.
		/// </summary>
		private bool hasStat(int[] arr, int stat)
		{
			if (arr == null || arr.Length == 0)
			{
				return true;
			}
			int i = 0;
			int num = arr.Length;
			while (i < num)
			{
				if (arr[i] == stat)
				{
					return true;
				}
				i++;
			}
			return false;
		}
		private void updateShow()
		{
			MsgGameTableStat tableGameStat = GameTable.instance.getTableGameStat();
			if (tableGameStat != null)
			{
				if (this.gameStatShow != null)
				{
					this.gameStatShow.showTag((int)tableGameStat.getGameStat());
				}
				if (this.timer != null)
				{
					// The timer runs only with a positive end time and a state in showTimeStats.
					// With the default {4}, state 4 and end time 500 start the countdown, while
					// state 3 stops it.
					if (tableGameStat.getEndTimePoint() > 0.0 && this.hasStat(this.showTimeStats, (int)tableGameStat.getGameStat()))
					{
						this.timer.setEndTimePoint(tableGameStat.getEndTimePoint());
					}
					else
					{
						this.timer.stop();
					}
				}
				byte gameStat = tableGameStat.getGameStat();
				if (this.roundInfo != null)
				{
					// In state 4 the round text shows round over round total, such as "2/5", when
					// the game-round total is positive; otherwise it shows just "2". Other states
					// show the state's name instead.
					if (gameStat == 4)
					{
						if (tableGameStat.getGameRoundTotal() > 0)
						{
							this.roundInfo.text = string.Format(this.roundInfoFormat, tableGameStat.getRound(), tableGameStat.getRoundTotal());
						}
						else
						{
							this.roundInfo.text = string.Format(this.roundInfoFormatOne, tableGameStat.getRound());
						}
					}
					else
					{
						this.roundInfo.text = PokerBetGameRoundStat.getStatName(gameStat);
					}
				}
				if (this.roundNum != null)
				{
					this.roundNum.text = tableGameStat.getRound().ToString();
				}
				if (this.roundTotal != null)
				{
					this.roundTotal.text = tableGameStat.getRoundTotal().ToString();
				}
				if (this.gameRoundNum != null)
				{
					this.gameRoundNum.text = tableGameStat.getGameRound().ToString();
				}
				if (this.gameRoundTotal != null)
				{
					this.gameRoundTotal.text = tableGameStat.getGameRoundTotal().ToString();
				}
				// A positive game-round total gives "3/8" from round 3 of 8; a total of 0 gives
				// just "3".
				if (this.gameRoundInfo != null)
				{
					if (tableGameStat.getGameRoundTotal() > 0)
					{
						this.gameRoundInfo.text = string.Format(this.gameRoundInfoFormat, tableGameStat.getGameRound(), tableGameStat.getGameRoundTotal());
					}
					else
					{
						this.gameRoundInfo.text = string.Format(this.gameRoundInfoFormatOne, tableGameStat.getGameRound());
					}
				}
			}
			else
			{
				// The timer is left as it was in this branch.
				if (this.gameStatShow != null)
				{
					this.gameStatShow.showTag(0);
				}
				if (this.roundInfo != null)
				{
					this.roundInfo.text = string.Empty;
				}
				if (this.roundNum != null)
				{
					this.roundNum.text = string.Empty;
				}
				if (this.roundTotal != null)
				{
					this.roundTotal.text = string.Empty;
				}
				if (this.gameRoundNum != null)
				{
					this.gameRoundNum.text = string.Empty;
				}
				if (this.gameRoundTotal != null)
				{
					this.gameRoundTotal.text = string.Empty;
				}
				if (this.gameRoundInfo != null)
				{
					this.gameRoundInfo.text = string.Empty;
				}
			}
		}
	}
}
