/*
 * Connects the hand's PokerList to PDKChuPai. Selection changes are forwarded to PDKChuPai. After
 * a play or a hint, the list is set to whatever selection PDKChuPai kept, so unresolved cards are
 * deselected.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.pdk.ui {
	public class GamePdkChuPaiUI : MonoBehaviour {
		[SerializeField]
		private PokerList myPokerList;
		[SerializeField]
		private Button tishiBTN;
		[SerializeField]
		private Button chupaiBTN;

		// Use this for initialization
		void Start() {
			myPokerList.onSelectionChange += onSelectionChange;
		}

		void OnDestroy() {
			myPokerList.onSelectionChange -= onSelectionChange;
		}

		void OnEnable() {
			checkShow();
		}

		void onSelectionChange(short[] selectionPokers) {
			PDKChuPai.instance.setSelectionPokers(selectionPokers);

			checkShow();
		}

		void checkShow() {
			// Play is enabled only while at least one card is selected; OnEnable applies this
			// again when the panel reappears.
			if (myPokerList.getSelectionPokers() != null && myPokerList.getSelectionPokers().Length > 0) {
				chupaiBTN.interactable = true;
			} else {
				chupaiBTN.interactable = false;
			}
		}

		public void chuPai() {
			PDKChuPai.instance.chuPai();
			myPokerList.setSelectedPokers(PDKChuPai.instance.getSelectionPokers());
		}

		public void buChu() {
			PDKChuPai.instance.pass();
			myPokerList.setSelectedPokers(null);
		}

		public void tiShi() {

			PDKChuPai.instance.tiShi();

			myPokerList.setSelectedPokers(PDKChuPai.instance.getSelectionPokers());
		}
	}
}
