/*
 * Drives a Unity test scene for zipai tiles. makePoker builds a pool into pokers and pokerList,
 * and fapai or makeRandPoker deal a hand out of it into myPokersList. Each test sorts the hand, or
 * its selection, with zipaiSorter and passes it to a checker. Single results go to
 * pokerShowTypeList; multiple results go through showMulPokerTypes into both type lists and one
 * flattened tile view. A pokerList selection also serves as the base tile for the chi and wei
 * tests.
 */
using UnityEngine;
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;
using com.priravo.game.poker.ui;
using com.priravo.game.poker.zipai;

public class TestPHZ : MonoBehaviour
{
	[SerializeField]
	private SelectAblePokerList pokerList;
	[SerializeField]
	private SelectAblePokerList myPokersList;
	[SerializeField]
	private PokerList selectPokerList;
	[SerializeField]
	private PokerList pokerShowTypeList;
	[SerializeField]
	private PokerList vMajiangList;
	[SerializeField]
	private PokerList topMajiangList;

	[SerializeField]
	private PokerTypeList pokerTypeList;
	[SerializeField]
	private PokerTypeList pokerTypeList2;
	[SerializeField]
	private UIChiBiSelector chiBiSelector;

	private short[] pokers;
	private short[] sortedPokers;
	private bool selectPokerChanged;

	/// <summary>
	/// Shared by every sort and check in this class, so a wildcard installed by the setters below
	/// changes all later results here.
	/// </summary>
	private ZipaiSort zipaiSorter = ZipaiSort.ZipaiSorter;

	void Start()
	{
		GLog.testMode = true;
		pokerList.onSelectionChange += selectPokersChange;
	}

	void OnDestroy()
	{
		pokerList.onSelectionChange -= selectPokersChange;
	}

	/// <summary>
	/// Besides selectPokerList, the selection is mirrored into vMajiangList and topMajiangList, so
	/// all three views show it.
	/// </summary>
	private void selectPokersChange(short[] pokers)
	{
		selectPokerList.setPokers(pokers);
		selectPokerChanged = true;

		vMajiangList.setPokers(pokers);
		topMajiangList.setPokers(pokers);
	}

	private void setPokers(short[] pArr)
	{
		pokers = pArr;
		sortedPokers = new short[pokers.Length];
		System.Array.ConstrainedCopy(pokers, 0, sortedPokers, 0, pokers.Length);
		Poker.sort(sortedPokers, PokerSort.instance);
		pokerList.setPokers(pokers);
	}

	/// <summary>
	/// Skips the call when myPokersList is unassigned; the dealt tiles are still removed from the
	/// pool by the callers.
	/// </summary>
	private void setMyPokers(short[] pArr)
	{
		if (myPokersList != null)
		{
			myPokersList.setPokers(pArr);
		}
	}

	public void makePoker()
	{
		pokers = Zipai.makeZipai(4, 0, 0);
		setPokers(pokers);
	}

	public void shuffle()
	{
		Poker.shuffle(pokers);
		setPokers(pokers);
	}

	/// <summary>
	/// A pokerList selection becomes the hand and is subtracted from the pool with getSubPokers;
	/// with no selection, the first num tiles are dealt instead. An empty but non-null selection
	/// still takes the first branch.
	/// </summary>
	public void fapai(int num)
	{
		short[] myPokers = pokerList.getSelectionPokers();
		if (myPokers != null)
		{
			setMyPokers(myPokers);
			setPokers(PokerUtils.getSubPokers(pokers, myPokers));
		}
		else
		{
			makeRandPoker(num);
		}
	}

	/// <summary>
	/// Takes pokers[0] to pokers[num - 1] as the hand; for num 3 that is the first three tiles.
	/// setPokers then receives what getSubPokers leaves of the pool. num must not exceed
	/// pokers.Length.
	/// </summary>
	public void makeRandPoker(int num)
	{
		short[] arr = new short[num];
		while (num > 0)
		{
			num--;
			arr[num] = pokers[num];
		}
		setMyPokers(arr);
		setPokers(PokerUtils.getSubPokers(pokers, arr));
	}

	public void cancelSelect()
	{
		pokerList.setSelectedPokers(null);
	}

