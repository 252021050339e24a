using System;
using System.Collections.Generic;

namespace com.priravo.game.poker.core
{
    /// <summary>
    /// 斗地主牌型检测器
    /// 支持bao打
    /// 
    /// minPokerCode maxPokerTotal minPokerTotal
    /// 严格要求可用于复杂牌型 开发者要确保minPokerCode与maxPokerTotal minPokerTotal等各参数要同步互相对应避免相互冲突
    /// </summary>
    public abstract class AbstractPokerTypeChecker
    {
		/// <summary>
		/// 注册检测器
		/// </summary>
		/// <returns>
		/// 检测器注入是否成功<see cref="System.Boolean"/>
		/// </returns>
		public bool regChecker (IPokerTypeChecker checker)
		{
			lock (checkList) {
				if (checkList.ContainsKey (checker.getPokerType ())) {
					checkList.Remove (checker.getPokerType ());
				}
				checkList.Add (checker.getPokerType (), checker);
				return true;
			}
		}
		
		/// <summary>
		/// 移除牌型在检测器的检测权限
		/// </summary>
		/// <returns>
		/// 是否移除 <see cref="System.Boolean"/>
		/// </returns>
		public bool removeCheck (int pokerType)
		{
			lock (checkList) {
				if (checkList.ContainsKey (pokerType)) {
					return checkList.Remove (pokerType);
				}
			}
			return false;
		}
		
        /// <summary>
        /// Compares two detected hand types under the rules of ps.
        /// </summary>
        public abstract int pk (PokerType p1, PokerType p2,IPokerAccount ps);

        /// <summary>
        /// Gives the code that a beating hand of pokerType must exceed; used by the check overload
        /// that takes bigPokers.
        /// </summary>
        protected abstract short getMinPokerCode(short[] pokers, int pokerType, IPokerAccount ps);

        private Dictionary<int, IPokerTypeChecker> checkList = new Dictionary<int, IPokerTypeChecker>();

		/// <summary>
		/// 按照 checkList中各对象检测后 返回检测出的存在对象 各检测对象返回结果可以合并 合并可能会在某些情况下出现一定的歧义
		/// </summary>
		/// <returns>
		/// 可能存在的各种可行打法 <see cref="PokerType[]"/>
		/// </returns>
		/// <param name='sortedPokers'>
		/// 牌 <see cref="System.Int64[]"/>
		/// </param>
		/// <param name='ps'>
		/// 牌算法及状态环境 <see cref="IPokerAccount"/>
		/// </param>
		public PokerType[] check (short[] sortedPokers, IPokerAccount ps)
		{
			return check(sortedPokers, ps, 0, 0, -1, 0);
		}

