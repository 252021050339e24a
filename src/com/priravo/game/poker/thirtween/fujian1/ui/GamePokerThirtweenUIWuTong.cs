/*
 * Mirrors hand and selection changes from shared game data into a selectable hand view, and runs
 * the hand-type analysis after short delays. Handlers are subscribed to singleton events in Start
 * and removed in OnDestroy. A new-round event opens a one-second window. A settlement event inside
 * that window refreshes the table instead of starting the comparison. Selections in the view go to
 * the game data, whose change event returns here and triggers a debounced input analysis. The
 * recommendation buttons ask the service manager for card groups and select them in the view.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using com.priravo.game.poker.core;
using com.priravo.game.poker.thirtween.core;
using com.priravo.game.poker.thirtween.core.services;
using com.priravo.game.poker.thirtween.fujian1.core;
using com.priravo.game.poker.thirtween.ui;
using com.priravo.game.poker.ui;
using com.priravo.uicomp;

namespace com.priravo.game.poker.thirtween.fujian1.ui
{
	/// <summary>
	/// 十三水游戏扑克界面
	/// </summary>
	public class GamePokerThirtweenUIWuTong : MonoBehaviour
	{
		public static int matching = 0;
		public static int none = 0;
		[SerializeField]
		private SelectAblePokerList pokerList;
		[SerializeField]
		private GameThirtweenTableUIWuTong tableUI;
		[SerializeField]
		private FramePlayer xipaiPlayer;
		[SerializeField]
		private GameObject recommandBtns;

		
		/// <summary>
		/// Filled in Start with thirteen copies of the code from Poker.getPokerCode(16,0).
		/// </summary>
		private short[] bgPokers;
		/// <summary>
		/// Checker handed to findNext by every recommendation button; set last in Start.
		/// </summary>
		private AbstractPokerTypeChecker checker;
		/// <summary>
		/// True for one second after each new-round event; it decides which table call a settlement
		/// event makes.
		/// </summary>
		private bool isNewing;

		//脚本初始化方法
		void Start ()
		{
			bgPokers = new short[13];
			for (int i=0;i<13;i++)
			{
				bgPokers[i] = Poker.getPokerCode(16,0);
			}
			pokerList.onSelectionChange += selectPokersChange; //自己手牌中选择的牌的筛选
			ThirtweenGameData.instance.onMyPokerListChange += onMyPokerListChangeHandler; //自己手牌变更事件
			ThirtweenGameData.instance.onCurrSelectedPokersChange += onSelectedPokersChange; //当前选中的牌的变更事件
			// Pushes the hand already stored in the game data, covering a hand that changed before
			// this component subscribed.
			onMyPokerListChangeHandler(ThirtweenGameData.instance.MyPokerList);
			GamePokerData.getCurrent().onGameAccountMul += onGameAccountMul; //结算倍数变化
			GamePokerData.getCurrent().onNewGame += onNewGameHandler; //新一轮开始
			checker = ThirtweenPokerTypeCheckerSimpleFJ.instance; //牌算规则检查工具
		}

		//新一轮开始
		private void onNewGameHandler() 
		{
			ThirtweenGameData.instance.clearData();
			if (pokerList!=null)
				pokerList.setPokers(null);
			isNewing = true;
			// Example: a new round at 0 s, then settlement at 0.4 s calls onRefresh, while
			// settlement at 1.5 s calls comparePokerStart. Each round starts its own coroutine and
			// the first one to finish clears the flag, so after rounds at 0 s and 0.6 s the flag
			// is false again at 1.0 s.
			StartCoroutine(laterNewingClear());
		}
		private IEnumerator laterNewingClear()
		{
			yield return new WaitForSeconds(1f);
			isNewing = false;
		}

		//结算阶段
		private void onGameAccountMul()
		{
			ThirtweenGameData.instance.clearData();
			// At most one table call runs per event: comparison when the flag is clear and a table
			// is assigned, onRefresh when the flag is set.
			if (tableUI!=null&&!isNewing)
			{
				tableUI.comparePokerStart();
			}
			if (isNewing)
			{
				tableUI.onRefresh();
			}
		}

		//脚本销毁时执行
		private void OnDestroy()
		{
			// Unsubscribes from the long-lived singletons so their events never call into this
			// destroyed component.
			pokerList.onSelectionChange -= selectPokersChange;
			ThirtweenGameData.instance.onMyPokerListChange -= onMyPokerListChangeHandler;
			ThirtweenGameData.instance.onCurrSelectedPokersChange -= onSelectedPokersChange;
			GamePokerData.getCurrent().onGameAccountMul -= onGameAccountMul;
			GamePokerData.getCurrent().onNewGame -= onNewGameHandler;
		}

		//当前选中的牌变更事件
		private void onSelectedPokersChange(short[] pokers)
		{
			doAnalysisInputPos(pokers);
		}

		/// <summary>
		/// 执行PokerService.DataModel更新
		/// </summary>
		/// <param name="SelectedPokers">Selected pokers.</param>
		private Coroutine waitDAIP;
		/// <summary>
		/// Restarting the coroutine means several selection changes in one frame produce a single
		/// analysisInputPos call with the last array.
		/// </summary>
		public void doAnalysisInputPos(short[] pokers)
		{
			if (waitDAIP!=null)
			{
				StopCoroutine(waitDAIP); //如果没执行的 把之前的删除
			}
			waitDAIP = StartCoroutine(waitDoAnalysisInputPos(pokers));
		}
		private IEnumerator waitDoAnalysisInputPos(short[] pokers)
		{
			yield return new WaitForEndOfFrame();
			// Cleared before analysing so the next request does not stop an already finished
			// coroutine.
			waitDAIP = null;
			GameThirtweenFJ.instance.analysisInputPos(pokers);
		}

		/// <summary>
		/// 手牌内容监听
		/// </summary>
		/// <param name="myPokers">My pokers.</param>
		private short[] oldPokers;
		private Coroutine laterCor;
		private void onMyPokerListChangeHandler(short[] myPokers)
		{	
			// StartCoroutine cannot run on an inactive object, so while inactive the view and
			// analysis are updated immediately.
			if (gameObject.activeInHierarchy)
			{
				if (laterCor!=null)
					StopCoroutine(laterCor);
				laterCor = StartCoroutine(laterUpdatePokers(myPokers));
			}
			else
			{
				pokerList.setPokers(myPokers);
				// A list starting with code 0 is displayed but skipped for analysis; null passes
				// through to both calls, and a non-null list must have an element at index 0.
				if (myPokers==null||myPokers[0]!=0)
				{
					GameThirtweenFJ.instance.analysisAllPokerType(myPokers);
					ThirtweenPokerServiceManager.instance.setPokerList(myPokers);
				}
			}
		}
		private IEnumerator laterUpdatePokers(short[] myPokers)
		{
			// The 0.1 s wait sets the view first; the analysis follows one end-of-frame later
			// through doAnalysisAllPokerType.
			yield return new WaitForSeconds(0.1f);
			pokerList.setPokers(myPokers);
			doAnalysisAllPokerType(myPokers);
		}


		/// <summary>
		/// 执行分析玩家牌里相应的牌型
		/// </summary>
		/// <param name="myPokers">My pokers.</param>
		private Coroutine waitDAAPT;
		/// <summary>
		/// Stops any pending run, so only the last hand in a frame is analysed and passed to
		/// setPokerList.
		/// </summary>
		public void doAnalysisAllPokerType(short[] myPokers)
		{
			if (waitDAAPT!=null)
			{
				StopCoroutine(waitDAAPT); //如果没执行的 把之前的删除
			}
			waitDAAPT = StartCoroutine(waitDoAnalysisAllPokerType(myPokers));
		}
		private IEnumerator waitDoAnalysisAllPokerType(short[] myPokers)
		{
			yield return new WaitForEndOfFrame();
			waitDAAPT = null;
			if (myPokers!=null&&myPokers[0]==0)
			{
				yield break;
			}
			GameThirtweenFJ.instance.analysisAllPokerType(myPokers);
			ThirtweenPokerServiceManager.instance.setPokerList(myPokers);
		}


		/// <summary>
		/// 选择好的牌筛选
		/// </summary>
		/// <param name="pokers">Pokers.</param>
		private void selectPokersChange(short[] pokers)
		{
			// This property's change event is routed by Start to onSelectedPokersChange, which
			// closes the loop from view selection to input analysis.
			ThirtweenGameData.instance.CurrSelectedPokers = pokers; //执行当前选择牌列表变更事件
		}


		/// <summary>
		/// 测试发牌
		/// </summary>
		public void testFapai() {
			GameThirtweenFJ.instance.testFapai();
			// Makes the recommendation buttons visible after the test deal.
			rrangePoker(true);
		}
		/// <summary>
		/// 测试比牌
		/// </summary>
		public void testBiPai() {
			GameThirtweenFJ.instance.testBipai();
		}


		//显示或隐藏推荐牌按钮
		private void rrangePoker(bool isShow)
		{
			recommandBtns.gameObject.SetActive(isShow);
		}

		/// <summary>
		/// 点击对子1的推荐牌选择
		/// </summary>
		public void doSelectDui1()
		{

			// Asks for code 16, falls back to 8 on null, and keeps the current selection if
			// neither yields a group.
			PokerType tmp = ThirtweenPokerServiceManager.instance.findNext(16,checker);
			if (tmp==null)
			{
				tmp = ThirtweenPokerServiceManager.instance.findNext(8,checker);
			}
			if (tmp!=null)
			{
				pokerList.setSelectedPokers(tmp.pokers);
			}
		}
		/// <summary>
		/// 点击对子2的推荐牌选择
		/// </summary>
		public void doSelectDui2()
		{
			// No fallback code; nothing is selected when findNext returns null.
			PokerType tmp = ThirtweenPokerServiceManager.instance.findNext(32,checker);
			if (tmp!=null)
			{
				pokerList.setSelectedPokers(tmp.pokers);
			}
		}
		/// <summary>
		/// 点击调三的推荐牌选择
		/// </summary>
		public void doSelectTiao3()
		{
			// Code 128 first, then 64 when the first lookup returns null.
			PokerType tmp = ThirtweenPokerServiceManager.instance.findNext(128,checker);
			if (tmp==null)
			{
				tmp = ThirtweenPokerServiceManager.instance.findNext(64,checker);
			}
			if (tmp!=null)
			{
				pokerList.setSelectedPokers(tmp.pokers);
			}
		}
		//顺子
		public void doSelectShun()
		{
			// Code 512 first, then 256 only on a null result.
			PokerType tmp = ThirtweenPokerServiceManager.instance.findNext(512,checker);
			if (tmp==null)
			{
				tmp = ThirtweenPokerServiceManager.instance.findNext(256,checker);
			}
			if (tmp!=null)
			{
				pokerList.setSelectedPokers(tmp.pokers);
			}
		}
		//同花
		public void doSelectTongHua()
		{
			PokerType tmp = ThirtweenPokerServiceManager.instance.findNext(2048,checker);
			if (tmp==null)
			{
				tmp = ThirtweenPokerServiceManager.instance.findNext(1024,checker);
			}
			if (tmp!=null)
			{
				pokerList.setSelectedPokers(tmp.pokers);
			}
		}
		//葫芦
		public void doSelectHuLu()
		{
			// One lookup only, as in doSelectDui2, doSelectTieZhi and doSelectWutiao.
			PokerType tmp = ThirtweenPokerServiceManager.instance.findNext(4096,checker);
			if (tmp!=null)
			{
				pokerList.setSelectedPokers(tmp.pokers);
			}
		}
		//铁支
		public void doSelectTieZhi()
		{
			PokerType tmp = ThirtweenPokerServiceManager.instance.findNext(8192,checker);
			if (tmp!=null)
			{
				pokerList.setSelectedPokers(tmp.pokers);
			}
		}
		//同花顺
		public void doSelectTongHuaShun()
		{
			// Code 32768 first, falling back to 16384.
			PokerType tmp = ThirtweenPokerServiceManager.instance.findNext(32768,checker);
			if (tmp==null)
			{
				tmp = ThirtweenPokerServiceManager.instance.findNext(16384,checker);
			}
			if (tmp!=null)
			{
				pokerList.setSelectedPokers(tmp.pokers);
			}
		}
		//五条
		public void doSelectWutiao()
		{
			// The selection changes only when a group is found.
			PokerType tmp = ThirtweenPokerServiceManager.instance.findNext(65536,checker);
			if (tmp!=null)
			{
				pokerList.setSelectedPokers(tmp.pokers);
			}
		}
	}
}
