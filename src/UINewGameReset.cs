/*
 * When the current poker data raises its new-game event, switches the assigned tag display to
 * newTag. Start subscribes the handler and OnDestroy removes it.
 */
using com.priravo.game.poker;
using UnityEngine;
public class UINewGameReset : MonoBehaviour
{
	[SerializeField]
	private UIDisplayTagSwitch tagSwitch;

	/// <summary>
	/// The default of 1 applies unless the inspector sets another tag.
	/// </summary>
	public int newTag = 1;
	private void Start()
	{
		com.priravo.game.poker.GamePokerData.getCurrent().onNewGame += new GamePokerData.OnEvent(this.onNewGame);
	}
	private void OnDestroy()
	{
		com.priravo.game.poker.GamePokerData.getCurrent().onNewGame -= new GamePokerData.OnEvent(this.onNewGame);
	}
	private void onNewGame()
	{
		if (this.tagSwitch != null)
		{
			this.tagSwitch.showTag(this.newTag);
		}
	}
}
