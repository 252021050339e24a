/*
 * Copies text between paired labels when ThirtweenGameData raises its PK-end event, subscribing in
 * Start and unsubscribing in OnDestroy.
 */
using com.priravo.game.poker.thirtween.core;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.thirtween.fujian1.ui
{
    public class ThirtweenPokerPKEndHandler : MonoBehaviour
    {
        [SerializeField]
        private Text[] copyTexts;
        [SerializeField]
        private Text[] pasteTexts;

        void Start()
        {
            ThirtweenGameData.instance.onPokerPKEnd += doPokerPKEndHandl;
        }

        void OnDestroy()
        {
            ThirtweenGameData.instance.onPokerPKEnd -= doPokerPKEndHandl;
        }

        private void doPokerPKEndHandl()
        {
            if (copyTexts != null && pasteTexts != null)
            {
                int l = copyTexts.Length;
                // Labels are paired by index up to the shorter array, so with three sources and
                // two targets only indices 0 and 1 are copied.
                for (int i = 0, j = pasteTexts.Length; i < l && i < j; i++)
                {
                    pasteTexts[i].text = copyTexts[i].text;
                }
            }
        }
    }
}
