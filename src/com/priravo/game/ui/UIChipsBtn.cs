/*
 * On click passes the chip value to the assigned selector, else to the shared UIValueSelector
 * instance, and does nothing when neither exists.
 */
using UnityEngine;

namespace com.priravo.game.ui
{
	public class UIChipsBtn : MonoBehaviour
    {
		[SerializeField]
		private UIChips chips;


		[SerializeField]
		private UIValueSelector chipSelector;

		public void onClick(){
            if (chipSelector != null)
            {
                chipSelector.selectInt(chips.getChips());
            
            }else if (UIValueSelector.instance != null)
            {
                UIValueSelector.instance.selectInt(chips.getChips());
            }
		}
	}
}
