/*
 * The end-of-game panel subscribes to onGameAccount in Start and then hides itself, staying
 * subscribed while hidden so the event can reopen it, show win or lose and re-enable the report
 * button. Its public methods are button handlers for getting ready, changing room and reporting.
 */
using UnityEngine;
using com.priravo.game.poker.message;
using com.priravo.game.message;
using UnityEngine.UI;

namespace com.priravo.game.poker.ddz.ui
{
    public class GameAccountUI : MonoBehaviour
    {
        [SerializeField] private GameObject win;
        [SerializeField] private GameObject lose;
        [SerializeField]private Button juBaoBTN;

        public GameAccountUI()
        {

        }
        // Use this for initialization
        void Start()
        {
            GamePokerData.getCurrent().onGameAccount += onGameAccount;
            // Start only runs if the object begins active, so it must be enabled in the scene for
            // the subscription to happen.
            this.gameObject.SetActive(false);
        }

        void OnDestroy()
        {
            GamePokerData.getCurrent().onGameAccount -= onGameAccount;
        }

        private void onGameAccount()
        {
            // Each new result re-enables the report button that juBao disabled.
            juBaoBTN.interactable = true;
            this.gameObject.SetActive(true);
            if (GamePokerData.getCurrent().getWinOrLose() == 2)
            {
                win.SetActive(true);
                lose.SetActive(false);
            }
            else
            {
                win.SetActive(false);
                lose.SetActive(true);
            }
        }

        public void startNewGame()
        {
            // Local controller state is reset before the ready message goes out.
            GameControler.instance.reset();
            GameSocket.instance.send(new MsgGameReady(true));

        }

        public void goToHightRoom()
        {
            GameSocket.instance.send(new com.priravo.room.message.MsgRoomInto(2110));
        }

        public void juBao()
        {
            juBaoBTN.interactable = false;
        }
    }
}
