/*
 * Writes a number into its assigned Text as a decimal string; numText must be set.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.roulette
{
    /// <summary>
    /// Shows a drawn number (0-9).
    /// </summary>
    public class RouletteNumShow : MonoBehaviour
    {
        [SerializeField]
        private Text numText;

        public void setData(int num)
        {
            numText.text = num + "";
        }
    }
}
