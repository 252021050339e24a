/*
 * Keeps the seat widgets in step with the table state and the PDK game data. Start subscribes to
 * both events and applies the current values once. OnDestroy unsubscribes and resets GameTable.
 * The widgets are in display order, and SeatUtils maps each one to a data seat index relative to
 * the local seat.
 */
using com.priravo.game.message;
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game.poker.pdk;
namespace com.priravo.game.poker.pdk.ui {
	public class GamePdkTableUI : MonoBehaviour {
		[SerializeField]
		private PdkSeatUI[] seats;

		void Start() {
			GameTable.instance.onTableStatChangeHandler += onTableStatChange;
			GamePdk.instance.onPdkDataChange += onPdkGameDataChange;

			setTable(GameTable.instance.getTableStat());
			onPdkGameDataChange();
		}

		void OnDestroy() {
			GameTable.instance.onTableStatChangeHandler -= onTableStatChange;
			GamePdk.instance.onPdkDataChange -= onPdkGameDataChange;

            GameTable.instance.reset();
		}

		void onTableStatChange(com.priravo.room.message.MsgTableStat msg) {
			setTable(msg);
		}

		void onPdkGameDataChange() {
			int dataIndex = GamePdk.instance.getDiZhuSeatIndex();
			// With no game data the index is -1, and any existing diZhu marks stay as they are.
			if (dataIndex >= 0) {
				int len = seats.Length;
				int mySeatIndex = GameTable.instance.getMySeatIndex();

				for (int i = 0; i < len; ++i) {
					seats[i].setDiZhu(com.priravo.utils.SeatUtils.getDataIndexByDisplayIndex(i, mySeatIndex, len) == dataIndex);
				}
			}
		}

		public void setTable(com.priravo.room.message.MsgTableStat stat) {
			// A null stat leaves the seats unchanged.
			if (stat == null) {
				return;
			}

			int i = 0;
			int[] userIDs = stat.getSeatArray();
			int len = seats.Length;
			int mySeatIndex = GameTable.instance.getMySeatIndex();
			for (; i < len; ++i) {
				seats[i].setSeat(com.priravo.utils.SeatUtils.getDataIndexByDisplayIndex(i, mySeatIndex, len));
			}

		}

	}
}
