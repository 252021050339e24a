/*
 * Keeps a list in step with changes to the special card set: each MajiangSort.onXPokersChange
 * event makes the list reapply its own current cards. The handler is added in Start and removed in
 * OnDestroy.
 */
using UnityEngine;
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.net;

namespace com.priravo.game.majiang.ui
{
	public class UIMajiangXPokerShowChangeKeeper : MonoBehaviour
	{
		[SerializeField]
		private AbstractPokerList pokerList;
		public UIMajiangXPokerShowChangeKeeper ()
		{
		}

		// Use this for initialization
		void Start ()
		{
			MajiangSort.onXPokersChange+=xPokersChange;
		}
		
		void OnDestroy ()
		{
			MajiangSort.onXPokersChange-=xPokersChange;
		}

		private void xPokersChange(){
			if(pokerList!=null){
				// Reapplies the same cards so the list rebuilds with the current sorter state.
				pokerList.setPokers(pokerList.getPokers());
			}
		}
	}
}
