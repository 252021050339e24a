/*
 * Holds inspector references to text fields for a player's name, ID, current score and total
 * score; it has no methods.
 */
using UnityEngine;
using UnityEngine.UI;
namespace com.priravo.game.poker.pdk.ui
{
    public class PdkUserScoreInfoUI : MonoBehaviour
    {
        [SerializeField]
        private Text nameTxt;
        [SerializeField]
        private Text IDTxt;
        [SerializeField]
        private Text currScoreTxt;
        [SerializeField]
        private Text totalScoreTxt;
    }
}
