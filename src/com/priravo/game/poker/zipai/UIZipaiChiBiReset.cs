/*
 * Closes the linked selector whenever this object is disabled, so an open cascade is removed and
 * its list emptied.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.zipai
{
    public class UIZipaiChiBiReset : MonoBehaviour
    {
        [SerializeField]
        private UIChiBiSelector cbSelector;

        private void OnDisable()
        {
            if (cbSelector != null)
            {
                cbSelector.close();
            }
        }
    }
}
