/*
 * Connects the player's selectable hand to the shared game data. Start subscribes to the hand
 * list, ThirtweenGameData and the current GamePokerData, and OnDestroy removes the same handlers.
 * Hand changes redraw the list and rerun full type analysis, selection changes are copied into
 * ThirtweenGameData, and selected-card changes reported from there rerun input analysis; each
 * analysis is deferred by a coroutine that is restarted on every call, so rapid repeats collapse
 * into one run. The doSelect button methods ask ThirtweenPokerServiceManager for a combination of
 * a given type code and select its cards in the list.
 */
using UnityEngine;
using System.Collections;
using com.priravo.game.poker.ui;
using com.priravo.uicomp;
using com.priravo.game.poker.core;
using com.priravo.game.poker.thirtween.core;
using com.priravo.game.poker.thirtween.core.services;
namespace com.priravo.game.poker.thirtween.ui {
	public class GamePokerThirtweenUI : MonoBehaviour {
		

		[SerializeField]
		private SelectAblePokerList pokerList;
		[SerializeField]
		private GameThirtweenTableUI tableUI;
		[SerializeField]
		private FramePlayer xipaiPlayer;
		[SerializeField]
		private GameObject recommandBtns;

		public static int matching;
		public static int none = 0;
		
		private short[] bgPokers;
		
		void Start()
		{
			bgPokers = new short[13];
			for (int i = 0; i < 13; i++)
			{
				bgPokers[i] = Poker.getPokerCode(16,0);
			}
			pokerList.onSelectionChange += selectPokersChange;
			ThirtweenGameData.instance.onMyPokerListChange += onMyPokerListChangeHandler;
			ThirtweenGameData.instance.onCurrSelectedPokersChange += onSelectedPokersChange;
			// Applies the hand already held in the data, so the list is filled without waiting for
			// a change event.
			onMyPokerListChangeHandler(ThirtweenGameData.instance.MyPokerList);
			GamePokerData.getCurrent().onGameAccountMul += onGameAccountMul;
			GamePokerData.getCurrent().onNewGame += onNewGameHandler;
		}

		private void onNewGameHandler()
		{
			ThirtweenGameData.instance.clearData();
		}

		/// <summary>
		/// Clears shared game data before starting the table's comparison display.
		/// </summary>
		private void onGameAccountMul()
		{
			ThirtweenGameData.instance.clearData();		
			tableUI.comparePokerStart();
		}
		
		/// <summary>
		/// Removes every handler added in Start so the data objects stop calling into this
		/// destroyed component.
		/// </summary>
		void OnDestroy()
		{
			pokerList.onSelectionChange -= selectPokersChange;
			ThirtweenGameData.instance.onMyPokerListChange -= onMyPokerListChangeHandler;
			ThirtweenGameData.instance.onCurrSelectedPokersChange -= onSelectedPokersChange;
			GamePokerData.getCurrent().onGameAccountMul -= onGameAccountMul;
			GamePokerData.getCurrent().onNewGame -= onNewGameHandler;
		}

		private void onSelectedPokersChange(short[] pokers){
			//根据当前选中的牌，推荐相似牌
			doAnalysisInputPos(pokers);
		}

		private Coroutine waitDAIP;

		/// <summary>
		/// Cancels any pending run, so several calls in one frame lead to one analysis with the
		/// last pokers.
		/// </summary>
		public void doAnalysisInputPos(short[] pokers)
		{
			if(waitDAIP != null){
				StopCoroutine(waitDAIP);
			}
			waitDAIP = StartCoroutine(waitDoAnalysisInputPos(pokers));
		}

		private IEnumerator waitDoAnalysisInputPos(short[] pokers)
		{
			yield return new WaitForEndOfFrame();
			// Cleared before analysing so the field never refers to a coroutine that has already
			// finished.
			waitDAIP = null;
			GameThirtween.instance.analysisInputPos(pokers);
		}

		private short[] oldPokers;

		private Coroutine laterCor;

		private void onMyPokerListChangeHandler(short[] myPokers)
		{
			// Coroutines cannot start on an inactive object, so that case applies the hand and
			// runs analysis at once.
			if(gameObject.activeInHierarchy){
				if(laterCor != null){
					StopCoroutine(laterCor);
				}
				// Restarting the 0.1 second wait means only the last hand in a burst of changes is
				// drawn.
				laterCor = StartCoroutine(laterUpdatePokers(myPokers));
			}else{
				pokerList.setPokers(myPokers);
				//选中属于我自己的牌也要推荐出牌类型
				GameThirtween.instance.analysisAllPokerType(myPokers);
				ThirtweenPokerServiceManager.instance.setPokerList(myPokers);
			}
		}

		private IEnumerator laterUpdatePokers(short[] myPokers)
		{
			// After the delay the list is set at once but analysis is deferred again to the end of
			// a frame, so analysis follows the redraw.
			yield return new WaitForSeconds(0.1f);
			pokerList.setPokers(myPokers);
			//选中属于我自己的牌也要推荐出牌类型
			doAnalysisAllPokerType(myPokers);
			
		}

