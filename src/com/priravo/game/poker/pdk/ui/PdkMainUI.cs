/*
 * Main menu screen: at start it adds a fixed notice to the scrolling text, and its buttons ask
 * GameControler to load "login" or "pdk".
 */
using UnityEngine;
using com.priravo.uicomp;

namespace com.priravo.game.poker.pdk.ui
{
	/// <summary>
	/// 跑得快的主界面
	/// </summary>
	public class PdkMainUI:MonoBehaviour
	{
		//滚动文字组件
		[SerializeField]
		private HScrollShow scrollTxt;

		// Use this for initialization
		void Start()
		{
			scrollTxt.addText ("抵制不良游戏，拒绝盗版游戏，注意自我保护，谨防上当受骗，适度游戏益脑，沉迷游戏伤身，合理安排时间，享受健康生活");
		}

		public void backToLogin()
		{
			GameControler.instance.testLoad("login");
		}

		public void toPlay()
		{
			GameControler.instance.testLoad ("pdk");
		}

	}

}
