/*
 * Drives the raise slider. The bet data center sets its maximum and step, onValueChange shows the
 * chosen amount rounded to the step or an all-in icon at the maximum, and onUp commits the shown
 * amount. Start applies the current maximum and step before the first display, so rounding and the
 * cap use current values.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game.poker;

namespace com.priravo.game.ui
{
	public class UIAddBetSlider: MonoBehaviour
	{
		[SerializeField]
		private Slider slider;
		
		[SerializeField]
		private ImageNumber imageNumer;
		
		[SerializeField]
		private Image allInIcon;
		
		[SerializeField]
		private UIValueSelector valueSelector;
		
		private int step = 1;
		
		// Use this for initialization
		void Start ()
		{
			PokerBetDataCenter.instance.onAddBetMaxChange += onAddMaxBetChange;
			PokerBetDataCenter.instance.onBetStepChange += onBetStepChange;
			onAddMaxBetChange (PokerBetDataCenter.instance.getAddBetMax ());
			onBetStepChange (PokerBetDataCenter.instance.getBetStep ());
			onValueChange ();
		}
		
		void OnDestroy ()
		{
			PokerBetDataCenter.instance.onAddBetMaxChange -= onAddMaxBetChange;
			PokerBetDataCenter.instance.onBetStepChange -= onBetStepChange;
		}
		
		private void onAddMaxBetChange (int v)
		{   //判断服务器通知的加倍值是否是-1
			// -1 makes the local user's score the cap; if no user is loaded, the previous maximum
			// stays.
			if (v == -1) {
				com.priravo.gate.message.MsgUserInfo userInfo = GameDataCenter.getMyUser ();
				if (userInfo != null) {//从数据中心获取玩家信息进行赋值
					slider.maxValue = userInfo.score;
				}
			} else {
				slider.maxValue = v;
			}
		}
		
		private void onBetStepChange (int v)
		{
			step = v;
		}
		
		public void onValueChange ()
		{
		//检测滑块值变化
			if (imageNumer != null) {
			//获取滑块的值
				float value = slider.value;
			//判断是否拖到最大值
				bool isAllIn = (value == slider.maxValue);
				// Without an all-in icon the number stays visible even at the maximum.
				if (allInIcon != null) {
					allInIcon.gameObject.SetActive (isAllIn);
					imageNumer.gameObject.SetActive (!isAllIn);
				}
				
				// Rounds up to a multiple of step, e.g. 23 with step 5 gives 25, capped at
				// maxValue; step must not be 0.
				int score = Mathf.Min ((int)Mathf.Ceil (value / step) * step, (int)slider.maxValue);
				imageNumer.setValue (score);
			}
		}
		//赋值给imageNumer
		public void onUp ()
		{
			// The slider snaps to the rounded amount held by the number display, and the same
			// amount goes to the selector.
			if (valueSelector != null) {
				slider.value = imageNumer.getValue ();
				valueSelector.selectInt (imageNumer.getValue ());
			}
		}
	}
}
