/*
 * Drives a Unity test scene that builds mahjong tile arrays, shows them in a selectable list and
 * runs the library's type, ting and hu checkers on the chosen tiles, showing matches in result
 * lists or popups. A make* method must run first: it fills the pokers field through setPokers,
 * which shuffle, makeRandPoker and the wildcard setters read. Most test methods take the
 * selection, or a copy of the whole list when nothing is selected, sort it with the shared
 * majiangSorter and pass it to one checker. Wildcard tiles set on majiangSorter stay on that
 * shared object and shape every later sort and check that uses it.
 */
using System;
using UnityEngine;
using com.priravo.game.poker.ui;
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;
using com.priravo.game.poker.majiang;
using com.priravo.game.poker.thirtween.core;

public class TestMajiangGS : MonoBehaviour
{

	[SerializeField]
	SelectAblePokerList pokerList;
	
	[SerializeField]
	PokerList selectPokerList;
	[SerializeField]
	PokerList pokerShowTypeList;
	[SerializeField]
	PokerList vMajiangList;
	[SerializeField]
	PokerList topMajiangList;
	[SerializeField]
	PokerTypeSelectionList pokerTypeList;
	[SerializeField]
	AutoLayoutPokerTypeList aPokerTypeList;
	
	private short[] pokers;
	private short[] sortedPokers;
	
	bool selectPokerChanged;
	
	/// <summary>
	/// One shared sorter object is used by every sort and check here, so a wildcard set through
	/// setXPoker stays until it is replaced or cleared.
	/// </summary>
	MajiangSort majiangSorter = MajiangSort.majiangSorter;

    /// <summary>
    /// Subscribes to selection changes, then runs a bit-test loop that only logs. c runs from 1 to
    /// 32, so bits 1 to 31 are tested and bit 0 is reached only at c = 32, since C# masks an int
    /// shift count to five bits and 1&lt;&lt;32 equals 1.
    /// </summary>
    void Start() {
		pokerList.onSelectionChange += selectPokersChange;
		int v = 0x20000900;
		int c = 0;
		int l=32;
		while(c<l)
		{
			c++;
			int v2=1<<c;
			GLog.log(c+" check:"+v2);
			if((v&v2) == v2)
			{
				GLog.log("i:"+c+" vv has v"+v2);
			}
		}
    }
	
	void OnDestroy()
	{
		// Detaches the handler added in Start so a destroyed component is no longer called back.
		pokerList.onSelectionChange -= selectPokersChange;
	}
	
	/// <summary>
	/// Mirrors the current selection into selectPokerList and raises selectPokerChanged.
	/// </summary>
	private void selectPokersChange(short [] pokers)
	{
		selectPokerList.setPokers(pokers);
		selectPokerChanged = true;
	}
	
	/// <summary>
	/// Keeps pArr itself as pokers, builds a sorted copy with PokerSort.instance rather than
	/// majiangSorter, and shows the unsorted pArr.
	/// </summary>
	private void setPokers(short[] pArr)
	{
		this.pokers = pArr;
		sortedPokers = new short[this.pokers.Length];
		Array.ConstrainedCopy(pokers, 0, sortedPokers, 0, pokers.Length);
		Poker.sort(sortedPokers, PokerSort.instance);
		pokerList.setPokers(pArr);
	}
	
	public void makePoker()
	{
		pokers = Majiang.makeMajiangPokers(1, 0, 0);
		
		setPokers(pokers);
	}
	
	public void makeNoFengMajiang()
	{
		pokers = Majiang.makeMajiangPokers(1, 8, 0);
		
		setPokers(pokers);
	}
	
	public void makeOnlyFengMajiang()
	{
		pokers = Majiang.makeMajiangPokers(1, 7, 0);
		
		setPokers(pokers);
	}
	
	public void makeOnlyZhongMajiang()
	{
		// Same arguments as makeOnlyFengMajiang plus a filter built from six codes, so fewer tiles
		// can come back.
		pokers = Majiang.makeMajiangPokers(1, 7, Poker.getFilters(new short[]{1, 2, 3, 4, 6, 7}));
		
		setPokers(pokers);
	}
	
	public void shuffle()
	{
		// Shuffles the stored array in place, then rebinds it so the list shows the new order.
		Poker.shuffle(pokers);
		
		setPokers(pokers);
	}
	
	/// <summary>
	/// Takes the first num entries of pokers, in order, filling from the end (num = 3 copies
	/// indices 2, 1, 0). num must not exceed pokers.Length.
	/// </summary>
	public void makeRandPoker(int num)
	{
		short[] arr = new short[num];
		while(num > 0)
		{
			num--;
			arr[num] = pokers[num];
		}
		
		setPokers(arr);
	}
	