	/// <summary>
	/// Input comes from the dealt hand in myPokersList: its selection, or a copy of all its tiles
	/// when nothing is selected; null only when the hand has no tiles.
	/// </summary>
	private short[] checkGetSelectPokers()
	{
		short[] selectPokers = myPokersList.getSelectionPokers();
		if (selectPokers == null || selectPokers.Length == 0)
		{
			short[] _pokers = myPokersList.getPokers();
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
		Poker.sort(selectPokers, zipaiSorter);
		PokerType[] pTypes = com.priravo.game.poker.thirtween.core.ThirtweenPokerTypeChecker.instance.check(selectPokers, zipaiSorter);
		if (pTypes != null)
		{
			InfoPop.show("共找出[" + pTypes.Length + "]种牌型");
			
			// As in the other checks, types are ordered in POKER_TYPE mode and the last one is
			// picked.
			System.Array.Sort<PokerType>(pTypes, new PokerTypeSort(zipaiSorter, PokerTypeSort.POKER_TYPE));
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
		Poker.sort(selectPokers, zipaiSorter);
		// The sorted array replaces the hand shown in myPokersList.
		myPokersList.setPokers(selectPokers);
	}

	public void testChiBi()
	{
		short[] selectPokers = checkGetSelectPokers();
		if (selectPokers == null)
			return;
		short[] baseSelectPokers = pokerList.getSelectionPokers();
		// A null base selection or one of two or more tiles returns silently, while an empty
		// selection passes this check.
		if (baseSelectPokers == null || baseSelectPokers.Length > 1)
			return;
		chiBiSelector.setPokers(selectPokers, baseSelectPokers, zipaiSorter);
	}

	public void testWei()
	{
		short[] selectPokers = checkGetSelectPokers();
		if (selectPokers == null)
			return;
		short[] baseSelectPokers = pokerList.getSelectionPokers();
		if (baseSelectPokers == null || baseSelectPokers.Length > 1)
			return;
		IPokerTypeChecker checker = ZipaiTypeChecker.instance.getChecker(32);
		// Adds the base tile to the hand and sorts the merged array, so the search for type-32
		// matches containing the base tile runs on one ordered set.
		short[] pokers = PokerUtils.mergePokers(selectPokers, baseSelectPokers);
		Poker.sort(pokers, zipaiSorter);
		PokerType[] pTypes = MajiangCheckerUtils.getAllContainerPokerTypes(checker, pokers, zipaiSorter, baseSelectPokers);
		showMulPokerTypes(pTypes);
	}

	public void testZipaiHu()
	{
		short[] selectPokers = checkGetSelectPokers();
		if (selectPokers == null)
			return;
		Poker.sort(selectPokers, zipaiSorter);
		// A hu result can consist of several types, so they are shown through showMulPokerTypes
		// rather than as one type.
		PokerType[] pTypes = ZipaiTypeChecker.instance.checkGetHuPokerTypes(selectPokers, zipaiSorter);
		if (pTypes == null)
		{
			InfoPop.show("未找到字牌胡牌型");
			return;
		}
		showMulPokerTypes(pTypes);
	}

	public void testPokerType(int type)
	{
		short[] selectPokers = checkGetSelectPokers();
		if (selectPokers == null)
			return;
		Poker.sort(selectPokers, zipaiSorter);
		PokerType pType = ZipaiTypeChecker.instance.checkGetByPokerType(selectPokers, zipaiSorter, type, 0);
		if (pType == null)
		{
			InfoPop.show("未找到牌型");
			return;
		}
		pokerShowTypeList.setPokers(pType.pokers);
	}

	public void testPokerTypeAllMul(int type)
	{
		short[] selectPokers = checkGetSelectPokers();
		if (selectPokers == null)
			return;
		Poker.sort(selectPokers, zipaiSorter);
		IPokerTypeChecker checker = ZipaiTypeChecker.instance.getChecker(type);
		PokerType[] pTypes = PokerCheckerUtils.getAllTypeIntersection(checker, selectPokers, zipaiSorter);
		if (pTypes == null)
		{
			InfoPop.show("未找到牌型");
			return;
		}
		showMulPokerTypes(pTypes);
	}

	/// <summary>
	/// Both type lists are written unconditionally, then the types are flattened. The first loop
	/// totals their lengths, and the second copies each type at the running offset. Two types of 3
	/// tiles give 6 tiles, with the second starting at index 3. Null clears the display.
	/// </summary>
	private void showMulPokerTypes(PokerType[] pTypes)
	{
		pokerTypeList.setPokerTypes(pTypes);
		pokerTypeList2.setPokerTypes(pTypes);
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
		Poker.sort(selectPokers, zipaiSorter);
		CheckerPokerSpecified checker = new CheckerPokerSpecified(0, 1, 0xd, new short[] { Poker.getPokerCode(1, 0), Poker.getPokerCode(9, 0) }, true, false);
		PokerType pType = checker.check(selectPokers, zipaiSorter);
		if (pType != null)
		{
			pokerShowTypeList.setPokers(pType.pokers);
		}
	}

	//从所有牌当中检查当前牌(默认第一张牌为基础牌)可以组成牌型数目为type最大匹配的牌型
	public void testFindAllContainerChiType(int type)
	{
		// Uses the whole pool in pokerList, sorted before use, with its selection as the base
		// tiles; the pool must hold tiles.
		short[] selectPokers = pokerList.getPokers();
		Poker.sort(selectPokers, zipaiSorter);
		short[] basePokers = pokerList.getSelectionPokers();
		IPokerTypeChecker checker = ZipaiTypeChecker.instance.getChecker(type);
		PokerType[] pTypes = MajiangCheckerUtils.getAllContainerPokerTypes(checker, selectPokers, zipaiSorter, basePokers);
		showMulPokerTypes(pTypes);
	}

	public void testGetAllAvailablePokerTypes()
	{
		short[] selectPokers = checkGetSelectPokers();
		if (selectPokers == null)
			return;
		Poker.sort(selectPokers, zipaiSorter);
		// Shows every type the helper finds in the hand, in the order the helper returns them.
		PokerType[] pTypes = ZipaiCheckerUtils.getSortedAllAvailablePokerTypes(selectPokers, zipaiSorter);
		showMulPokerTypes(pTypes);
	}

	public void testNaiZhi(int type)
	{
		short[] selectPokers = pokerList.getPokers();
		if (selectPokers != null)
		{
			// Builds a wildcard for value 1 from two fixed code arrays and selects the pool tiles
			// it matches for type; zipaiSorter is left unchanged.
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
		// A negative pokerV removes the wildcard from zipaiSorter. Otherwise the pool tiles
		// matching a wildcard built for pokerV are selected and it is installed, unless the pool
		// is null.
		if (pokerV < 0)
		{
			zipaiSorter.setXPoker(null);
			return;
		}
		short[] selectPokers = pokerList.getPokers();
		if (selectPokers != null)
		{
			short xP = XPokerUtils.makeXPoker(pokerV, new short[] {0, 2, 3}, new short[]{1});
			short[] targets = XPokerUtils.getXPokers(selectPokers, xP, -1);
			pokerList.setSelectedPokers(targets);
			zipaiSorter.setXPoker(new short[] { xP });
		}
	}

	public void setCurrentSelectMajiangNaiZhi()
	{
		short[] selectPokers = pokerList.getSelectionPokers();
		if (selectPokers == null || selectPokers.Length == 0)
		{
			InfoPop.show("请选中一张牌后再点按钮设置麻将癞子");
			return;
		}
		// Only the first selected tile becomes the wildcard, in makeXPoker's one-argument form.
		// Its matches are searched in pokers, the last pool given to setPokers.
		short xPoker = XPokerUtils.makeXPoker(selectPokers[0]);
		short[] targets = XPokerUtils.getXPokers(pokers, xPoker, -1);
		pokerList.setSelectedPokers(targets);
		zipaiSorter.setXPoker(new short[] { xPoker });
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

	private void setCurrentSelectMajiangNaiZhiIgnoreType(short[] ignoreTypes)
	{
		short[] selectPokers = pokerList.getSelectionPokers();
		if (selectPokers == null || selectPokers.Length == 0)
		{
			InfoPop.show("请选中一张牌后再点按钮设置麻将癞子");
			return;
		}
		// The first selected tile and the ignore types make one wildcard, which replaces any
		// wildcard on zipaiSorter.
		short xP  = XPokerUtils.makeXPoker(selectPokers[0], ignoreTypes);
		short[] targets = XPokerUtils.getXPokers(pokers, xP, -1);
		pokerList.setSelectedPokers(targets);
		zipaiSorter.setXPoker(new short[] { xP });
	}
}
