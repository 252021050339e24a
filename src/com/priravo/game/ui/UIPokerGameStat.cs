/*
 * Shows how many poker cards remain in the current game. Start stores the current GamePokerData,
 * subscribes to its state changes and draws once. If no current data exists at Start, the
 * component never subscribes or draws. Each change reads the latest poker game state and writes
 * its surplus count, or clears the text when there is none.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game.poker;
using com.priravo.game.poker.message;
namespace com.priravo.game.ui
{
	public class UIPokerGameStat : MonoBehaviour
	{
		[SerializeField]
		private Text pokerSurplusNum;
		/// <summary>
		/// Kept so OnDestroy unsubscribes from the same object that Start subscribed to.
		/// </summary>
		private GamePokerData current;
		private void Start()
		{
			this.current = GamePokerData.getCurrent();
			if (this.current != null)
			{
				this.current.onGameStatChange += new GamePokerData.OnGameStatChange(this.onGameStatChange);
				this.updateShow();
			}
		}
		private void OnDestroy()
		{
			if (this.current != null)
			{
				this.current.onGameStatChange -= new GamePokerData.OnGameStatChange(this.onGameStatChange);
			}
		}
		private void onGameStatChange(int actionIndex)
		{
			this.updateShow();
		}
		private void updateShow()
		{
			// Reached only after Start has found non-null data, since the handler is attached only
			// then.
			MsgPokerGameStat currentPokerGameStat = this.current.getCurrentPokerGameStat();
			if (currentPokerGameStat != null)
			{
				if (this.pokerSurplusNum != null)
				{
					this.pokerSurplusNum.text = currentPokerGameStat.surplusPokerNum.ToString();
				}
			}
			else if (this.pokerSurplusNum != null)
			{
				this.pokerSurplusNum.text = string.Empty;
			}
		}
	}
}
