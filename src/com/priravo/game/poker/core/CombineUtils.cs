using System;
using System.Collections.Generic;
namespace com.priravo.game.poker.core
{
	/// <summary>
	/// 对牌算法 输出组合牌
	/// </summary>
	public class CombineUtils
	{
		
		/// <summary>
		/// 输出所有可能的组合牌 pooke为数组中指定个牌样式组合 
		/// 例如对 247888 选择 3个组成样式牌 可输出  888 [222 488] [222 788] [24888] 等 其内部因子合并出的新牌称为新样式牌 为避免混 乱 传入3个样式牌即可 
        /// 替换reference throwpokers
		/// </summary>
		/// <returns>
		/// 可能牌组合 <see cref="PokerType[]"/>
		/// </returns>
		/// <param name='pokers'>
		/// 用于组合的牌 该方法 已经用sort排序过的 <see cref="System.Int64[]"/>
		/// </param>
		/// <param name='piceNum'>
		/// 要组合的牌数量
		/// </param>
		public static PokerType[] CombinationRang(short[] pokers,int piceNum,int type){
			//处理个数不足 抛弃
			if(pokers == null || pokers.Length<piceNum){
				return null;
			}
				List<int[]> numberList = new List<int[]>();
				// For example 5 cards taking 3 gives C(5,3) = 10 results.
				combine2 (pokers.Length, piceNum, new int[piceNum], numberList);
				int i = 0;
				int total = numberList.Count;
				if (total > 0) {
					PokerType[] retArr = new PokerType[total];
					for (; i < total; i++) {
						retArr[i] = new PokerType();
						retArr[i].type = type;
						retArr[i].pokers = getPokerComb(pokers, numberList[i]);
					}

					return retArr;
				}
			return null;
		}
    public static short[] getPokerComb(short[] pokers, int[] indexArr)
    {
        short[] newPokers = new short[indexArr.Length];
        for (int i = 0, totalLen = indexArr.Length; i < totalLen; i++)
        {
            newPokers[i] = pokers[indexArr[i]];
        }
        return newPokers;
    }

    //由C(n,m)=C(n-1,m-1)+C(n-1,m)递推法
    public static void combine2(int n, int m, int[] b, List<int[]> outArr)
    {
        // b[m-1] holds the chosen index for position m-1 and indices get smaller toward b[0], so
        // each set comes out ascending, e.g. n=4, m=2 gives {2,3},{1,3},{0,3},{1,2},{0,2},{0,1}.
        for (int i = n; i >= m; i--)
        {
            b[m - 1] = i - 1;
            if (m > 1)
            {
                combine2(i - 1, m - 1, b, outArr);
            }
            else
            {
                //m==1表示得到一组组合 弹出
                int len = b.Length;
                // A copy is taken because b is overwritten by the following iterations.
                int[] arr = new int[len];
                for (int j = len - 1; j >= 0; j--)
                {
                    arr[j] = b[j];
                }
                outArr.Add(arr);
            }
        }
    }

		/// <summary>
		/// e.g.连对 连续组合 222333 被分组在 22-33-44
		/// 输出所有可能的组合牌 pooke为数组中指定个牌样式组合 
		/// 例如对 247888 选择 3个组成样式牌 可输出  888 [222 488] [222 788] [24888] 等 其内部因子合并出的新牌称为新样式牌 为避免混 乱 传入3个样式牌即可 
		/// </summary>
		/// <returns>
		/// 可能牌组合 <see cref="PokerType[]"/>
		/// </returns>
		/// <param name='pokers'>
		/// 用于组合的牌 该方法 已经用sort排序过的 <see cref="System.Int64[]"/>
		/// </param>

		/// <param name='piceNum'>
		/// 要组合的牌数量
		/// </param>
		public static PokerType[] CombinationRangByGroup(short[] pokers,int groupSameNum,int piceNum,int type){
			if (pokers != null) {
				// Cards are treated as consecutive groups of groupSameNum; any leftover cards at
				// the end are ignored, e.g. 7 cards with groups of 2 give 3 groups.
				int total = pokers.Length/groupSameNum;
				
				//处理个数不足 抛弃
				if(total<piceNum){
					return null;
				}
				List<int[]> numberList = new List<int[]>();
				combine2 (total, piceNum, new int[piceNum], numberList);
				int i = 0;
				total = numberList.Count;
				if (total > 0) {
					PokerType[] retArr = new PokerType[total];
					for (; i < total; i++) {
						retArr[i] = new PokerType();
						retArr[i].type = type;
						retArr[i].pokers = getPokerCombByGroup(pokers,groupSameNum, numberList[i]);
					}

					return retArr;
				}
			}
			return null;
		}
    public static short[] getPokerCombByGroup(short[] pokers, int groupSameNum, int[] indexArr)
    {
        short[] newPokers = new short[indexArr.Length * groupSameNum];
        int i = 0;
        int totalLen = indexArr.Length;
        int j = 0;
        int totalLen2 = groupSameNum;
        for (; i < totalLen; i++)
        {
            j = 0;
            for (; j < totalLen2; j++)
            {
                // Group index g covers cards g*groupSameNum up to g*groupSameNum+groupSameNum-1.
                newPokers[i * groupSameNum + j] = pokers[indexArr[i] * groupSameNum + j];
            }
        }
        return newPokers;
    }
	}
}
