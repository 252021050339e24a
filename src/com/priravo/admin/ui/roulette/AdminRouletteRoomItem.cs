/*
 * Room row for a roulette table that shows the winning number, game state and open toggle from a
 * RouletteTableAdminData after the base row is filled.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.pdp;
using com.priravo.admin.message;
using com.priravo.game.roulette;
using com.priravo.admin.data;

namespace com.priravo.admin.ui.roulette
{
	public class AdminRouletteRoomItem : AdminRoomInfoItem
	{
		[SerializeField]
		private Text betsInfoText;
		[SerializeField]
		private Text gameStatText;
		[SerializeField]
		private RouletteNumShow openNumText;
		[SerializeField]
		private Toggle openToggle;

		private static string[] gameStats = new string[]{ "等待", "下注", "转动", "开奖" };

		public AdminRouletteRoomItem ()
		{
		}

		public override void setData (object data)
		{
			base.setData (data);
		}

		protected override void setAdminData (AbstractProtocalDataParser adp)
		{
			base.setAdminData (adp);
			if (adp is RouletteTableAdminData) {
				RouletteTableAdminData datas = (RouletteTableAdminData)adp;
				if (openNumText != null) {
					int openNum = datas.getOpenNum ();
					// -1 hides the number display; any other value is shown, including 0 when
					// there is no data.
					if (openNum == -1) {
						openNumText.gameObject.SetActive (false);
					} else {
						openNumText.gameObject.SetActive (true);
						openNumText.setData (openNum);
					}
				}
				if (gameStatText != null) {
					int gameStat = datas.getGameStat ();
					// States 0–3 index gameStats, so 2 selects the third label; negative values
					// and values of 4 or more get fixed error labels.
					if (gameStat < 0) {
						gameStatText.text = "异常";
					} else if (gameStat < gameStats.Length) {
						gameStatText.text = gameStats [gameStat];
					} else {
						gameStatText.text = "数据出错";
					}
				}
				// The toggle is on only when rawData[3] is 1.
				openToggle.isOn = datas.getOpenMode ();
			}
		}
	}
}
