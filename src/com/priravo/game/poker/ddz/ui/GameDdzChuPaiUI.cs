/*
 * Drives the card-play buttons from the player's PokerList selection. A selection change is copied
 * into DDZChuPai and the buttons are refreshed; play, pass and hint each act through DDZChuPai and
 * then write its resulting selection back into the list, keeping the two in step.
 */
using UnityEngine;
using com.priravo.game.poker.core;
using Vectrosity;
using com.priravo.game.poker.message;
using com.priravo.game.poker.ddz.message;
using UnityEngine.UI;  

namespace com.priravo.game.poker.ddz.ui
{
    public class GameDdzChuPaiUI : MonoBehaviour
    {
        [SerializeField]private PokerList myPokerList;
        [SerializeField]private Button passBTN;
        [SerializeField]private Button tishiBTN;
        [SerializeField]private Button chupaiBTN;

        // Use this for initialization

        void Start()
        {
            myPokerList.onSelectionChange += onSelectionChange;
        }

        void OnDestroy()
        {
            myPokerList.onSelectionChange -= onSelectionChange;
        }

        void OnEnable()
        {
            checkShow();
        }

        private void onSelectionChange(short[] selectionPokers)
        {
            DDZChuPai.instance.setSelectionPokers(selectionPokers);
            checkShow();
        }

        private void checkShow()
        {
            // The play button is enabled only for a non-null, non-empty selection.
            if (myPokerList.getSelectionPokers() == null || myPokerList.getSelectionPokers().Length<= 0)
            {
                chupaiBTN.interactable = false;
            }
            else
            {
                chupaiBTN.interactable = true;
            }
            // The pass button is hidden while the round index is 0.
            passBTN.gameObject.SetActive(GamePokerData.getCurrent().getRoundIndex() != 0);
        }

        public void chuPai()
        {
            DDZChuPai.instance.chuPai();
            myPokerList.setSelectedPokers(DDZChuPai.instance.getSelectionPokers());
        }

        public void buChu()
        {
            DDZChuPai.instance.pass();
            // Passing clears the visible selection.
            myPokerList.setSelectedPokers(null);
        }

        public void tiShi()
        {
            DDZChuPai.instance.tiShi();
            myPokerList.setSelectedPokers(DDZChuPai.instance.getSelectionPokers());
        }
    }
}