	public void cancelSelect()
	{
		pokerList.setSelectedPokers(null);
	}
	
	/// <summary>
	/// Returns the selection when it is non-empty, otherwise a new copy of all pokers, so in-place
	/// sorting by callers sorts that copy. Returns null only when nothing is selected and the list
	/// has no pokers.
	/// </summary>
	private short[] checkGetSelectPokers()
	{
		short[] pokers =  pokerList.getSelectionPokers();
		if(pokers == null || pokers.Length == 0)
		{
			short[] all = pokerList.getPokers();
			if(all == null)
			{
				return null;
			}
			pokers = new short[all.Length];
			Array.ConstrainedCopy(all, 0, pokers, 0, all.Length);
		}
		
		return pokers;
	}
	
	public void checkPokerTypes()
	{
		short[] pp = checkGetSelectPokers();
		if(pp == null)
		{
			return;
		}
		
		Poker.sort(pp, majiangSorter);

		// The type check runs on the selection pp sorted just above.
		PokerType[] rr = ThirtweenPokerTypeChecker.instance.check(pp, majiangSorter);
		
		if(rr != null)
		{
			InfoPop.show("共找出["+rr.Length+"]种牌型");
			
			// Orders results with PokerTypeSort in POKER_TYPE mode, so rr[rr.Length-1] is the last
			// entry in that order.
			Array.Sort(rr, new PokerTypeSort(majiangSorter, PokerTypeSort.POKER_TYPE));
			
			PokerType r = rr[rr.Length-1];
		}else
		{
			InfoPop.show("未找到任何牌型");
		}
	}
	
	public void sort()
	{
		short[] pp = checkGetSelectPokers();
		if(pp == null)
		{
			return;
		}
		
		Poker.sort(pp, majiangSorter);
		
		pokerList.setPokers(pp);
	}
	
	public void testDaTing()
	{
		short[] pp = checkGetSelectPokers();
		if(pp == null)
		{
			return;
		}
		
		Poker.sort(pp, majiangSorter);
		
		PokerType[] pTypes = MajiangKDDDaTingChecker.instance.check(pp, majiangSorter, 0);
		if(pTypes == null)
		{
			InfoPop.show("未找到牌型");
			return;
		}
		
		// Only the first result's tiles are shown; any other results are dropped.
		pokerShowTypeList.setPokers(pTypes[0].pokers);
	}
	
	public void testTing()
	{
		short[] pp = checkGetSelectPokers();
		if(pp == null)
		{
			return;
		}
		
		Poker.sort(pp, majiangSorter);
		
		PokerType[] pTypes = MajiangKDDTingChecker.instance.check(pp, majiangSorter, 0);
		if(pTypes == null)
		{
			InfoPop.show("未找到牌型");
			return;
		}
		
		pokerShowTypeList.setPokers(pTypes[0].pokers);
	}
	
	public void testPokerTypeCS(int type)
	{
		short[] pp = checkGetSelectPokers();
		if(pp == null)
		{
			return;
		}
		
		Poker.sort(pp, majiangSorter);
		
		PokerType pt = MajiangChangShaChecker.instance.checkGetByPokerType(pp, majiangSorter, type, 0);
		if(pt == null)
		{
			InfoPop.show("未找到牌型");
			return;
		}
		pokerShowTypeList.setPokers(pt.pokers);
	}
	
	public void testPokerType(int type)
	{
		short[] pp = checkGetSelectPokers();
		if(pp == null)
		{
			return;
		}
		
		Poker.sort(pp, majiangSorter);
		
		PokerType pt = MajiangTypeChecker.instance.checkGetByPokerType(pp, majiangSorter, type,0);
		if(pt == null)
		{
			InfoPop.show("未找到牌型");
			return;
		}
		pokerShowTypeList.setPokers(pt.pokers);
	}
	
	public void testPokerTypeGS(int type)
	{
		short[] pp = checkGetSelectPokers();
		if(pp == null)
		{
			return;
		}
		
		Poker.sort(pp, majiangSorter);
		
		PokerType pt = GSMajiangTypeChecker.instance.checkGetByPokerType(pp, majiangSorter, type,0);
		if(pt == null)
		{
			InfoPop.show("未找到牌型");
			return;
		}
		pokerShowTypeList.setPokers(pt.pokers);
	}
	
