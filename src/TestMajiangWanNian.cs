/*
 * Drives a Unity test scene for mahjong tiles. Buttons build a tile set into the field pokers and
 * the selectable pokerList. Each test method then takes the current selection, or a copy of every
 * listed tile when nothing is selected, sorts it with majiangSorter and hands it to one rule
 * checker. Found tiles are shown in pokerShowTypeList, or a popup appears when nothing matches.
 * Selection changes are mirrored into selectPokerList through the handler hooked in Start and
 * unhooked in OnDestroy.
 */
using UnityEngine;
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game.poker.majiang;
using com.priravo.game.poker.core.checks;
using com.priravo.game.poker.ui;

public class TestMajiangWanNian : MonoBehaviour
{
	[SerializeField]
	private SelectAblePokerList pokerList;
	[SerializeField]
	private PokerList selectPokerList;
	[SerializeField]
	private PokerList pokerShowTypeList;
	[SerializeField]
	private PokerList vMajiangList;
	[SerializeField]
	private PokerList topMajiangList;

	[SerializeField]
	private PokerTypeSelectionList pokerTypeList;
	[SerializeField]
	private AutoLayoutPokerTypeList aPokerTypeList;

	private short[] pokers;
	private short[] sortedPokers;
	private bool selectPokerChanged;

	/// <summary>
	/// Every sort and checker call in this class receives this one sorter, so a wildcard set
	/// through setXPoker stays in effect for all later sorts and checks here until it is replaced
	/// or cleared with null.
	/// </summary>
	private MajiangSort majiangSorter = MajiangSort.majiangSorter;

	void Start()
	{
		pokerList.onSelectionChange += selectPokersChange;
		// The loop logs, for each bit position, whether that bit is set in value. Because num is
		// incremented before the shift, positions 1 to 31 are tested first. The last pass computes
		// 1 << 32, which C# reduces to 1 << 0 because int shift counts are masked to five bits.
		int value = 0x20000900;
		int num = 0;
		int num2 = 32;
		while (num < num2)
		{
			num++;
			int num3 = 1 << num;
			GLog.log(num + " check:" + num3);
			if ((value & num3) == num3)
			{
				GLog.log("i:" + num + " vv has v" + num3);
			}
		}
	}

	void OnDestroy()
	{
		pokerList.onSelectionChange -= selectPokersChange;
	}

	/// <summary>
	/// Handler for pokerList.onSelectionChange: it shows the new selection in selectPokerList and
	/// raises selectPokerChanged.
	/// </summary>
	private void selectPokersChange(short[] pokers)
	{
		selectPokerList.setPokers(pokers);
		selectPokerChanged = true;
	}

	/// <summary>
	/// Stores pArr as the working set and shows it in pokerList. sortedPokers gets its own copy, so
	/// sorting it with PokerSort leaves pokers and the displayed order as they were.
	/// </summary>
	private void setPokers(short[] pArr)
	{
		pokers = pArr;
		sortedPokers = new short[pokers.Length];
		System.Array.ConstrainedCopy(pokers, 0, sortedPokers, 0, pokers.Length);
		Poker.sort(sortedPokers, PokerSort.instance);
		pokerList.setPokers(pokers);
	}

	public void makePoker()
	{
		pokers = Majiang.makeMajiangPokers(1, 0, 0);
		setPokers(pokers);
	}

	public void makeNoFengMajiang()
	{
		pokers = Majiang.makeMajiangPokers(1, 0x8, 0);
		setPokers(pokers);
	}

	public void makeOnlyFengMajiang()
	{
		pokers = Majiang.makeMajiangPokers(1, 0x7, 0);
		setPokers(pokers);
	}

	public void makeOnlyZhongMajiang()
	{
		// Same generator call as makeOnlyFengMajiang, with a filter built from the listed tile
		// values passed as the third argument.
		pokers = Majiang.makeMajiangPokers(1, 0x7, Poker.getFilters(new short[] {1, 2, 3, 4, 6, 7 }));
		setPokers(pokers);
	}

	public void shuffle()
	{
		// Shuffles the current array, then passes that same array to setPokers to rebuild
		// sortedPokers and redraw the list.
		Poker.shuffle(pokers);
		setPokers(pokers);
	}

