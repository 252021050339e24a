/*
 * Switches between the withdraw and deposit panels like tabs. The button of the panel being shown
 * is disabled and the other is enabled, and Start opens the deposit panel first.
 */
using UnityEngine;
using UnityEngine.UI;
namespace com.priravo.poker.game.ui.bank
{
    public class BankUI:MonoBehaviour
    {
        [SerializeField]
        private GameObject getPanel;
        [SerializeField]
        private GameObject savePanel;
        [SerializeField]
        private Button getBtn;
        [SerializeField]
        private Button saveBtn;
        void Start()
        {
            toSave();
        }
        public void toGet()
        {
            getPanel.SetActive(true);
            savePanel.SetActive(false);
            getBtn.interactable = false;
            saveBtn.interactable = true;
        }
        public void toSave()
        {
            getPanel.SetActive(false);
            savePanel.SetActive(true);
            getBtn.interactable = true;
            saveBtn.interactable = false;
        }
    }
}
