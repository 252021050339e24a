/*
 * Chooses which seat widgets are used for a given seat total. tags holds one bit mask per seat
 * index, and bit seatTotal-1 means that seat is used at that total. Chosen seats are enabled and
 * get consecutive config indexes; the rest are disabled and, with changeActive, hidden.
 */
using UnityEngine;

namespace com.priravo.game.ui
{
	public class UISeatReset:MonoBehaviour
	{
		[SerializeField]
		private UIBaseSeat[] seats;
		[SerializeField]
		protected int[] tags = new int[]{15,12,10,12};//1111,1100,1010,1100
		[SerializeField]
		private bool changeActive = true;
		[SerializeField]
		/// <summary>
		/// 跳过空seat
		/// </summary>
		private bool jumpNullSeatMode = true;

		public virtual void setSeatTotal (int seatTotal)
		{
			setSeatTotalUpdate (seats, seatTotal);
		}
		protected void setSeatTotalUpdate(UIBaseSeat[] seats, int seatTotal)
		{
			if (seats != null) {
				int i = 0, _i = seats.Length;
				int set = 0;
				for (; i < _i; i++) {
					UIBaseSeat seat = seats [i];
					if (seat != null) {
						if (check (seat,i,seatTotal)) {
							if(changeActive){
								seat.gameObject.SetActive (true);
							}
							seat.enabled = true;
							seat.setSeatConfig (set, seatTotal);
							set++;
						} else {
							seat.enabled = false;
							if(changeActive){
								seat.gameObject.SetActive (false);
							}
							
						}
					}else if(jumpNullSeatMode){
						// A null slot still uses up a config index, so later seats keep their
						// positions.
						set++;
					}
				}
			}
		}

		protected bool check(UIBaseSeat seat,int i,int seatTotal){
			
			return check (i,seatTotal);
		}
		protected bool check (int i, int seatTotal)
		{
			// Indexes past the tags array are never used.
			if (i >= tags.Length) {
				return false;
			}
			int tag = tags [i];
			// Shift binds looser than minus, so this is 1 << (seatTotal - 1). With default tags,
			// seatTotal 3 gives bit 4 and picks seats 0, 1 and 3.
			int bit = 1 << seatTotal - 1;
			return (tag & bit) > 0;
		}
	}
}
