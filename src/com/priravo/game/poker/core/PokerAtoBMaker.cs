using System;

namespace com.priravo.game.poker.core
{
	public class PokerAtoBMaker
	{
		/// <summary>
		/// 返回一个取自 pokers中 a到 b指定范围的牌的数组 仅用于测试使用
		/// 
		/// </summary>
		/// <returns>
		/// The ato bpokers.
		/// </returns>
		/// <param name='pokers'>
		/// Pokers.
		/// </param>
		/// <param name='ps'>
		/// Ps.
		/// </param>
		/// <param name='minPokerTotal'>
		/// Minimum poker total.
		/// </param>
		/// <param name='maxPokerTotal'>
		/// Maximum poker total.
		/// </param>
		/// <param name='aPokerCode'>
		/// A poker code.    比如不想对4牌及其以前的牌做测试。避免全部遍历
		/// </param>
		/// <param name='bPokerCode'>
		/// B poker code.
		/// </param>
        public static short[] getAtoBPokers(short[] pokers, IPokerAccount ps, int minPokerTotal,int maxPokerTotal,short aPokerCode,short bPokerCode)
        {
            int i, pokerTotal, pokerIndex;
            int totalLen = pokers.Length;
            i = 0;
            short pokerCode;
            int sidePokerCount = 0;
            short[] sidePokerTemp;
            //maxPokerTotal为-1时不限制牌数
            if (maxPokerTotal == -1)
            {
                sidePokerTemp = new short[totalLen];
            }
            else
            {
                sidePokerTemp = new short[maxPokerTotal];
            }
            pokerTotal = pokers.Length;
            
			int pokerValue1 = ps.getPokerPower(aPokerCode);
			int pokerValue2 = ps.getPokerPower(bPokerCode);
			
            for (; i < pokerTotal; i++)
            {
                pokerIndex = ps.getPokerPower(pokers[i]);

                if (pokerIndex >= pokerValue1 &&
                    pokerIndex <= pokerValue2)
                {
                    sidePokerTemp[sidePokerCount] = pokers[i];
                    sidePokerCount++;
                    if (sidePokerCount == sidePokerTemp.Length)
                    {
                        return sidePokerTemp;
                    }
                }
            }

            // When fewer than minPokerTotal cards match, null is returned.
            if (sidePokerCount >= minPokerTotal)
            {
                short[] retArr = new short[sidePokerCount];
                Array.ConstrainedCopy(sidePokerTemp, 0, retArr, 0, retArr.Length);
                return retArr;
            }
            return null;
        }
	}
}
