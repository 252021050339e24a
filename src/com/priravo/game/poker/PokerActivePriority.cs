/*
 * Display priority values for discard, ting and choice prompts: 90, 100 and 200.
 */
using UnityEngine;

namespace com.priravo.game.poker
{
	public class PokerActivePriority
	{

		//玩家打牌显示优先级

		public const int DA = 90;


		//玩家听牌显示优先级

		public const int TING = 100;  

		
		//玩家胡吃碰杠选择显示优先级
		
		public const int UI = 200; 
	}
	

}
