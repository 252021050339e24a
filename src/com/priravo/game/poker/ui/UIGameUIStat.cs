/*
 * Feeds the table's current UI-stats value into the UIStatShow base through setData. It subscribes
 * to table game-state changes in init, calls the handler once at once, and removes the handler in
 * clear.
 */
using com.priravo.room.message;
using UnityEngine;

namespace com.priravo.game.poker.ui
{
	public class UIGameUIStat : UIStatShow
	{
		private void Start()
		{
			this.init();
		}
		private void OnDestroy()
		{
			this.clear();
		}
		/// <summary>
		/// Virtual so subclasses can hook more setup; an override that skips the base loses the
		/// subscription.
		/// </summary>
		protected virtual void init()
		{
			GameTable.instance.onTableGameStatChange += new GameTable.OnEvent(this.onGameStatChange);
			this.onGameStatChange();
		}
		protected virtual void clear()
		{
			GameTable.instance.onTableGameStatChange -= new GameTable.OnEvent(this.onGameStatChange);
		}
		private void onGameStatChange()
		{
			// With no table state yet, the previous data stays as it is.
			if (GameTable.instance.getTableGameStat() != null)
			{
				int uIStats = GameTable.instance.getTableGameStat().getUIStats();
				setData(uIStats);
			}
		}
	}
}
