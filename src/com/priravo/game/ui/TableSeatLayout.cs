/*
 * Keeps the table's seat layout in step with GameTable's seat count. When uiRoot is set, Start
 * replaces the serialized list with every UISeatReset found under it, then subscribes to table
 * state changes. On a count change, the tag switch shows the bit for that count and every
 * UISeatReset gets setSeatTotal. OnDestroy removes the handler.
 */
using UnityEngine;
using UnityEngine.UI;

using com.priravo.room.message;

namespace com.priravo.game.ui
{
	public class TableSeatLayout:MonoBehaviour
	{
		[SerializeField]
		private UIDisplayTagSwitch uiTagSwitch;
		[SerializeField]
		private UISeatReset[] uiSeatResets;
		/// <summary>
		/// 搜索此根目录，获取seat post
		/// </summary>
		[SerializeField]
		private GameObject uiRoot;
		[SerializeField]
		private int seatTotal = 4;
		void Start(){
			if (uiRoot != null) {
				uiSeatResets = uiRoot.GetComponentsInChildren<UISeatReset> ();		
			}
			init ();
		}
		void OnDestroy(){
			clear ();
		}
		protected virtual void init(){
			GameTable.instance.onTableStatChangeHandler += tableStatChange;
			seatTotal = GameTable.instance.getSeatTotal ();
			// A count of 0 falls back to 4 seats.
			if (seatTotal == 0) {
				seatTotal = 4;
			}
			updateSeatLayout ();
		}
		protected virtual void clear(){
			GameTable.instance.onTableStatChangeHandler -= tableStatChange;
		}
		private void tableStatChange(MsgTableStat msg){
			int s = GameTable.instance.getSeatTotal ();
			if (s == 0) {
				s = 4;
			}
			// Layout is only redone when the count really changes.
			if (s != seatTotal) {
				seatTotal = s;
				updateSeatLayout ();
			}
		}
		private void updateSeatLayout(){
			if (uiTagSwitch != null) {
				uiTagSwitch.showTag (getSeatStat (seatTotal));
			}
			if (uiSeatResets != null) {
				int i = 0, _i = uiSeatResets.Length;
				for (; i < _i; i++) {
					uiSeatResets [i].setSeatTotal (seatTotal);
				}
			}
		}
		private int getSeatStat(int t){
			// One bit per count: 4 seats gives 8, 2 seats gives 2.
			return 1<<(t-1);
		}
	}
}
