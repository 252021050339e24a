/*
 * Straight hint service that reverses the card order of each found combination in place before it
 * is cached and returned.
 */
using System;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.thirtween.core.services{
	/// <summary>
	/// 5张顺子
	/// </summary>
	public class ThirtweenFindShun5Service:ThirtweenFindTypeService
	{
		//5张顺子,提示用
		public ThirtweenFindShun5Service(int type) : base(type)
		{
		}

		protected override void onFound(PokerType[] types)
		{
			if (types!=null)
			{
				foreach (PokerType p in types)
				{
					Array.Reverse(p.pokers);
				}
			}
		}
	}
}
