namespace com.priravo.utils
{
	public class SeatUtils
	{
		/// <summary>
		/// 通过座位id获取显示时的索引
		/// </summary>
		/// <returns>The display index by seat index.</returns>
		/// <param name="actionIndex">动作的索引.</param>
		/// <param name="mySeatIndex">我的座位id.</param>
		/// <param name="seatTotal">总座位数.</param>
		public static int getDisplayIndexBySeatIndex(int actionIndex, int mySeatIndex, int seatTotal)
		{
			// Rotates seats so the local player shows at index 0, e.g. action 1, mine 3, total 4
			// gives (1-3+4)%4 = 2; assumes both indices lie in 0..seatTotal-1, and seatTotal 0
			// throws.
			return (actionIndex - mySeatIndex + seatTotal) % seatTotal;
		}

		/// <summary>
		/// 通过显示索引获取座位id.
		/// </summary>
		/// <returns>The display index by data index.</returns>
		/// <param name="displayIndex">Display index.</param>
		/// <param name="mySeatIndex">My seat index.</param>
		/// <param name="seatTotal">Seat total.</param>
		public static int getDataIndexByDisplayIndex(int displayIndex, int mySeatIndex, int seatTotal)
		{
			// Guards against division by zero, unlike getDisplayIndexBySeatIndex.
			if(seatTotal == 0){
				return displayIndex;
			}
			return (displayIndex + mySeatIndex) % seatTotal;
		}
	}
}
