/*
 * Supplies the shared majiang display sort order to the generic poker-list sorter.
 */
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using UnityEngine;
namespace com.priravo.game.majiang.ui
{
	public class UIMajiangShowSorter:AbstractPokerListSorter
	{
	    public override PokerSort getSorter()
	    {
	        return MajiangShowSorter.showSorter;
	    }
	}
}
