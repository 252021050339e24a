/*
 * A single shared instance moves cards between the player's hand and three piles, all held in
 * ThirtweenGameData.instance: a 3-card first pile and 5-card second and third piles. The putIn
 * methods take the current selection, classify it through getPokerType using the shared checker
 * and sorter, and remove it from MyPokerList. They also place the leftover cards automatically
 * when they exactly fit a free pile. The Back methods merge piles back into the hand.
 * submitMyPokers or submitSpecialPoker send MsgPokerCombination messages over GameSocket and then
 * clear the data.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.message;
using com.priravo.game.poker.thirtween.core;
using UnityEngine;
using System;
using com.priravo.game.poker.thirtween;

namespace com.priravo.game.poker.thirtween
{
public class GameThirtween
{
    public static readonly GameThirtween instance = new GameThirtween();
    
    private short[] pokers;
	
	/// <summary>
	/// Sorts the hand with the current sorter, asks the checker for every type it finds, and ORs
	/// their type flags together; for example, types with flags 2 and 64 give 66. A null hand or a
	/// null result stores 0.
	/// </summary>
	public void analysisAllPokerType(short[] pokers)
	{
        short[] myPokers = ThirtweenGameData.instance.MyPokerList;
        if(myPokers == null)
        {
            ThirtweenGameData.instance.RecommandPokerType = 0;
            return;
        }
        Poker.sort(myPokers, ThirtweenSorter.instance);
        PokerType[] types = ThirtweenPokerTypeChecker.instance.check(myPokers, ThirtweenSorter.instance);
        if(types != null)
        {
            int recommandPokerType = 0;
            for(int i = 0, size = types.Length; i < size; i++)
            {
                PokerType type = types[i];
                recommandPokerType |= type.type;
            }
            ThirtweenGameData.instance.RecommandPokerType = recommandPokerType;
        }
        else
        {
            ThirtweenGameData.instance.RecommandPokerType = 0;
        }
	}
    
    /// <summary>
    /// Treats PosState bits 1, 2 and 4 as the first, second and third piles being taken. With all
    /// three set (7), InputPos becomes 8. Otherwise a 3-card selection offers bit 1 if free, and a
    /// 5-card selection offers bits 2 and 4 if free. For example, PosState 1 with 5 selected gives
    /// InputPos 6.
    /// </summary>
    public void analysisInputPos(short[] pokers)
    {
        if(ThirtweenGameData.instance.PosState == 7)
        {
            ThirtweenGameData.instance.InputPos = 8;
            return ;
        }
        // With nothing selected, the whole hand counts as the selection, so a 13-card hand matches
        // neither 3 nor 5 and gives 0.
        short[] df = checkGetSelectPokers();
        int selectLength = df != null ? df.Length : 0;
        int pos = 0;
        if((ThirtweenGameData.instance.PosState & 1) == 0 && selectLength == 3)
        {
            pos |= 1;
        }
        if((ThirtweenGameData.instance.PosState & 2) == 0 && selectLength == 5)
        {
            pos |= 2;
        }
        if((ThirtweenGameData.instance.PosState & 4) == 0 && selectLength == 5)
        {
            pos |= 4;
        }
        ThirtweenGameData.instance.InputPos = pos;
    }
    
    /// <summary>
    /// Returns the selection array itself when it has cards, otherwise a fresh copy of the hand, or
    /// null when there is no hand.
    /// </summary>
    private short[] checkGetSelectPokers()
    {
        short[] ss = ThirtweenGameData.instance.CurrSelectedPokers;
        if(ss == null || ss.Length == 0)
        {
            var myPokers = ThirtweenGameData.instance.MyPokerList;
            if(myPokers == null)
                return null;
            ss = new short[myPokers.Length];
            Array.ConstrainedCopy(myPokers, 0, ss, 0, myPokers.Length);
        }
        return ss;
    }
    
    /// <summary>
    /// Loads a fixed 13-card hand and clears the selection so later placement starts from nothing
    /// selected.
    /// </summary>
    public void testFapai()
    {
        short[] pokers = 
                 {
                    Poker.getPokerCode(2, 2), Poker.getPokerCode(3, 2), Poker.getPokerCode(5, 2),
                    Poker.getPokerCode(6, 0), Poker.getPokerCode(7, 3), Poker.getPokerCode(7, 0),
                    Poker.getPokerCode(8, 2), Poker.getPokerCode(9, 3), Poker.getPokerCode(9, 2), 
                    Poker.getPokerCode(10, 3), Poker.getPokerCode(11, 3), Poker.getPokerCode(11, 0),
                    Poker.getPokerCode(13, 3)
                 };
        ThirtweenGameData.instance.MyPokerList = pokers;
        ThirtweenGameData.instance.CurrSelectedPokers = null;
    }
    
    public void testBipai()
    {
    }
    /// <summary>
    /// getPokerType must find a type here, because type.pokers is read without a null check. The
    /// stored pile is type.pokers, not the caller's array.
    /// </summary>
    private void doPutInPoker(short[] pokers, int index)
    {
        PokerType type = getPokerType(pokers);
        ThirtweenGameData.instance.setMyPokerType(type, index);
        if(index == 0)
        {
            ThirtweenGameData.instance.FirstPokers = type.pokers;
        }
        else if(index == 1)
        {
            ThirtweenGameData.instance.SecondPokers = type.pokers;
        }
        else if(index == 2)
        {
            ThirtweenGameData.instance.ThirdPokers = type.pokers;
        }
        checkInputState();
    }
    
    /// <summary>
    /// Requires exactly 3 selected cards and an empty first pile. If 5 cards remain afterwards,
    /// they go to the second pile, or to the third if the second is taken. For example, 13 cards
    /// with the second pile already set leave 13 - 5 - 3 = 5, which fill the third pile.
    /// </summary>
    public void putInFirst()
    {
        short[] pokers = ThirtweenGameData.instance.CurrSelectedPokers;
        if(pokers != null && pokers.Length == 3 && ThirtweenGameData.instance.FirstPokers == null)
        {
            doPutInPoker(pokers, 0);
            ThirtweenGameData.instance.MyPokerList = PokerUtils.getSubPokers(ThirtweenGameData.instance.MyPokerList, pokers);
            if(ThirtweenGameData.instance.MyPokerList != null && ThirtweenGameData.instance.MyPokerList.Length == 5)
            {
                if(ThirtweenGameData.instance.SecondPokers == null)
                {
                    doPutInPoker(ThirtweenGameData.instance.MyPokerList, 1);
                    ThirtweenGameData.instance.MyPokerList = null;
                }
                else if(ThirtweenGameData.instance.ThirdPokers == null)
                {
                    doPutInPoker(ThirtweenGameData.instance.MyPokerList, 2);
                    ThirtweenGameData.instance.MyPokerList = null;
                }
            }
            // Clearing the selection here means a repeated call without a new selection does
            // nothing.
            ThirtweenGameData.instance.CurrSelectedPokers = null;
        }
    }
    
    /// <summary>
    /// Requires 5 selected cards and an empty second pile. Leftovers fill the first pile if 3
    /// remain, or the third pile if 5 remain. Once the first check fills a pile, MyPokerList
    /// becomes null, so the second check is skipped.
    /// </summary>
    public void putInSecond()
    {
        short[] pokers = ThirtweenGameData.instance.CurrSelectedPokers;
        if(pokers != null && pokers.Length == 5 && ThirtweenGameData.instance.SecondPokers == null)
        {
            doPutInPoker(pokers, 1);
            ThirtweenGameData.instance.MyPokerList = PokerUtils.getSubPokers(ThirtweenGameData.instance.MyPokerList, pokers);
            if(ThirtweenGameData.instance.MyPokerList != null && ThirtweenGameData.instance.MyPokerList.Length == 3 && ThirtweenGameData.instance.FirstPokers == null)
            {
                doPutInPoker(ThirtweenGameData.instance.MyPokerList, 0);
                ThirtweenGameData.instance.MyPokerList = null;
            }
            if(ThirtweenGameData.instance.MyPokerList != null && ThirtweenGameData.instance.MyPokerList.Length == 5 && ThirtweenGameData.instance.ThirdPokers == null)
            {
                doPutInPoker(ThirtweenGameData.instance.MyPokerList, 2);
                ThirtweenGameData.instance.MyPokerList = null;
            }
            ThirtweenGameData.instance.CurrSelectedPokers = null;
        }
    }
    
    /// <summary>
    /// Mirrors putInSecond for the third pile: 3 leftover cards go to the first pile and 5 go to
    /// the second. From a full 13-card hand, 8 remain, so neither check fires.
    /// </summary>
    public void putInThird()
    {
        short[] pokers = ThirtweenGameData.instance.CurrSelectedPokers;
        if(pokers != null && pokers.Length == 5 && ThirtweenGameData.instance.ThirdPokers == null)
        {
            doPutInPoker(pokers, 2);
            ThirtweenGameData.instance.MyPokerList = PokerUtils.getSubPokers(ThirtweenGameData.instance.MyPokerList, pokers);
            if(ThirtweenGameData.instance.MyPokerList != null && ThirtweenGameData.instance.MyPokerList.Length == 3 && ThirtweenGameData.instance.FirstPokers == null)
            {
                doPutInPoker(ThirtweenGameData.instance.MyPokerList, 0);
                ThirtweenGameData.instance.MyPokerList = null;
            }
            if(ThirtweenGameData.instance.MyPokerList != null && ThirtweenGameData.instance.MyPokerList.Length == 5 && ThirtweenGameData.instance.SecondPokers == null)
            {
                doPutInPoker(ThirtweenGameData.instance.MyPokerList, 1);
                ThirtweenGameData.instance.MyPokerList = null;
            }
            ThirtweenGameData.instance.CurrSelectedPokers = null;
        }
    }
    
    /// <summary>
    /// Runs after every placement. Once all three piles are taken (PosState 7), an inverted order
    /// only triggers an alert; the placement is not undone.
    /// </summary>
    private void checkInputState()
    {
        if(ThirtweenGameData.instance.PosState == 7)
        {
            if(checkInvertedOrder())
            {
                Alert.alert("倒水了！");
                return;
            }
        }
    }
    
    /// <summary>
    /// Merges the first pile back into the hand and clears both the pile and its stored type. An
    /// empty pile is left alone. secondBack and thirdBack do the same for indexes 1 and 2.
    /// </summary>
    public void firstBack()
    {
        if(ThirtweenGameData.instance.FirstPokers != null)
        {
            ThirtweenGameData.instance.MyPokerList = PokerUtils.mergePokers(ThirtweenGameData.instance.MyPokerList, ThirtweenGameData.instance.FirstPokers);
            ThirtweenGameData.instance.FirstPokers = null;
            ThirtweenGameData.instance.setMyPokerType(null, 0);
        }
    }
    public void secondBack()
    {
        if(ThirtweenGameData.instance.SecondPokers != null)
        {
            ThirtweenGameData.instance.MyPokerList = PokerUtils.mergePokers(ThirtweenGameData.instance.MyPokerList, ThirtweenGameData.instance.SecondPokers);
            ThirtweenGameData.instance.SecondPokers = null;
            ThirtweenGameData.instance.setMyPokerType(null, 1);
        }
    }
    public void thirdBack()
    {
        if(ThirtweenGameData.instance.ThirdPokers != null)
        {
            ThirtweenGameData.instance.MyPokerList = PokerUtils.mergePokers(ThirtweenGameData.instance.MyPokerList, ThirtweenGameData.instance.ThirdPokers);
            ThirtweenGameData.instance.ThirdPokers = null;
            ThirtweenGameData.instance.setMyPokerType(null, 2);
        }
    }
    
    /// <summary>
    /// Returns every pile to the hand. submitSpecialPoker relies on this so it can check the full
    /// hand.
    /// </summary>
    public void allBack()
    {
        firstBack();
        secondBack();
        thirdBack();
    }
    
    public void myPokerSorting()
    {
        // Unlike the calls elsewhere, the sorted result is assigned back to MyPokerList.
        ThirtweenGameData.instance.MyPokerList = Poker.sort(ThirtweenGameData.instance.MyPokerList, ThirtweenSorter.instance);
    }
    
    /// <summary>
    /// Acts only when all three piles are set, and refuses to send while the order is inverted.
    /// Each pile is sent with position 1, 2 or 3, while position 0 is used for special hands. A
    /// pile whose stored type is null is skipped. The data is cleared after sending.
    /// </summary>
    public void submitMyPokers()
    {
        if(ThirtweenGameData.instance.FirstPokers != null && ThirtweenGameData.instance.SecondPokers != null && ThirtweenGameData.instance.ThirdPokers != null)
        {
            if(checkInvertedOrder())
            {
                Alert.alert("倒水了！");
                return ;
            }
            PokerType type = null;
            type = ThirtweenGameData.instance.getMyPokerType(0);
            if(type != null)
            {
                GameSocket.instance.send(new MsgPokerCombination(type.pokers, type.type, 1));
                PokerTest.printPokers(type.pokers);
            }
            type = ThirtweenGameData.instance.getMyPokerType(1);
            if(type != null)
            {
                GameSocket.instance.send(new MsgPokerCombination(type.pokers, type.type, 2));
                PokerTest.printPokers(type.pokers);
            }
            type = ThirtweenGameData.instance.getMyPokerType(2);
            if(type != null)
            {
                GameSocket.instance.send(new MsgPokerCombination(type.pokers, type.type, 3));
                PokerTest.printPokers(type.pokers);
            }
            ThirtweenGameData.instance.clearData();
        }
        else
        {
        }
    }
    
    /// <summary>
    /// A positive pk result for first over second, or for second over third, counts as inverted.
    /// Equal or lower results pass.
    /// </summary>
    private bool checkInvertedOrder()
    {
        PokerType first = ThirtweenGameData.instance.getMyPokerType(0);
        PokerType second = ThirtweenGameData.instance.getMyPokerType(1);
        PokerType third = ThirtweenGameData.instance.getMyPokerType(2);
        if(ThirtweenPokerTypeChecker.instance.pk(first, second, ThirtweenSorter.instance) > 0)
            return true;
        if(ThirtweenPokerTypeChecker.instance.pk(second, third, ThirtweenSorter.instance) > 0)
            return true;
        return false;
    }
    
    /// <summary>
    /// Tries type flags in the listed order and returns the first match, so the list sets priority.
    /// If flags 8 and 2 both match a 3-card pile, 8 wins because it is tried first. Lengths other
    /// than 3 or 5, a null input, or no match return null.
    /// </summary>
    private PokerType getPokerType(short[] selectPokers)
    {
        if(selectPokers != null)
        {
            Poker.sort(selectPokers, ThirtweenSorter.instance);
            int i = 0;
            int size = 0;
            PokerType type = null;
            if(selectPokers.Length == 3)
            {
                int[] order = {64, 8, 2};
                for(i = 0, size = order.Length; i<size; i++)
                {
                    type = ThirtweenPokerTypeChecker.instance.checkGetByPokerType(selectPokers, ThirtweenSorter.instance, order[i], 0);
                    if(type != null)
                    {
                        return type;
                    }
                }
            }
            else if(selectPokers.Length == 5)
            {
                // Fourteen flags are tried for 5-card piles, from 65536 down to 4.
                int[] order = {65536, 32772, 32770, 32768
                ,8192, 4096, 2048, 516
                ,514, 512, 128
                    , 32, 16, 4};
                
                for(i = 0, size = order.Length; i<size; i++)
                {
                    type = ThirtweenPokerTypeChecker.instance.checkGetByPokerType(selectPokers, ThirtweenSorter.instance, order[i], 0);
                    if(type != null)
                    {
                        return type;
                    }
                }
            }
        }
        return null;
    }
    
    /// <summary>
    /// Checks the whole hand against the requested type and sends it with position 0 only if it
    /// matches. The data is cleared whether or not it matched.
    /// </summary>
    public void submitSpecialPoker(int type)
    {
        allBack();
        short[] pokers = ThirtweenGameData.instance.MyPokerList;
        Poker.sort(pokers, ThirtweenSorter.instance);
        PokerType pokerType = ThirtweenPokerTypeChecker.instance.checkGetByPokerType(pokers, ThirtweenSorter.instance, type, 0);
        if(pokerType != null)
        {
            GameSocket.instance.send(new MsgPokerCombination(pokerType.pokers, pokerType.type, 0));
        }
        ThirtweenGameData.instance.clearData();
    }
}
}