	public void testGSMJHu(bool checkJiang)
	{
		short[] pp = checkGetSelectPokers();
		if(pp == null)
		{
			return;
		}
		
		Poker.sort(pp, majiangSorter);
		// A fresh checker built with 3 rather than the shared instance; all hu results are merged
		// into one tile array for display.
		GSMajiangTypeChecker c = new GSMajiangTypeChecker(3);
		
		PokerType[] pts = c.checkGetHuPokerTypes(pp, majiangSorter, checkJiang);
		if(pts == null)
		{
			InfoPop.show("未找到牌型");
			return;
		}
		pokerShowTypeList.setPokers(PokerTypeUtils.mergePokers(pts));
	}
	
	public void testAllHuPai()
	{
		short[] pp = checkGetSelectPokers();
		if(pp == null)
		{
			return;
		}
		
		Poker.sort(pp, majiangSorter);
		
		// Wraps a fresh GS checker in MJFilterChecker with the code 1024; the tiles found go to
		// selectPokerList, which otherwise mirrors the selection.
		MJFilterChecker fck = new MJFilterChecker(new GSMajiangTypeChecker(3), new int[]{1024});
		
		short[] hpp = MajiangHuPaiCheckerUtils.getMajiangHuPaiPokers(pp, fck, majiangSorter);
		
		selectPokerList.setPokers(hpp);
	}
	
	public void testHuHongZhong4()
	{
		short[] pp = checkGetSelectPokers();
		if(pp == null)
		{
			return;
		}
		
		Poker.sort(pp, majiangSorter);

		PokerType pt = MajiangHongZhongChecker.hongzhongHuChecker.checkGetByPokerType(pp, majiangSorter, 1025, 0);
		if(pt == null)
		{
			InfoPop.show("未找到牌型");
			return;
		}
		pokerShowTypeList.setPokers(pt.pokers);
	}
	
	private AbstractPokerTypeChecker getMainChecker()
	{
		return GSMajiangTypeChecker.instance;
	}
	
	public void testPokerTypeAllMul(int type)
	{
		short[] pp = checkGetSelectPokers();
		if(pp == null)
		{
			return;
		}
		
		Poker.sort(pp, majiangSorter);
		
		IPokerTypeChecker tc = GSMajiangTypeChecker.instance.getChecker(type);
		
		PokerType[] pTypes = PokerCheckerUtils.getAllTypeIntersection2(tc, pp, majiangSorter);
		if(pTypes == null)
		{
			InfoPop.show("未找到牌型");
			return;
		}
		
		showMulPokerTypes(pTypes);
	}
	
	public void testCheckMul(int type)
	{
		short[] pp = checkGetSelectPokers();
		if(pp == null)
		{
			return;
		}
		
		Poker.sort(pp, majiangSorter);
		
		// The as cast gives null when getChecker returns a checker that lacks
		// IPokerTypeCheckerMul, which gets its own popup.
		IPokerTypeCheckerMul tc = GSMajiangTypeChecker.instance.getChecker(type) as IPokerTypeCheckerMul;
		if(tc == null)
		{
			InfoPop.show("未找到检测器！");
			return;
		}
		
		PokerType[] pTypes = tc.checkMul(pp, majiangSorter);
		if(pTypes == null)
		{
			InfoPop.show("未找到牌型");
			return;
		}
		
		showMulPokerTypes(pTypes);
	}
	
	/// <summary>
	/// Passes the results to both optional type lists, then flattens every result's tiles into one
	/// array for pokerShowTypeList. A null pTypes clears that list.
	/// </summary>
	private void showMulPokerTypes(PokerType[] pTypes)
	{
		if(pokerTypeList != null)
		{
			pokerTypeList.setPokerTypes(pTypes);
		}
		if(aPokerTypeList != null){
			aPokerTypeList.setPokerTypes(pTypes);
		}
		if(pTypes == null)
		{
			pokerShowTypeList.setPokers(null);
			return;
		}

		// Two passes: sum lengths, then copy each result at a running offset. Lengths 3 and 2 give
		// a 5-tile array with the second result copied at offset 3.
		int i = 0;
		int len = pTypes.Length;
		
		int count = 0;
		for(;i<len;i++)
		{
			count += pTypes[i].pokers.Length;
		}
		
		i = 0;
		short[] pokers = new short[count];
		
		count = 0;
		for(;i<len;i++)
		{
			Array.ConstrainedCopy(pTypes[i].pokers, 0, pokers, count, pTypes[i].pokers.Length);
			count += pTypes[i].pokers.Length;
		}
		
		pokerShowTypeList.setPokers(pokers);
	}
	