		/// <summary>
		/// 按照 checkList中各对象检测后 返回检测出的存在对象 各检测对象返回结果可以合并 合并可能会在某些情况下出现一定的歧义
		/// </summary>
		/// <returns>
		/// 可能存在的各种可行打法 <see cref="PokerType[]"/>
		/// </returns>
		/// <param name='sortedPokers'>
		/// 牌 <see cref="System.Int64[]"/>
		/// </param>
		/// <param name='ps'>
		/// 牌算法及状态环境 <see cref="IPokerAccount"/>
		/// </param>
        /// <param name='maskPokerType'>
		/// 仅需检测的牌型 为每个可以检测的牌型int位掩码 为0时不屏蔽任何牌型 <see cref="System.Int64[]"/>
		/// </param>
		public PokerType[] check(short[] sortedPokers, IPokerAccount ps, int maskPokerType)
		{
			// Returns null both when no checker is registered and when none matches.
			int total = checkList.Count;
			if (total == 0) {
				return null;
			}
			PokerType[] res = new PokerType[total];
			int index = 0;
			PokerType p = null;
			foreach (KeyValuePair<int, IPokerTypeChecker> kv in checkList) 
			{
				if(maskPokerType==0 || (kv.Key & maskPokerType)==kv.Key)
				{
					p = kv.Value.check(sortedPokers, ps);
					if (p != null) {
						res[index]=p;
						index++;
					}
				}
			}
			if (index > 0) {
				PokerType[] retArr = new PokerType[index];
				total = index;
				index = 0;
				//copy
				for(;index<total;index++){
					retArr[index] = res[index];
				}
				return retArr;
			}
			return null;
		}
		/// <summary>
		/// 按照 checkList中各对象检测后 返回检测出的存在对象 各检测对象返回结果可以合并 合并可能会在某些情况下出现一定的歧义
		/// </summary>
		/// <returns>
		/// 可能存在的各种可行打法 <see cref="PokerType[]"/>
		/// </returns>
		/// <param name='sortedPokers'>
		/// 牌 <see cref="System.Int64[]"/>
		/// </param>
		/// <param name='ps'>
		/// 牌算法及状态环境 <see cref="IPokerAccount"/>
		/// </param>
        /// <param name='maskPokerType'>
		/// 仅需检测的牌型 为每个可以检测的牌型int位掩码 为0时不屏蔽任何牌型 <see cref="System.Int64[]"/>
		/// </param>
        /// <param name='minPokerCode'>
		/// 比目标类型 (pokerType相同牌检测)最小牌value大的牌 用于bao打//严格要求 开发者要内部控制可用于多打牌型 <see cref="System.Int64"/>
		/// </param>
        /// <param name='maxPokerTotal'>
		/// 最大牌数  为 -1 时不检测总牌数上限 要确保与minPokerCode minPokerTotal等参数同步相对应  <see cref="System.Int64"/>
		/// </param>
		/// <param name='minPokerTotal'>
		/// 最小牌数  等同目标牌类型 pokerType最小牌数  要确保与minPokerCode maxPokerTotal等参数同步相对应  <see cref="System.Int64"/>
		/// </param>
        public PokerType[] check(short[] sortedPokers, IPokerAccount ps, int maskPokerType,
            short minPokerCode, int maxPokerTotal, int minPokerTotal)
        {
            int total = checkList.Count;
            if (total == 0)
            {
                return null;
            }
            PokerType[] res = new PokerType[total];
            int index = 0;
            PokerType p = null;
            foreach (KeyValuePair<int, IPokerTypeChecker> kv in checkList)
            {
                if (maskPokerType == 0 || (kv.Key & maskPokerType) == maskPokerType)
                {
                    // For a type above the mask, the minimum code is 0 for that checker only.
                    short code = minPokerCode;
                    if (kv.Key > maskPokerType)
                    {
                        //目标为101类型 玩法为120时 需要修正为101类型可
                        //刮刮乐 若只能胡111牌 假使手里有带AAA413 则会被胡出 因 131>101 
                        code = 0;
                    }
                    p = kv.Value.check(sortedPokers, ps, code, maxPokerTotal, minPokerTotal);
                    if (p != null)
                    {
                        res[index] = p;
                        index++;
                    }
                }
            }
            if (index > 0)
            {
                PokerType[] retArr = new PokerType[index];
                total = index;
                index = 0;
                //copy
                for (; index < total; index++)
                {
                    retArr[index] = res[index];
                }
                return retArr;
            }
            return null;
        }
		/// <summary>
		/// 按照 checkList中各对象检测后 返回检测出的存在对象 
		/// 仅检测某种牌型pokerType小于存在对象bigPokers中最小牌的可行组合 参阅 AbstractPokerTypeChecker getMinPokerCode 并检测其可行性 
		/// </summary>
		/// <returns>
		/// The by.
		/// </returns>
		/// <param name='bigPokers'>
		/// 需要超级达bigPokers中最小牌的牌<see cref="System.Int64[]"/>
		/// </param>
		/// <param name='sortedPokers'>
		/// 来源池(需要从这里面找出大于 bigPokers中最小的牌)<see cref="System.Int64[]"/>
		/// </param>
		public PokerType[] check(short[] bigPokers, int pokerType, short[] sortedPokers, IPokerAccount ps)
		{
			//bao打 比h1某种牌型的minPokerCode大的牌所组成的牌中的 h2牌型 均可以朕另h1大
			//例如 占四 全星 剩余 413 与占一 带6 表示 箍和连对均可以大于 000 001 414 415
			//检测是否可行时 可以 先剥离掉 剩余的牌 414 415 组成的牌 大于 占一带6 的剩余牌 否则为失败状态 
			//当存在选择性时 检测应为多面牌
			if (bigPokers == null || bigPokers.Length == 0) {
				return check(sortedPokers, ps);
			}
            // Both the upper and lower card count are set to the size of bigPokers, so only hands
            // with exactly that many cards can beat it.
            short minPokerCode = getMinPokerCode(bigPokers, pokerType, ps);
			return check(sortedPokers, ps, pokerType, minPokerCode, bigPokers.Length, bigPokers.Length);
		}
		
		/// <summary>
		/// 当它知道是什么牌型 直接通过此方法获得，效率比check高(不需要找本类型检测器)
		/// </summary>
		/// <returns>
		/// The by poker type.
		/// </returns>
		/// <param name='sortedPokers'>
		/// Sorted pokers.
		/// </param>
		/// <param name='ps'>
		/// Ps.
		/// </param>
		/// <param name='pokerType'>
		/// Poker type.
		/// </param>
        /// <param name='minPokerCode'>
		/// 比目标类型 (pokerType相同牌检测)最小牌value大的牌 用于bao打//严格要求 开发者要内部控制可用于多打牌型 <see cref="System.Int64"/>
		/// </param>
		public PokerType checkGetByPokerType(short[] sortedPokers, IPokerAccount ps, int pokerType,short minPokerCode){
			if(checkList.ContainsKey(pokerType)){
				IPokerTypeChecker checker = checkList[pokerType];
				if(checker!=null){
					// The card count limits are pinned to the length of sortedPokers, so all cards
					// must make up the hand.
					return checker.check(sortedPokers, ps, minPokerCode, sortedPokers.Length, sortedPokers.Length);
				}
			}else{
				GLog.log("未找到检测器："+pokerType);
			}
			return null;
		}

		public IPokerTypeChecker getChecker(int pokerType){
			if(checkList.ContainsKey(pokerType)){
				return checkList[pokerType];
			}
			return null;
		}
		
		/// <summary>
		/// Unknown types are dropped; the result is shortened to the found checkers, or null if
		/// none are found.
		/// </summary>
		public IPokerTypeChecker[] getCheckers(params int[] pokerTypes){
			int i = 0;
			int totalLen = pokerTypes.Length;
			IPokerTypeChecker[] retArr = new IPokerTypeChecker[totalLen];
			IPokerTypeChecker checker;
			int count = 0;
			for(;i<totalLen;i++){
				checker = getChecker(pokerTypes[i]);
				if(checker!=null){
					retArr[count]=checker;
					count++;
				}
			}
			
			if(count>0){
				if(count == retArr.Length){
					return retArr;
				}else{
					IPokerTypeChecker[] retArr2 = new IPokerTypeChecker[count];
					Array.ConstrainedCopy(retArr,0,retArr2,0,count);
					return retArr2;
				}
			}
			return null;
		}
    }
}
