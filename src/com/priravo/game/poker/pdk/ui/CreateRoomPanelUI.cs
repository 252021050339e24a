/*
 * Room-creation panel whose tab index selects from two parallel arrays: rounds per card and gold
 * price.
 */
using UnityEngine;
using UnityEngine.UI;
namespace com.priravo.game.poker.pdk.ui {
	public class CreateRoomPanelUI : MonoBehaviour {
		[SerializeField]
		private Text titleTxt;

		[SerializeField]
		private Text promptTxt;

		[SerializeField]
		private ToCardPanelUI toCardPanel;
		private int _index;

		public void switchTab(int index) {
			_index = index;

			// index must be 0 to 2. For example, 1 gives 20 rounds in the title and 55 gold in the
			// prompt.
			titleTxt.text = "创建" + roundList[index] + "局房间";

			int payNum = payList[index];

			promptTxt.text = payNum + "金=1房卡，每张房卡可玩" + roundList[index] + "局";

		}

		private int[] roundList = new int[] {
			10,//每张房卡对应的数量
			20,
			30
		};
		private int[] payList = new int[] {
			32,
			55,
			80
		};


		public void popToCardPanel() {
			// Uses the last tab chosen, or 0 if switchTab was never called. Skipped when the panel
			// reference is unset.
			if (toCardPanel) {
				toCardPanel.gameObject.SetActive(true);
				toCardPanel.show(_index);
			}
		}
	}
}
