/*
 * Holds sprites assigned in the editor and a public number, with no behaviour.
 */
using UnityEngine;

namespace com.priravo.game.poker.thirtween.ui
{
    public class NumImage : MonoBehaviour
    {
        [SerializeField]
        private Sprite[] images;
        public int num;
    }
}
