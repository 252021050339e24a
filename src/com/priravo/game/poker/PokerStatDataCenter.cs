/*
 * Three static callback-capable stores filled from flat key-value int arrays, one per setter.
 * reset clears all three and logs any exception instead of throwing it.
 */
using UnityEngine;
using com.priravo.utils;
namespace com.priravo.game.poker
{
	public class PokerStatDataCenter
	{
		public static CallBackAbleDataCenter<int> pokerCountDic = new CallBackAbleDataCenter<int>();
		public static CallBackAbleDataCenter<int> pokerStatDic = new CallBackAbleDataCenter<int>();
		public static CallBackAbleDataCenter<int> pokerSeatChupaiDic = new CallBackAbleDataCenter<int>();
		public static void reset(){
			try{
				pokerCountDic.clear();
				pokerStatDic.clear();
				pokerSeatChupaiDic.clear();
			}catch(System.Exception e){GLog.error(e);}
		}
		/// <summary>
		/// Pairs are read as key then value, so [3,1,7,2] stores 3 with 1 and 7 with 2. The same
		/// layout applies to the other two setters, and each array must have an even length.
		/// </summary>
		public static void SetPokerStat(int[] kvArr)
		{
			if(kvArr == null)return;
			for(int idx = 0, size = kvArr.Length; idx < size; idx +=2)
			{
				pokerStatDic.addData(kvArr[idx], kvArr[idx+1]);
			}
		}
		public static void SetPokerWeiPaiSeat(int [] kvArr){
			if(kvArr == null)return;
			for(int idx = 0, size = kvArr.Length; idx < size; idx +=2)
			{
				pokerSeatChupaiDic.addData(kvArr[idx], kvArr[idx+1]);
			}
		}
		
		public static void SetPokerCount(int[] kvArr)
		{
			if(kvArr == null)return;
			for(int idx = 0, size = kvArr.Length; idx < size; idx +=2)
			{
				pokerCountDic.addData(kvArr[idx], kvArr[idx+1]);
			}
		}

	}

}
