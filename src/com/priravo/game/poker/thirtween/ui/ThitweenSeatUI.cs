/*
 * Holds inspector references to a poker list and a ready image, with no behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game;
namespace com.priravo.game.poker.thirtween.ui
{
	public class ThitweenSeatUI : MonoBehaviour
	{
		[SerializeField]
		private PokerList chuPaiList;
		[SerializeField]
		private GameObject readyImg;
        
	}
}
