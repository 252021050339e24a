/*
 * Game setup hooks that initialize the shared DefaultBetPokerGameData in init and reset it in
 * clear.
 */
using UnityEngine;
using com.priravo.game;
namespace com.priravo.game.poker.zjh
{
	public class ZJHGameInit : IGameInit
	{

        public void init()
		{
			DefaultBetPokerGameData.instance.init();
		}

		public void clear()
		{
			DefaultBetPokerGameData.instance.reset();
		}

		
	}
}
