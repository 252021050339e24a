/*
 * Debug helpers that write hands to the Unity console. The single-array printers log the card
 * count, then one line per code, named through Poker.getPokerName or, for tiles,
 * Majiang.getMajiangName along with the raw code. The group printers log each PokerType's type
 * value and pass its cards to the matching single-array printer.
 */
using com.priravo.game.poker.core;
using UnityEngine;

namespace com.priravo.game.poker
{
    public class PokerTest
    {
        public PokerTest()
        {
        }

        public static void printPokers(short[] pokers)
        {
            // A null array is logged rather than skipped, so a missing hand still shows up in the
            // console.
            if (pokers == null)
            {
                Debug.Log("poker is null");
                return;
            }
            Debug.Log("张数：" + pokers.Length);
            for (int i = 0, total = pokers.Length; i < total; i++)
            {
                short poker = pokers[i];
                Debug.Log(Poker.getPokerName(poker));
            }
        }

        public static void printMajiangs(short[] pokers)
        {
            if (pokers == null)
            {
                Debug.Log("poker is null");
                return;
            }
            Debug.Log("张数：" + pokers.Length);
            for (int i = 0, total = pokers.Length; i < total; i++)
            {
                short poker = pokers[i];
                Debug.Log(poker + ":" + Majiang.getMajiangName(poker));
            }
        }

        public static void printPokerTypes(PokerType[] pTypes)
        {
            // Unlike the single-array printers, a null group list returns without logging
            // anything.
            if (pTypes == null)
            {
                return;
            }
            for (int i = 0, total = pTypes.Length; i < total; i++)
            {
                Debug.Log("PokerTyper:" + pTypes[i].type);
                printPokers(pTypes[i].pokers);
            }
        }

        public static void printMajiangTypes(PokerType[] pTypes)
        {
            if (pTypes == null)
            {
                return;
            }
            for (int i = 0, total = pTypes.Length; i < total; i++)
            {
                Debug.Log("PokerTyper:" + pTypes[i].type);
                printMajiangs(pTypes[i].pokers);
            }
        }
    }
}
