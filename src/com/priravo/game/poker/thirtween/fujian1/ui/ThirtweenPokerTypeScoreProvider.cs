using UnityEngine;
using com.priravo.game.poker.thirtween.core;

namespace com.priravo.game.poker.thirtween.fujian1.ui
{
    /// <summary>
    /// A table's own scores for some type keys (set in the inspector); other keys score as
    /// ThirtweenPokerType says.
    /// </summary>
    public class ThirtweenPokerTypeScoreProvider : MonoBehaviour
    {
        [SerializeField]
        private int[] pokerTypes;
        [SerializeField]
        private int[] scores;

        public int getScoreByPokertype(int pokerType)
        {
            int i = pokerTypes == null ? -1 : System.Array.IndexOf(pokerTypes, pokerType);
            return i >= 0 && scores != null && i < scores.Length ? scores[i] : ThirtweenPokerType.getScoreByPokertype(pokerType);
        }
    }
}
