/*
 * Turns two bitmasks from ThirtweenGameData into button states. The recommended hand types enable
 * the matching type buttons and the special option, and the input position enables the row and
 * enter buttons. Start applies the current values before subscribing, so the buttons are right
 * from the start, and OnDestroy removes both handlers. Presses forward to GameThirtween, with
 * special hands routed through ThirtweenSpecialPokerTypePanel when one is assigned.
 */
using UnityEngine;
using UnityEngine.UI;
namespace com.priravo.game.poker.thirtween.ui
{
	public class ThitweenPokerTypeRecommandUI : MonoBehaviour
	{
		public enum CtrlMode{
			interactable,active
		}

		[SerializeField]
		private Button dui1Btn;
		[SerializeField]
		private Button dui2Btn;
		[SerializeField]
		private Button tiao3Btn;
		[SerializeField]
		private Button shunBtn;
		[SerializeField]
		private Button tongHuaBtn;
		[SerializeField]
		private Button huLuBtn;
		[SerializeField]
		private Button tieZhiBtn;
		[SerializeField]
		private Button tongHuaShunBtn;
		[SerializeField]
		private Button wutiaoBtn;

		[SerializeField]
		private Button paixuBtn;

		[SerializeField]
		private Button specialBtn;

		[SerializeField]
		private Button firstBtn;
		[SerializeField]
		private Button secondBtn;
		[SerializeField]
		private Button thirdBtn;
		[SerializeField]
		private Button enterBtn;

		/// <summary>
		/// The special type remembered for doSubmitSpecial; 0 means none is available.
		/// </summary>
		private int specialPokerType; 

		public CtrlMode inputBtnCtrlMode;
		[SerializeField]
		private ThirtweenSpecialPokerTypePanel specialPanel;

		
		// Use this for initialization
		void Start ()
		{
			onRecommandPokerTypeChange(ThirtweenGameData.instance.RecommandPokerType);
			onInputPosChange(ThirtweenGameData.instance.InputPos);
			ThirtweenGameData.instance.onRecommandPokerTypeChange += onRecommandPokerTypeChange;
			ThirtweenGameData.instance.onInputPosChange += onInputPosChange;
		}

		void OnDestroy ()
		{
			ThirtweenGameData.instance.onInputPosChange -= onInputPosChange;
			ThirtweenGameData.instance.onRecommandPokerTypeChange -= onRecommandPokerTypeChange;
		}
		
		private void onRecommandPokerTypeChange(int type){
			// Reset first so that a mask without special bits leaves doSubmitSpecial doing
			// nothing.
			specialPokerType = 0;
			// The long mask covers bits 2^17 through 2^31, so any special bit counts. With
			// specialBtn assigned, the type waits for a press; otherwise the panel opens straight
			// away.
			if ((type & 4294836224L) > 0L) {
				if (specialBtn != null) {
					specialPokerType = type;
					specialBtn.interactable = true;
				} else if (specialPanel != null) {
					specialPanel.gameObject.SetActive (true);
					specialPanel.showPokerType (type);
				}
			} else {
				if (specialPanel != null && specialPanel.gameObject.activeSelf) {
					specialPanel.gameObject.SetActive (false);
				}
				if (specialBtn != null) {
					specialBtn.interactable = false;
				}
			}
			// Each type button is enabled by one or two bits. For example, type 40 (8 + 32)
			// enables dui1Btn and dui2Btn and disables the rest. These buttons are used without
			// null checks, unlike wutiaoBtn.
			if ((type & 8) > 0 || (type & 16) > 0) {
				dui1Btn.interactable = true;
			} else {
				dui1Btn.interactable = false;
			}
			if ((type & 32) > 0) {
				dui2Btn.interactable = true;
			} else {
				dui2Btn.interactable = false;
			}
			if ((type & 64) > 0 || (type & 128) > 0) {
				tiao3Btn.interactable = true;
			} else {
				tiao3Btn.interactable = false;
			}
			if ((type & 256) > 0 || (type & 512) > 0) {
				shunBtn.interactable = true;
			} else {
				shunBtn.interactable = false;
			}
			if ((type & 1024) > 0 || (type & 2048) > 0) {
				tongHuaBtn.interactable = true;
			} else {
				tongHuaBtn.interactable = false;
			}
			if ((type & 4096) > 0) {
				huLuBtn.interactable = true;
			} else {
				huLuBtn.interactable = false;
			}
			if ((type & 8192) > 0) {
				tieZhiBtn.interactable = true;
			} else {
				tieZhiBtn.interactable = false;
			}
			if ((type & 16384) > 0 || (type & 32768) > 0) {
				tongHuaShunBtn.interactable = true;
			} else {
				tongHuaShunBtn.interactable = false;
			}
			if(wutiaoBtn != null){
				if ((type & 65536) > 0) {
					wutiaoBtn.interactable = true;
				} else {
					wutiaoBtn.interactable = false;
				}
			}
		}

		private void onInputPosChange(int pos){
			// Bits 1, 2, 4 and 8 drive the first, second, third and enter buttons, so pos 5
			// enables first and third and disables second and enter.
			if ((pos & 1) > 0) {
				setBtnActive(firstBtn,true);
			}else {
				setBtnActive(firstBtn,false);
			}
			if ((pos & 2) > 0) {
				setBtnActive(secondBtn,true);
			}else {
				setBtnActive(secondBtn,false);
			}
			if ((pos & 4) > 0) {
				setBtnActive(thirdBtn,true);
			}else {
				setBtnActive(thirdBtn,false);
			}
			if ((pos & 8) > 0) {
				setBtnActive(enterBtn,true);
			}else {
				setBtnActive(enterBtn,false);
			}
		}

		public void doSelectPaixu() {
			GameThirtween.instance.myPokerSorting();
		}

		public void doPutInFirst() {
			GameThirtween.instance.putInFirst();
		}
		public void doPutInSecond() {
			GameThirtween.instance.putInSecond();
		}
		public void doPutInThird() {
			GameThirtween.instance.putInThird();
		}
		public void doEnter() {
			GameThirtween.instance.submitMyPokers();
		}


		private void setBtnActive(Button btn,bool active){
			if (btn != null) {
				if (inputBtnCtrlMode == CtrlMode.interactable) {
					btn.interactable = active;
				} else if (inputBtnCtrlMode == CtrlMode.active) {
					btn.gameObject.SetActive (active);
				}
			}
		}

		/// <summary>
		/// With a panel, the type is shown for confirmation and the panel's doEnter submits it;
		/// without one, the type is submitted at once.
		/// </summary>
		public void doSubmitSpecial(){
			if (specialPokerType != 0) {
				if (specialPanel != null) {
					specialPanel.gameObject.SetActive(true);
					specialPanel.showPokerType(specialPokerType);
				} else {
					GameThirtween.instance.submitSpecialPoker (specialPokerType);
				}
			}
		}


	}
}
