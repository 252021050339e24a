/*
 * Fills the list display with the extra-bet amounts from the shared bet data center and refreshes
 * on its change event. A null config becomes an empty array, so the list is cleared instead of
 * keeping old values.
 */
using UnityEngine;
using com.priravo.game.poker;
using com.priravo.uicomp;

namespace com.priravo.game.ui
{
	public class UIAddBetSelector: MonoBehaviour
	{
		[SerializeField]
		private IntListShow list;
		
		[SerializeField]
		private int[] betConfig;
		
		// Use this for initialization
		void Start ()
		{
			PokerBetDataCenter.instance.onAddBetConfigChange += onAddBetConfigChange;
			onAddBetConfigChange ();
		}
		
		void OnDestroy ()
		{
			PokerBetDataCenter.instance.onAddBetConfigChange -= onAddBetConfigChange;
		}
		
		private void onAddBetConfigChange ()
		{
			if (PokerBetDataCenter.instance.getAddBetConfigs () != null) {
				betConfig = PokerBetDataCenter.instance.getAddBetConfigs ();
			} else {
				betConfig = new int[0];
			}
			
			if (betConfig != null) {
				updateView ();
			}
		}
		
		private void updateView ()
		{
			list.setData (betConfig);
		}
	}
}
