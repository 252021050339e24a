using UnityEngine;
using com.priravo.game.poker.core;
using com.priravo.game.poker;
using com.priravo.game.poker.majiang;
using com.priravo.game.poker.core.checks;

namespace com.priravo.game.majiang.ui
{
	public class QKBDMaJiangTing : UIMajiangTingControlerHandPoker
	{
		protected override PokerType[] getDaTingPokers(short[] myPokers)
		{
			// With three suits (honours not counted), only discards that leave a suit missing are kept.
			PokerType[] types = MajiangQKBDDaTingChecker.instance.check(myPokers, MajiangSort.majiangSorter);

			if (types != null)
			{
				short[] myAllPokers = getMyAllPokers();

				//筒子不大于2不需要过滤
				if (PokerUtils.countPokersByStyleTotal(myAllPokers, 8) < 3)
					return types;

				//打筒子只保留不留空缺
				int i = 0, len = types.Length;
				PokerType type;
				PokerType[] results = new PokerType[len];
				int _size = 0;
				for (; i < len; i++)
				{
					type = types[i];
					// filterDaTing changes type.pokers in place; types left with no waiting tiles
					// are then dropped.
					filterDaTing(type, myAllPokers);
					if (type.pokers != null && type.pokers.Length > 0)
					{
						results[_size] = type;
						_size++;
					}
				}
				if (_size > 0)
				{
					// The results are compacted to their real size when some were dropped; if none
					// remain, null is returned.
					if(_size == results.Length)
					{
						return results;
					}
					else
					{
						i = 0;
						PokerType[] results2 = new PokerType[_size];
						for(; i < _size; i++)
						{
							results2[i] = results[i];
						}
						return results2;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Removes each discard tile after which more than 2 suits (honours not counted) would
		/// remain, then starts over on the shortened list.
		/// </summary>
		private void filterDaTing(PokerType daTing, short[] myAllPokers)
		{
			if (daTing != null && daTing.pokers != null)
			{
				for (int i = 0, len = daTing.pokers.Length; i < len; i++)
				{
					short poker = daTing.pokers[i];
					short[] pokers = new short[1] { poker };
					short[] pokers2 = PokerUtils.getSubPokers(myAllPokers, pokers);
					if (PokerUtils.countPokersByStyleTotal(pokers2, 8) > 2)
					{
						daTing.pokers = PokerUtils.getSubPokers(daTing.pokers, pokers);
						filterDaTing(daTing, myAllPokers);
						return;
					}
				}
			}
		}
	}
}
