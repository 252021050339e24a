/*
 * Holds the last selected seat index and passes each selection on to its listeners.
 */
using UnityEngine;
namespace com.priravo.game.ui
{
	public class UISeatSelector : MonoBehaviour
	{
		public OnIntEvent onSelectSeat;
		private int currentSelectSeatIndex;
		public int getCurrentSelectSeatIndex()
		{
			return this.currentSelectSeatIndex;
		}
		public void selectSeat(int seatIndex)
		{
			// The index is stored before the event fires, so handlers already read the new value.
			this.currentSelectSeatIndex = seatIndex;
			if (this.onSelectSeat != null)
			{
				this.onSelectSeat.Invoke(seatIndex);
			}
		}
	}
}
