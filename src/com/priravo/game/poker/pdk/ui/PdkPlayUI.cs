/*
 * Button handler that asks GameControler to load "hall".
 */
using UnityEngine;

namespace com.priravo.game.poker.pdk.ui{
	public class PdkPlayUI:MonoBehaviour
	{

		public void backToHall()
		{
			GameControler.instance.testLoad ("hall");
		}

	}

}
