/*
 * Account panel whose buttons open the password, bank password and head editors by activating
 * their objects. Only the two password editors are hidden at start. The bind actions show the
 * ALERT_FUN_BUILDING message.
 */
using UnityEngine;
using com.priravo.uicomp;
using UnityEngine.UI;
using com.priravo.net;
using com.priravo.utils;

namespace com.priravo.game.ui.main
{
	public class UserPanel : MonoBehaviour{
		[SerializeField]
		protected GameObject passwordEditor = null;
		[SerializeField]
		protected GameObject bankPasswordEditor = null;
        [SerializeField]
        protected GameObject headEditor = null;
		
		void Start ()
		{
			// The head editor is not touched here and keeps whatever state the scene gives it.
			passwordEditor.SetActive( false );
			bankPasswordEditor.SetActive(false);
        }

		public void editBankPassword(){
			bankPasswordEditor.SetActive(true);
		}
		public void editUserPassword(){
			passwordEditor.SetActive(true);
		}

		public void bindMoble(){
			Alert.alert(GlobalLgConfig.ALERT_FUN_BUILDING);
		}

		public void bindZfb(){
			Alert.alert(GlobalLgConfig.ALERT_FUN_BUILDING);
        }

        public void editHead()
        {
            // The head editor is optional. Without one, the button shows the same alert as the
            // bind actions.
            if (headEditor != null)
            {
                headEditor.SetActive(true);
            }
            else
            {
                Alert.alert(GlobalLgConfig.ALERT_FUN_BUILDING);
            }
        }
    }
}
