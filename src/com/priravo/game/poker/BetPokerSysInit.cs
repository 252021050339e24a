/*
 * Initializes the shared DefaultBetPokerGameData instance once when this component starts.
 */
using UnityEngine;
using com.priravo.game;
namespace com.priravo.game.poker
{
	public class BetPokerSysInit : MonoBehaviour
	{

        void Start()
		{
			DefaultBetPokerGameData.instance.init();
		}
		
	}
}