	public void testSpeciledPokers()
	{
		short[] pp = checkGetSelectPokers();
		if(pp == null)
		{
			return;
		}
		
		Poker.sort(pp, majiangSorter);
		
		// Tile codes are built with Poker.getPokerCode, not literal numbers; when nothing matches
		// the method shows no popup.
		CheckerPokerSpecified csp = new CheckerPokerSpecified(0, 1, 13, new short[]{
			Poker.getPokerCode(1,0),
			Poker.getPokerCode(9,0)}
			, true, false);
		
		PokerType pt = csp.check(pp, majiangSorter);
		
		if(pt != null)
		{
			pokerShowTypeList.setPokers(pt.pokers);
		}
	}
	
	/// <summary>
	/// Works on the full list, not checkGetSelectPokers, sorting in place the array getPokers
	/// returns and using the selection as the tiles each result must contain.
	/// </summary>
	public void testFindAllContainerChiType(int type)
	{
		short[] pp = pokerList.getPokers();
		
		Poker.sort(pp, majiangSorter);
		
		short[] sp = pokerList.getSelectionPokers();
		
		IPokerTypeChecker tc = MajiangTypeChecker.instance.getChecker(type);
		PokerType[] pts = MajiangCheckerUtils.getAllContainerPokerTypes(tc, pp, majiangSorter, sp);
		
		showMulPokerTypes(pts);
	}
	
	public void testNaiZhi(int type)
	{
		short[] pp = pokerList.getPokers();
		if(pp != null)
		{
			short xp = XPokerUtils.makeXPoker(1, new short[]{1, 2, 3}, new short[]{0, 3, 4, 5});
			// Selects every tile in the list that getXPokers matches against xp for the given
			// type, so the match is visible in the list.
			short[] xxpp = XPokerUtils.getXPokers(pp, xp, (short)type);
			pokerList.setSelectedPokers(xxpp);
		}
	}
	
	public void testNaiZhiPoker(int type)
	{
		short[] pp = pokerList.getPokers();
		if(pp != null)
		{
			short xp = XPokerUtils.makeXPoker(1);
			short[] xxpp = XPokerUtils.getXPokers(pp, xp, (short)type);
			pokerList.setSelectedPokers(xxpp);
		}
	}
	
	public void setMajiangNaiZhi(int pokerV)
	{
		// A negative value clears the sorter's wildcard; otherwise the wildcard is built, its
		// matching tiles are selected and it is stored on the shared sorter.
		if(pokerV < 0)
		{
			majiangSorter.setXPoker(null);
		}else
		{
			short[] pp = pokerList.getPokers();
			if(pp != null)
			{
				short xp = XPokerUtils.makeXPoker(pokerV, new short[]{0, 2, 3}, new short[]{1});
				short[] xxpp = XPokerUtils.getXPokers(pp, xp, -1);
				pokerList.setSelectedPokers(xxpp);
				majiangSorter.setXPoker(new short[]{xp});
			}
		}
	}
	
	public void setCurrentSelectMajiangNaiZhi()
	{
		// Every selected tile becomes a wildcard; matches are then looked up in the pokers field
		// from the last setPokers, not in the list's current order.
		short[] pp = pokerList.getSelectionPokers();
		if(pp == null || pp.Length == 0)
		{
			InfoPop.show("请选中一张牌后再点按钮设置麻将癞子");
			return;
		}
		
		majiangSorter.setXPoker(XPokerUtils.makeXPokers(pp));
		
		short[] xxpp = XPokerUtils.getXPokers(pokers, majiangSorter.getPokerX(), -1);
		pokerList.setSelectedPokers(xxpp);
	}
	
	public void setCurrentSelectMajiangNaiZhiIgnoreM3()
	{
		setCurrentSelectMajiangNaiZhiIgnoreType(new short[]{1});
	}
	
	public void setCurrentSelectMajiangNaiZhiIgnoreShun()
	{
		setCurrentSelectMajiangNaiZhiIgnoreType(new short[]{0});
	}
	
	/// <summary>
	/// Only the first selected tile is used; ignoreTypes is passed to makeXPoker with it, {1} from
	/// the M3 button and {0} from the Shun button.
	/// </summary>
	private void setCurrentSelectMajiangNaiZhiIgnoreType(short[] ignoreTypes)
	{
		short[] pp = pokerList.getSelectionPokers();
		if(pp == null || pp.Length == 0)
		{
			InfoPop.show("请选中一张牌后再点按钮设置麻将癞子");
			return;
		}
		
		short xp = XPokerUtils.makeXPoker(pp[0], ignoreTypes);
		
		short[] xxpp = XPokerUtils.getXPokers(pokers, xp, -1);
		pokerList.setSelectedPokers(xxpp);
		majiangSorter.setXPoker(new short[]{xp});
	}
}
