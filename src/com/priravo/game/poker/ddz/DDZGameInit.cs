/*
 * DDZ game initializer whose init and clear do nothing.
 */
using UnityEngine;

namespace com.priravo.game.poker.ddz
{
	public class DDZGameInit : IGameInit
	{
		public DDZGameInit ()
		{
		}

		public void init(){
		}
		
		public void clear(){
		}
	}
}