		private Coroutine waitDAAPT;
		
		public void doAnalysisAllPokerType(short[] myPokers)
		{
			if(waitDAAPT != null){
				StopCoroutine(waitDAAPT);
			}
			waitDAAPT = StartCoroutine(waitDoAnalysisAllPokerType(myPokers));
		}
		
		private IEnumerator waitDoAnalysisAllPokerType(short[] myPokers)
		{
			yield return new WaitForEndOfFrame();
			waitDAAPT = null;
			// Analysis runs before the service manager receives the hand, the same order as the
			// immediate path in onMyPokerListChangeHandler.
			GameThirtween.instance.analysisAllPokerType(myPokers);
			ThirtweenPokerServiceManager.instance.setPokerList(myPokers);
		}

		
		/// <summary>
		/// Copies the list's current selection into ThirtweenGameData.CurrSelectedPokers.
		/// </summary>
		private void selectPokersChange(short[] pokers)
		{
			ThirtweenGameData.instance.CurrSelectedPokers = pokers;
		}


		/// <summary>
		/// Test helper: deals through GameThirtween and shows the recommendation buttons.
		/// </summary>
		public void testFapai(){
			GameThirtween.instance.testFapai();
			rrangePoker(true);
		} 
		
		public void testBiPai(){ 
			GameThirtween.instance.testBipai();
		}

		private void rrangePoker(bool isShow){
			recommandBtns.gameObject.SetActive(isShow);
		}

		/// <summary>
		/// Tries code 16 first and falls back to 8 only when no match is found; if both return null
		/// the selection stays as it was. The other two-code buttons below follow the same pattern.
		/// </summary>
		public void doSelectDui1(){
			PokerType result = ThirtweenPokerServiceManager.instance.findNext(16,ThirtweenPokerTypeChecker.instance);
			if(result == null){
				result = ThirtweenPokerServiceManager.instance.findNext(8,ThirtweenPokerTypeChecker.instance);
			}
			if(result != null){
				pokerList.setSelectedPokers(result.pokers);
			}
		}

		/// <summary>
		/// Single-code buttons like this one leave the selection unchanged when no match exists.
		/// </summary>
		public void doSelectDui2(){
			PokerType result = ThirtweenPokerServiceManager.instance.findNext(32,ThirtweenPokerTypeChecker.instance);
			if(result != null)
			{
				pokerList.setSelectedPokers(result.pokers);
			}
		}
		
		public void doSelectTiao3(){
			PokerType result = ThirtweenPokerServiceManager.instance.findNext(128,ThirtweenPokerTypeChecker.instance);
			if(result == null){
				result = ThirtweenPokerServiceManager.instance.findNext(64,ThirtweenPokerTypeChecker.instance);
			}
			if(result != null){
				pokerList.setSelectedPokers(result.pokers);
			}
		}
		
		public void doSelectShun(){
			PokerType result = ThirtweenPokerServiceManager.instance.findNext(512,ThirtweenPokerTypeChecker.instance);
			if(result == null){
				result = ThirtweenPokerServiceManager.instance.findNext(256,ThirtweenPokerTypeChecker.instance);
			}
			if(result != null){
				pokerList.setSelectedPokers(result.pokers);
			}
		}
		
		public void doSelectTongHua(){
			PokerType result = ThirtweenPokerServiceManager.instance.findNext(2048,ThirtweenPokerTypeChecker.instance);
			if(result == null){
				result = ThirtweenPokerServiceManager.instance.findNext(1024,ThirtweenPokerTypeChecker.instance);
			}
			if(result != null)
			{
				pokerList.setSelectedPokers(result.pokers);
			}
		}
		
		public void doSelectHuLu(){
			PokerType result = ThirtweenPokerServiceManager.instance.findNext(4096,ThirtweenPokerTypeChecker.instance);
			if(result != null)
			{
				pokerList.setSelectedPokers(result.pokers);
			}
		}
		
		public void doSelectTieZhi(){
			PokerType result = ThirtweenPokerServiceManager.instance.findNext(8192,ThirtweenPokerTypeChecker.instance);
			if(result != null)
			{
				pokerList.setSelectedPokers(result.pokers);
			}
		}
		
		public void doSelectTongHuaShun(){
			PokerType result = ThirtweenPokerServiceManager.instance.findNext(32768,ThirtweenPokerTypeChecker.instance);
			if(result == null){
				result = ThirtweenPokerServiceManager.instance.findNext(16384,ThirtweenPokerTypeChecker.instance);
			}
			if(result != null)
			{
				pokerList.setSelectedPokers(result.pokers);
			}
		}
		
		public void doSelectWutiao(){
			PokerType result = ThirtweenPokerServiceManager.instance.findNext(65536,ThirtweenPokerTypeChecker.instance);
			if(result != null)
			{
				pokerList.setSelectedPokers(result.pokers);
			}
		}
	}
}
