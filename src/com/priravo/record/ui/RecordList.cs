/*
 * Paged list of match records with two views: totalled summaries, and the details of one match
 * chosen from a summary row. Switching views or filters clears the shared match store, returns the
 * list to its first page and requests new data with the current filters. Change and remove events
 * on that store schedule one redraw at the end of the frame. The redraw sorts the records by
 * newest start time first.
 */
using UnityEngine;
using System.Collections;
using com.priravo.uicomp;
using UnityEngine.UI;
using com.priravo.utils;

namespace com.priravo.record.ui {
	public class RecordList : MonoBehaviour , System.Collections.Generic.IComparer<MsgRecordItem>{
		[SerializeField]
		private PageList list;
		/// <summary>
		/// Set in Start and cleared in OnDestroy; RecordItem uses it to open a match's details.
		/// </summary>
		public static RecordList instance;
		private bool secondModel = false;
		[SerializeField]
		private Button backMainBtn;

		[SerializeField]
		private Button closeBtn;
		/// <summary>
		/// Filters sent with every request; changing one through the switch methods reloads the
		/// main view.
		/// </summary>
		public int gameType = 1;
		public int gameMode = 2;
		public bool totalled = true;

		void OnDestroy(){
			instance = null;
			RecordDataCenter.matchDataCenter.onDataRemove -= onDataRemove;
			RecordDataCenter.matchDataCenter.onDataChange -= onDataChange;
		}
		/// <summary>
		/// OnEnable runs before Start on first activation, so the first request is already sent
		/// when instance is assigned here.
		/// </summary>
		void Start () {
			if (backMainBtn != null) {
				backMainBtn.gameObject.SetActive(false);
			}
			secondModel = false;
			instance = this;
			list.first ();
			RecordDataCenter.matchDataCenter.onDataRemove += onDataRemove;
			RecordDataCenter.matchDataCenter.onDataChange += onDataChange;
			StartCoroutine (check ());

		}
		public void getMainInfo(){
			if (backMainBtn != null) {
				backMainBtn.gameObject.SetActive(false);
			}
			secondModel = false;
			// The store is cleared before the request so rows from the previous view never mix
			// with the new results.
			RecordDataCenter.matchDataCenter.clear ();
			list.first ();
			RecordDataCenter.GetTotalledInfo (gameType, gameMode, totalled);
		}
		public void getSecondInfo(long matchID){
			if (backMainBtn != null) {
				backMainBtn.gameObject.SetActive(true);
			}
			secondModel = true;
			RecordDataCenter.matchDataCenter.clear ();
			list.first ();
			RecordDataCenter.GetDetailedInfo (gameType, gameMode, matchID);
		}
		public void close(){
			gameObject.SetActive (false);
		}

		/// <summary>
		/// Every re-enable returns to the main view and fetches again.
		/// </summary>
		void OnEnable(){
			resetShow ();
		}

		/// <summary>
		/// Resets the show.
		/// </summary>
		private void resetShow(){
			getMainInfo ();
			toCheckUpdate ();
		}

		/// <summary>
		/// Switchs the game mode.
		/// </summary>
		/// <param name="gameMode">Game mode.</param>
		public void switchGameMode(int gameMode){
			if (gameMode != this.gameMode) {
				this.gameMode = gameMode;
				resetShow();
			}
		}

		/// <summary>
		/// Switchs the game type.
		/// </summary>
		/// <param name="gameType">Game type.</param>
		public void switchGameType(int gameType){
			if (gameType != this.gameType) {
				this.gameType = gameType;
				resetShow();
			}
		}

		public void switchGameData(int gameMode , int gameType) {
			// Reloads once if either filter changed, rather than once per filter.
			if (gameMode != this.gameMode || gameType != this.gameType) {
				this.gameMode = gameMode;
				this.gameType = gameType;
				resetShow();
			}
		}

		/// <summary>
		/// Ons the data remove.
		/// </summary>
		/// <param name="id">Identifier.</param>
		private void onDataRemove(int id){
			toCheckUpdate ();
		}
		/// <summary>
		/// Ons the data change.
		/// </summary>
		/// <param name="id">Identifier.</param>
		private void onDataChange(int id){
			toCheckUpdate ();
		}
		private void toCheckUpdate(){
			// Coroutines cannot start on an inactive object. Stopping the running ones means a
			// burst of events in one frame ends in a single redraw.
			if (gameObject.activeSelf) {
				StopAllCoroutines();
				StartCoroutine (check ());
			}
		}
		private IEnumerator check(){
			yield return new WaitForEndOfFrame ();
			updateDataShow ();
		}
		/// <summary>
		/// Updates the data show.
		/// </summary>
		private void updateDataShow (){
			// Takes the store's current contents; sorting uses Compare below, so later starts come
			// first.
			MsgRecordItem[] msgs = (MsgRecordItem[])RecordDataCenter.matchDataCenter.getArray();
			System.Array.Sort(msgs , this);
			 
			list.setData (msgs);
		}

		/// <summary>
		/// Compare the specified a and b.
		/// </summary>
		/// <param name="a">First record.</param>
		/// <param name="b">Second record.</param>
		public int Compare (MsgRecordItem a, MsgRecordItem b){
			// Descending by startTime.
			return b.startTime.CompareTo(a.startTime);
		}

	}
}