	/// <summary>
	/// Keeps the first num tiles of pokers, filling from the end downwards; for num 3 the new set
	/// is pokers[0], pokers[1], pokers[2]. pokers must already be filled by a make method, and num
	/// must not exceed its length.
	/// </summary>
	public void makeRandPoker(int num)
	{
		short[] arr = new short[num];
		while (num > 0)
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
	/// Supplies the input for most tests: the current selection, or a fresh copy of all listed
	/// tiles when the selection is null or empty, so the callers' sort acts on a separate array.
	/// Returns null only when the list has no tiles, and every caller stops on null.
	/// </summary>
	private short[] checkGetSelectPokers()
	{
		short[] selectPokers = pokerList.getSelectionPokers();
		if (selectPokers == null || selectPokers.Length == 0)
		{
			short[] _pokers = pokerList.getPokers();
			if (_pokers == null)
				return null;
			selectPokers = new short[_pokers.Length];
			System.Array.ConstrainedCopy(_pokers, 0, selectPokers, 0, _pokers.Length);
		}
		return selectPokers;
	}

	public void checkPokerTypes()
	{
		short[] selectPokers = checkGetSelectPokers();
		if (selectPokers == null)
			return;
		Poker.sort(selectPokers, majiangSorter);
		// This runs the checker on the selection that was just sorted.
		PokerType[] pTypes = com.priravo.game.poker.thirtween.core.ThirtweenPokerTypeChecker.instance.check(selectPokers, majiangSorter);
		if (pTypes != null)
		{
			InfoPop.show("共找出[" + pTypes.Length + "]种牌型");
			
			// Orders the found types with PokerTypeSort in POKER_TYPE mode using the mahjong
			// sorter, then picks the last one in that order.
			System.Array.Sort<PokerType>(pTypes, new PokerTypeSort(majiangSorter, PokerTypeSort.POKER_TYPE));
			PokerType pType = pTypes[pTypes.Length - 1];
		}
		else
		{
			InfoPop.show("未找到任何牌型");
		}
	}

	public void sort()
	{
		short[] selectPokers = checkGetSelectPokers();
		if (selectPokers == null)
			return;
		Poker.sort(selectPokers, majiangSorter);
		// The sorted array replaces the list's tiles, while the field pokers keeps the previous
		// set.
		pokerList.setPokers(selectPokers);
	}

	public void testDaTing()
	{
		short[] selectPokers = checkGetSelectPokers();
		if (selectPokers == null)
			return;
		Poker.sort(selectPokers, majiangSorter);
		PokerType[] pTypes = com.priravo.game.poker.majiang.MajiangKDDDaTingChecker.instance.check(selectPokers, majiangSorter, 0);
		if (pTypes == null)
		{
			InfoPop.show("未找到牌型");
			return;
		}
		// Only the first returned type is displayed, even when the checker returns several.
		pokerShowTypeList.setPokers(pTypes[0].pokers);
	}

	public void testTing()
	{
		short[] selectPokers = checkGetSelectPokers();
		if (selectPokers == null)
			return;
		Poker.sort(selectPokers, majiangSorter);
		PokerType[] pTypes = com.priravo.game.poker.majiang.MajiangKDDTingChecker.instance.check(selectPokers, majiangSorter, 0);
		if (pTypes == null)
		{
			InfoPop.show("未找到牌型");
			return;
		}
		pokerShowTypeList.setPokers(pTypes[0].pokers);
	}

	public void testPokerTypeCS(int type)
	{
		short[] selectPokers = checkGetSelectPokers();
		if (selectPokers == null)
			return;
		Poker.sort(selectPokers, majiangSorter);
		// type selects which rule of the checker is tested; a null result means the selection does
		// not form that type.
		PokerType pType = MajiangChangShaChecker.instance.checkGetByPokerType(selectPokers, majiangSorter, type, 0);
		if (pType == null)
		{
			InfoPop.show("未找到牌型");
			return;
		}
		pokerShowTypeList.setPokers(pType.pokers);
	}

	public void testPokerType(int type)
	{
		short[] selectPokers = checkGetSelectPokers();
		if (selectPokers == null)
			return;
		Poker.sort(selectPokers, majiangSorter);
		PokerType pType = MajiangTypeChecker.instance.checkGetByPokerType(selectPokers, majiangSorter, type, 0);
		if (pType == null)
		{
			InfoPop.show("未找到牌型");
			return;
		}
		pokerShowTypeList.setPokers(pType.pokers);
	}

	public void testPokerTypeGS(int type)
	{
		short[] selectPokers = checkGetSelectPokers();
		if (selectPokers == null)
			return;
		Poker.sort(selectPokers, majiangSorter);
		PokerType pType = WanNianMajiangTypeChecker.instance.checkGetByPokerType(selectPokers, majiangSorter, type, 0);
		if (pType == null)
		{
			InfoPop.show("未找到牌型");
			return;
		}
		pokerShowTypeList.setPokers(pType.pokers);
	}


	public void testAllHuPai()
	{
		short[] selectPokers = checkGetSelectPokers();
		if (selectPokers == null)
			return;
		Poker.sort(selectPokers, majiangSorter);
		// Lists the tiles the helper reports for the sorted hand under MajiangPinHu258Checker in
		// selectPokerList, the same list the selection handler writes to, so the next selection
		// change replaces this result.
		short[] pokers = MajiangHuPaiCheckerUtils.getMajiangHuPaiPokers(selectPokers, MajiangPinHu258Checker.instance, majiangSorter);
		selectPokerList.setPokers(pokers);
	}

	public void testHuHongZhong4()
	{
		short[] selectPokers = checkGetSelectPokers();
		if (selectPokers == null)
			return;
		Poker.sort(selectPokers, majiangSorter);
		PokerType pType = MajiangHongZhongChecker.hongzhongHuChecker.checkGetByPokerType(selectPokers, majiangSorter, 1025, 0);
		if (pType == null)
		{
			InfoPop.show("未找到牌型");
			return;
		}
		pokerShowTypeList.setPokers(pType.pokers);
	}

	private AbstractPokerTypeChecker getMainChecker()
	{
		return WanNianMajiangTypeChecker.instance;
	}

	public void testPokerTypeAllMul(int type)
	{
		short[] selectPokers = checkGetSelectPokers();
		if (selectPokers == null)
			return;
		Poker.sort(selectPokers, majiangSorter);
		// Fetches the checker for one type from WanNianMajiangTypeChecker and lets
		// getAllTypeIntersection2 collect its matches in the selection, which are then shown
		// together.
		IPokerTypeChecker checker = WanNianMajiangTypeChecker.instance.getChecker(type);
		PokerType[] pTypes = PokerCheckerUtils.getAllTypeIntersection2(checker, selectPokers, majiangSorter);
		if (pTypes == null)
		{
			InfoPop.show("未找到牌型");
			return;
		}
		showMulPokerTypes(pTypes);
	}

	/// <summary>
	/// Fills each type list only when it is assigned in the Inspector, then flattens all types into
	/// one array for pokerShowTypeList. The first loop totals their lengths, and the second copies
	/// each type at the running offset. Types of 3 and 2 tiles give a 5-tile array, with the second
	/// type starting at index 3. A null array clears the display.
	/// </summary>
	private void showMulPokerTypes(PokerType[] pTypes)
	{
		if (pokerTypeList != null)
			pokerTypeList.setPokerTypes(pTypes);
		if (aPokerTypeList != null)
			aPokerTypeList.setPokerTypes(pTypes);
		if (pTypes == null)
		{
			pokerShowTypeList.setPokers(null);
			return;
		}
		int i = 0;
		int length = pTypes.Length;
		int sum = 0;
		for (; i < length; i++)
		{
			sum += pTypes[i].pokers.Length;
		}
		i = 0;
		short[] pokers = new short[sum];
		sum = 0;
		for (; i < length; i++)
		{
			System.Array.ConstrainedCopy(pTypes[i].pokers, 0, pokers, sum, pTypes[i].pokers.Length);
			sum += pTypes[i].pokers.Length;
		}
		pokerShowTypeList.setPokers(pokers);
	}

	public void testSpeciledPokers()
	{
		short[] selectPokers = checkGetSelectPokers();
		if (selectPokers == null)
			return;
		Poker.sort(selectPokers, majiangSorter);
		// Checker built from fixed arguments and the codes made from (1, 0) and (9, 0); only a
		// match is displayed, and a null result shows no message.
		CheckerPokerSpecified checker = new CheckerPokerSpecified(0, 1, 0xd, new short[] { Poker.getPokerCode(1, 0), Poker.getPokerCode(9, 0) }, true, false);
		PokerType pType = checker.check(selectPokers, majiangSorter);
		if (pType != null)
		{
			pokerShowTypeList.setPokers(pType.pokers);
		}
	}

	//从所有牌当中检查当前牌(默认第一张牌为基础牌)可以组成牌型数目为type最大匹配的牌型
	public void testFindAllContainerChiType(int type)
	{
		// Uses the list's full tile array instead of checkGetSelectPokers and sorts it before use,
		// so the list must hold tiles.
		short[] selectPokers = pokerList.getPokers();
		Poker.sort(selectPokers, majiangSorter);
		short[] basePokers = pokerList.getSelectionPokers();
		IPokerTypeChecker checker = MajiangTypeChecker.instance.getChecker(type);
		PokerType[] pTypes = MajiangCheckerUtils.getAllContainerPokerTypes(checker, selectPokers, majiangSorter, basePokers);
		showMulPokerTypes(pTypes);
	}

	public void testNaiZhi(int type)
	{
		short[] selectPokers = pokerList.getPokers();
		if (selectPokers != null)
		{
			// Builds a wildcard for value 1 from two fixed code arrays and selects every listed
			// tile that getXPokers matches for type; majiangSorter is left unchanged.
			short pokerX = XPokerUtils.makeXPoker(1, new short[] { 1, 2, 3 }, new short[] { 0, 3, 4, 5 });
			short[] targets = XPokerUtils.getXPokers(selectPokers, pokerX, (short)type);
			pokerList.setSelectedPokers(targets);
		}
	}

	public void testNaiZhiPoker(int type)
	{
		short[] selectPokers = pokerList.getPokers();
		if (selectPokers != null)
		{
			short pokerX = XPokerUtils.makeXPoker(1);
			short[] targets = XPokerUtils.getXPokers(selectPokers, pokerX, (short)type);
			pokerList.setSelectedPokers(targets);
		}
	}

	public void setMajiangNaiZhi(int pokerV)
	{
		// A negative value clears the wildcard on majiangSorter. Otherwise the tiles matching the
		// new wildcard are selected and it is installed. When getPokers returns null, nothing
		// changes.
		if (pokerV < 0)
		{
			majiangSorter.setXPoker(null);
			return;
		}
		short[] selectPokers = pokerList.getPokers();
		if (selectPokers != null)
		{
			short xP = XPokerUtils.makeXPoker(pokerV, new short[] {0, 2, 3}, new short[]{1});
			short[] targets = XPokerUtils.getXPokers(selectPokers, xP, -1);
			pokerList.setSelectedPokers(targets);
			majiangSorter.setXPoker(new short[] { xP });
		}
	}

	public void setCurrentSelectMajiangNaiZhi()
	{
		short[] selectPokers = pokerList.getSelectionPokers();
		if (selectPokers == null || selectPokers.Length == 0)
		{
			// After this message the method stops, leaving the wildcard as it was.
			InfoPop.show("请选中一张牌后再点按钮设置麻将癞子");
			return;
		}
		// Every selected tile becomes a wildcard through makeXPokers. Matches are searched in
		// pokers, the last set given to setPokers, rather than in the list.
		majiangSorter.setXPoker(XPokerUtils.makeXPokers(selectPokers));
		short[] targets = XPokerUtils.getXPokers(pokers, majiangSorter.getPokerX(), -1);
		pokerList.setSelectedPokers(targets);
	}

	public void setCurrentSelectMajiangNaiZhiIgnoreM3()
	{
		setCurrentSelectMajiangNaiZhiIgnoreType(new short[]{1});
	}

	public void setCurrentSelectMajiangNaiZhiIgnoreShun()
	{
		// new short[1] holds a single 0, so this passes ignore type 0, where the M3 variant passes
		// 1.
		setCurrentSelectMajiangNaiZhiIgnoreType(new short[1]);
	}

	/// <summary>
	/// Only the first selected tile becomes the wildcard, built with the given ignore types. Its
	/// matches in pokers are selected, and it replaces any wildcard on majiangSorter.
	/// </summary>
	private void setCurrentSelectMajiangNaiZhiIgnoreType(short[] ignoreTypes)
	{
		short[] selectPokers = pokerList.getSelectionPokers();
		if (selectPokers == null || selectPokers.Length == 0)
		{
			InfoPop.show("请选中一张牌后再点按钮设置麻将癞子");
			return;
		}
		short xP  = XPokerUtils.makeXPoker(selectPokers[0], ignoreTypes);
		short[] targets = XPokerUtils.getXPokers(pokers, xP, -1);
		pokerList.setSelectedPokers(targets);
		majiangSorter.setXPoker(new short[] {xP});
	}
}
