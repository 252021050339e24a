/*
 * List row for one game record: it shows the players and scores, the start time, the round, and a
 * win or lose tag. For totalled records it also shows the room number and allows drilling into
 * details. setData clears every label and then redraws from the MsgRecordItem it is given. The
 * playback button sets a playback URL built from the record's file name. The share button hands
 * the whole message to the playback store. A click passes the match id to the shared RecordList.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.uicomp;
using com.priravo.game;
using com.priravo.net;
using com.priravo.playback;
using com.priravo.utils;

namespace com.priravo.record.ui {
	public class RecordItem : AbstractListItem {
		/// <summary>
		/// gamePlayers is a comma-separated list of players, each with pipe-separated fields: field
		/// 0 is the name and field 2 is the score.
		/// </summary>
		private static char[] TAG_STR_1 = new char[]{ ',' };
		private static char[] TAG_STR_2 = new char[]{ '|' };

		[SerializeField]
		private Text[] playerNameText;
		[SerializeField]
		private Text[] playerPointText;
		[SerializeField]
		private Text timeText;

		[SerializeField]
		private Text dayText;
		[SerializeField]
		private Text indexText;
		[SerializeField]
		private Text roomNumText;
		[SerializeField]
		private Text gameTypeText;

		[SerializeField]
		private UIDisplayTagSwitch winLoseShow;

		[SerializeField]
		private GameObject playbackBtn;
		private MsgRecordItem msg;

		void Start(){
		}
		void OnDestroy(){
			
		}
		public void playback(){
			if (msg != null && msg.gameRecord != null && !msg.gameRecord.Equals (string.Empty)) {
				GLog.log(msg.gameRecord);
				// The URL is the web root, then the record directory, then the record name, joined
				// without any separator added here.
				PlaybackDataCenter.getInstance ().setPlaybackUrl (GameConfig.WEB_ROOT + GameConfig.PLAYBACK_RECORD_DIR + msg.gameRecord);
			} else {

			}
		}

		public void sharePlayback(){
			if (msg != null && msg.gameRecord != null && !msg.gameRecord.Equals (string.Empty)) {
				PlaybackDataCenter.getInstance ().share (msg);
			} else {
				
			}
		}
		public void onClick(){
			// Only totalled records open the detailed view; other rows ignore clicks.
			if (!msg.totalled()) {
				return;
			}
			RecordList.instance.getSecondInfo (msg.matchID);
		}


		public override void setData (object data){
			// Clearing first ensures that labels not filled by the new record do not keep the
			// previous row's values.
			reset ();
			msg = (MsgRecordItem)data;
			updateShow ();
		}

		private void reset(){
			if (timeText != null) {
				timeText.text = string.Empty;
			}
			if (indexText != null) {
				indexText.text = string.Empty;
			}
			if (indexText != null) {
				indexText.text = string.Empty;
			}

			if (roomNumText != null) {
				roomNumText.gameObject.SetActive(false);
				roomNumText.text = string.Empty;
			}

			if (gameTypeText != null) {
				gameTypeText.text = string.Empty;
			}
			for(int i = 0 ;i < playerNameText.Length ;i ++){
				playerNameText[i].text = string.Empty;
			}
			for(int i = 0 ;i < playerPointText.Length ;i ++){
				playerPointText[i].text = string.Empty;
			}
			if (playbackBtn != null) {
				playbackBtn.SetActive (false);
			}
		}

		/// <summary>
		/// Numeric scores are formatted: "12" goes through getScoreString(12). Text that is not a
		/// number, such as "-", is returned unchanged.
		/// </summary>
		private string getScoreInfo(string score){
			try{
				int scoreValue = int.Parse(score);
				return GameUnitConversion.getScoreString(scoreValue);
			}catch(System.Exception){
			}
			return score;
		}

		protected virtual void updateShow (){
			if (msg == null) {
				reset ();
			}
			if (msg != null) {
				if (playbackBtn != null) {
					// The button is visible only when there is a record name to play back.
					playbackBtn.SetActive (!msg.gameRecord.Equals (string.Empty));
				}
				if (winLoseShow != null) {
					// Tag 1 when winMoney plus winScore is positive; zero or a loss gives tag 2.
					// For example, 0 and -5 give tag 2.
					winLoseShow.showTag ((msg.winMoney + msg.winScore)> 0 ? 1:2);
				}
				string[] paysInfo = msg.gamePlayers.Split (TAG_STR_1);
				int index = 0;
				// Example: "A|x|10,B|y|-10" puts A and B in the first two name labels and the
				// formatted 10 and -10 in the point labels. An entry with fewer than three fields
				// gets a name only.
				for (int i = 0; i < paysInfo.Length; i++) {
					string[] playInfo = paysInfo [i].Split (TAG_STR_2);
					if (playInfo.Length > 0) {
						playerNameText [index].text = playInfo [0];
					}
					if (playInfo.Length >= 3) {
						playerPointText [index].text = getScoreInfo(playInfo [2]);
					}
					index++;
				}
				if (timeText != null) {
					// startTime is in milliseconds; dividing by 1000 and truncating gives seconds,
					// so 1500 becomes 1.
					System.DateTime time = TimeUtils.UnixTimestampToDateTime ((long)(msg.startTime / 1000.0));
					// When a separate day label exists, this label shows the time of day only.
					// Fields are not zero-padded, so 9:05:03 appears as 9:5:3.
					if (dayText != null) {
						timeText.text = time.Hour + ":" + time.Minute + ":" + time.Second;
					} else {
						timeText.text = time.Year + "/" + time.Month + "/" + time.Day + " " + time.Hour + ":" + time.Minute + ":" + time.Second;
					}
				}

				if (dayText != null) {
					System.DateTime time = TimeUtils.UnixTimestampToDateTime ((long)(msg.startTime / 1000.0));
					dayText.text = time.Year + "/" + time.Month + "/" + time.Day;
				}

				if (indexText != null) {
					indexText.text = msg.gameRound.ToString ();
				}
				if (msg.totalled()) {
					if (roomNumText != null) {
						roomNumText.gameObject.SetActive(true);
						roomNumText.text = msg.roomID.ToString ();
					}
				
					if (gameTypeText != null) {
						gameTypeText.text = msg.gameRound.ToString () + " x O";
					}
				}
			}
		}
	}
}
