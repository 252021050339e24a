/*
 * Links the current GamePokerData to a settlement panel: the panel opens with the account result
 * when one arrives, and is cleared and hidden when a new game starts. Start shows an already
 * present result at once or else hides the panel; with no current data nothing is subscribed.
 * Keeping the instance lets OnDestroy unsubscribe from the same object.
 */
using UnityEngine;
using com.priravo.game.poker.message;
using com.priravo.game.ui;

namespace com.priravo.game.poker.zjh
{
	public class UIGameAccountKeep : MonoBehaviour
    {
		[SerializeField]
		private UIGameAccountPanel gameAccountPanel;

		private GamePokerData current;

		private void Start ()
		{
			current = GamePokerData.getCurrent();
			if(current != null){
				current.onGameAccountMul+=onGameAccount;
				current.onNewGame += onNewGame;
				if(current.getGameAccountMul() != null){
					onGameAccount();
				}else{
					if(gameAccountPanel != null){
					gameAccountPanel.gameObject.SetActive(false);		
					}
				}
				
			}
		}

		private void OnDestroy ()
		{	
			if(current != null){
				current.onGameAccountMul-=onGameAccount;
				current.onNewGame-=onNewGame;
			}
		}

		private void onGameAccount(){
			gameAccountPanel.gameObject.SetActive(true);
			gameAccountPanel.setGameResult(current.getGameAccountMul());
		}

		private void onNewGame(){
			gameAccountPanel.setGameResult(null);
			gameAccountPanel.gameObject.SetActive(false);		
		}

	}
}
