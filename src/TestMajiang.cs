/*
 * Drives manual checks of mahjong tile logic from UI buttons: the make methods build a tile set
 * and push it into pokerList, the user selects tiles, and each test takes the selection, or every
 * tile when none is selected, sorts it with majiangSorter and hands it to one checker. Results
 * appear as tiles in pokerShowTypeList or as an InfoPop message. The NaiZhi setters register X
 * pokers on majiangSorter, which changes how later sorts and checks on that same sorter behave.
 * The pokers field holds the last array passed to setPokers and is what shuffle, makeRandPoker and
 * the selection-based setters read.
 */
using System;
using com.priravo.game.poker.core;
using com.priravo.game.poker;
using UnityEngine;
using com.priravo.game.poker.thirtween.core;
using com.priravo.game.poker.ui;
using com.priravo.game.poker.majiang;
using com.priravo.game.poker.core.checks;

public class TestMajiang : MonoBehaviour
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
    short[] pokers;
    short[] sortedPokers;
    private bool selectPokerChanged;
    /// <summary>
    /// Every test sorts with this sorter and passes it on, so the setXPoker calls further down
    /// affect all later sorts and checks.
    /// </summary>
    MajiangSort majiangSorter = MajiangSort.majiangSorter;
    void Start()
    {
        // Paired with the removal in OnDestroy, so pokerList stops calling into this component
        // once it is destroyed.
        pokerList.onSelectionChange += selectPokersChange;

        int n = (int)0x20000900;
        int i = 0;
        int mx = 32;
        while (i < mx )
        {
            // i is incremented before the shift, so bits 1 to 32 are tested and bit 0 is not; a C#
            // int shift uses only the low five bits of its count, so at i = 32 the mask is 1 << 0
            // = 1.
            i++;
            int v = 1<<i;
            GLog.log(i+" check:"+v);
            // Holds when bit i of n is set; each outcome is only logged.
            if ((n & v) == v )
            {
                GLog.log("i:" + i+" vv has v" + v);
            }
        }
    }

    void OnDestroy()
    {
        pokerList.onSelectionChange -= selectPokersChange;

    }

    /// <summary>
    /// Mirrors every selection change into selectPokerList and raises selectPokerChanged.
    /// </summary>
    void selectPokersChange(short[] pokers)
    {
        selectPokerList.setPokers(pokers);
        selectPokerChanged = true;
    }

    private void setPokers(short[] pArr)
    {
        pokers = pArr;
        // The copy is sorted with PokerSort.instance, not majiangSorter, and pokerList receives
        // the unsorted array, so the list shows tiles in the order of pArr.
        sortedPokers = new short[pokers.Length];
        Array.ConstrainedCopy(pokers, 0, sortedPokers, 0, pokers.Length);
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
        pokers = Majiang.makeMajiangPokers(1, 7, Poker.getFilters(new short[] { 1, 2, 3, 4, 6, 7 }));
        setPokers(pokers);
    }
    

    public void shuffle()
    {
        // Re-pushes pokers after shuffling so the list and sortedPokers follow the new order;
        // pokers is null until a make method has run.
        Poker.shuffle(pokers);
        setPokers(pokers);
    }

    public void makeRandPoker(int num)
    {
        // Copies the first num tiles, filling from index num - 1 down to 0: num = 3 copies indices
        // 2, 1, 0. num above pokers.Length throws IndexOutOfRangeException and num = 0 gives an
        // empty hand. setPokers then stores pks as pokers, so a later call can take at most this
        // many tiles.
        short[] pks = new short[num];
        while (num > 0)
        {
            num--;
            pks[num] = pokers[num];
        }
        setPokers(pks);
    }

    public void cancelSelect()
    {
        pokerList.setSelectedPokers(null);
    }

    /// <summary>
    /// Returns the selection, or a copy of every tile when nothing is selected, or null when the
    /// list has no tiles. Callers sort the result in place; the copy keeps that sort off the array
    /// getPokers returned, while a non-empty selection array comes back as is.
    /// </summary>
    short[] checkGetSelectPokers()
    {
        short[] selectedPokers = pokerList.getSelectionPokers();
        if (selectedPokers == null || selectedPokers.Length == 0)
        {
            short[] allPokers = pokerList.getPokers();
            if (allPokers == null)
            {
                return null;
            }
            selectedPokers = new short[allPokers.Length];
            Array.ConstrainedCopy(allPokers, 0, selectedPokers, 0, allPokers.Length);
        }
        return selectedPokers;
    }


    public void checkPokerTypes()
    {
        short[] selectedPokers = checkGetSelectPokers();
        if (selectedPokers == null)
        {
            return;
        }
        // Sorted with majiangSorter, the same sorter handed to the checker.
        Poker.sort(selectedPokers, majiangSorter);

        PokerType[] types = ThirtweenPokerTypeChecker.instance.check(selectedPokers, majiangSorter);
        if (types != null)
        {
            InfoPop.show("共找出[" + types.Length + "]种牌型");
            // Orders the found types by PokerTypeSort.POKER_TYPE, comparing tiles with
            // majiangSorter.
            Array.Sort(types,new PokerTypeSort(majiangSorter,PokerTypeSort.POKER_TYPE));
            PokerType p = types[types.Length - 1];
        }
        else
        {
            InfoPop.show("未找到任何牌型");
        }
    }

    public void sort()
    {
        short[] pks = checkGetSelectPokers();
        if (pks == null)
        {
            return;
        }
        Poker.sort(pks, majiangSorter);
        // The sorted array goes back into pokerList, but the pokers field keeps its old order, so
        // setCurrentSelectMajiangNaiZhi still matches against that unsorted array.
        pokerList.setPokers(pks);
    }

    #region 打听

    public void testDaTing()
    {
        short[] selPokers = checkGetSelectPokers();
        if (selPokers == null)
        {
            return;
        }
        Poker.sort(selPokers, majiangSorter);
        PokerType[] types = MajiangKDDDaTingChecker.instance.check(selPokers, majiangSorter, 0);
        if (types == null)
        {
            InfoPop.show("未找到牌型");
            return;
        }
        // Only the first type returned is shown; any others are dropped.
        pokerShowTypeList.setPokers(types[0].pokers);
    }

    #endregion


    #region 听

    public void testTing()
    {

        short[] selPokers = checkGetSelectPokers();
        if (selPokers == null)
        {
            return;
        }
        Poker.sort(selPokers, majiangSorter);
        PokerType[] types = MajiangKDDTingChecker.instance.check(selPokers, majiangSorter, 0);
        if (types == null)
        {
            InfoPop.show("未找到牌型");
            return;
        }
        // As in testDaTing, only types[0] is displayed.
        pokerShowTypeList.setPokers(types[0].pokers);
    }

    #endregion


    #region 牌型

    /// <summary>
    /// 测试牌型 长沙
    /// </summary>
    public void testPokerTypeCS(int type)
    {

        short[] selPokers = checkGetSelectPokers();
        if (selPokers == null)
        {
            return;
        }
        Poker.sort(selPokers, majiangSorter);
        // Looks up the one type code given by the button argument and returns null when the
        // selected tiles do not form it.
        PokerType pokerType = MajiangChangShaChecker.instance.checkGetByPokerType(selPokers, majiangSorter, type, 0);
        if (pokerType == null)
        {
            InfoPop.show("未找到牌型");
            return;
        }
        pokerShowTypeList.setPokers(pokerType.pokers);
    }
    /// <summary>
    /// 测试牌型 KDD
    /// </summary>
    public void testPokerType(int type)
    {

        short[] selPokers = checkGetSelectPokers();
        if (selPokers == null)
        {
            return;
        }
        Poker.sort(selPokers, majiangSorter);
        PokerType pokerType = MajiangTypeChecker.instance.checkGetByPokerType(selPokers, majiangSorter, type, 0);
        if (pokerType == null)
        {
            InfoPop.show("未找到牌型");
            return;
        }
        pokerShowTypeList.setPokers(pokerType.pokers);
    }

    /// <summary>
    /// 测试牌型 GS
    /// </summary>
    public void testPokerTypeGS(int type)
    {

        short[] selPokers = checkGetSelectPokers();
        if (selPokers == null)
        {
            return;
        }
        Poker.sort(selPokers, majiangSorter);
        PokerType pokerType = GSMajiangTypeChecker.instance.checkGetByPokerType(selPokers, majiangSorter, type, 0);
        if (pokerType == null)
        {
            InfoPop.show("未找到牌型");
            return;
        }
        pokerShowTypeList.setPokers(pokerType.pokers);
    }
    #endregion

    #region 胡

    public void testGSMJHu(bool checkJiang)
    {

        short[] selPokers = checkGetSelectPokers();
        if (selPokers == null)
        {
            return;
        }
        Poker.sort(selPokers, majiangSorter);
        // Builds a fresh GSMajiangTypeChecker(1) per call instead of using
        // GSMajiangTypeChecker.instance as the other GS tests do.
        GSMajiangTypeChecker checker = new GSMajiangTypeChecker(1);
        PokerType[] pokerTypes = checker.checkGetHuPokerTypes(selPokers, majiangSorter, checkJiang);
        if (pokerTypes == null)
        {
            InfoPop.show("未找到牌型");
            return;
        }
        // mergePokers joins the tiles of every returned type into one array for display.
        pokerShowTypeList.setPokers(PokerTypeUtils.mergePokers(pokerTypes));
    }

    public void testAllHuPai()
    {
        short[] selPokers = checkGetSelectPokers();
        if (selPokers == null)
        {
            return;
        }
        Poker.sort(selPokers, majiangSorter);
        short[] pks = MajiangHuPaiCheckerUtils.getMajiangHuPaiPokers(selPokers, MajiangPinHu258Checker.instance, majiangSorter);
        // The result goes to selectPokerList, not pokerShowTypeList, and stays there until the
        // selection next changes.
        selectPokerList.setPokers(pks);
    }
    public void testHuHongZhong4()
    {

        short[] selPokers = checkGetSelectPokers();
        if (selPokers == null)
        {
            return;
        }
        Poker.sort(selPokers, majiangSorter);
        // Uses the hongzhongHuChecker instance with the fixed type code 1025 instead of a button
        // argument.
        PokerType pokerType = MajiangHongZhongChecker.hongzhongHuChecker.checkGetByPokerType(selPokers, majiangSorter, 1025, 0);
        if (pokerType == null)
        {
            InfoPop.show("未找到牌型");
            return;
        }
        pokerShowTypeList.setPokers(pokerType.pokers);
    }
    #endregion

    private AbstractPokerTypeChecker getMainChecker()
    {
        return GSMajiangTypeChecker.instance;
    }

    public void testPokerTypeAllMul(int type)
    {
        short[] selPokers = checkGetSelectPokers();
        if (selPokers == null)
        {
            return;
        }
        Poker.sort(selPokers, majiangSorter);
        // getChecker picks the GS sub-checker for one type, and getAllTypeIntersection2 gathers
        // its matches in the tiles so they can be shown together.
        IPokerTypeChecker tc = GSMajiangTypeChecker.instance.getChecker(type);
        PokerType[] pTypes = PokerCheckerUtils.getAllTypeIntersection2(tc, selPokers, majiangSorter);
        if (pTypes == null)
        {
            InfoPop.show("未找到牌型");
            return;
        }
        showMulPokerTypes(pTypes);
    }

    void showMulPokerTypes(PokerType[] pTypes)
    {
        // Both type lists are optional serialized fields and are updated only when assigned in the
        // inspector.
        if (pokerTypeList != null)
        {
            pokerTypeList.setPokerTypes(pTypes);
        }
        if (aPokerTypeList != null)
        {
            aPokerTypeList.setPokerTypes(pTypes);
        }
        // A null array still reaches both type lists above before the tile display is cleared
        // here.
        if (pTypes == null)
        {
            pokerShowTypeList.setPokers(null);
            return;
        }
        int i = 0;
        int mx = pTypes.Length;
        int n = 0;
        // First pass sums the tile counts; the second copies each type's tiles at a running
        // offset. Types of 3 and 2 tiles give a 5-tile array, with the second type copied at index
        // 3.
        for (; i < mx; i++)
        {
            n += pTypes[i].pokers.Length;
        }
        i = 0;
        short[] pks = new short[n];
        n = 0;
        for (; i < mx; i++)
        {
            Array.ConstrainedCopy(pTypes[i].pokers, 0, pks, n, pTypes[i].pokers.Length);
            n += pTypes[i].pokers.Length;
        }
        pokerShowTypeList.setPokers(pks);
    }
    public void testSpeciledPokers()
    {
        short[] selPokers = checkGetSelectPokers();
        if (selPokers == null)
        {
            return;
        }
        Poker.sort(selPokers, majiangSorter);
        // When the checker returns null nothing is displayed and no message appears.
        CheckerPokerSpecified checker = new CheckerPokerSpecified(0, 1, 13, new short[] { Poker.getPokerCode(1,0),Poker.getPokerCode(9,0) }, true, false);
        PokerType pt = checker.check(selPokers, majiangSorter);
        if ((pt) != null)
        {
            pokerShowTypeList.setPokers(pt.pokers);
        }
    }

    public void testFindAllContainerChiType(int type)
    {
        // Unlike the other tests this sorts pokerList's own array in place, with no null check and
        // no copy, and passes the raw selection, which may be null or empty.
        short[] allPokers = pokerList.getPokers();
        Poker.sort(allPokers, majiangSorter);
        short[] selPokers = pokerList.getSelectionPokers();
        IPokerTypeChecker tc = MajiangTypeChecker.instance.getChecker(type);
        PokerType[] pTypes = MajiangCheckerUtils.getAllContainerPokerTypes(tc, allPokers, majiangSorter, selPokers);
        showMulPokerTypes(pTypes);
    }

    public void testNaiZhi(int type)
    {
        short[] pks = pokerList.getPokers();
        if (pks != null)
        {
            // Selects in pokerList every tile getXPokers matches for this code and the type cast
            // to short; nothing is registered on majiangSorter, so sorts and checks are
            // unaffected.
            short xpX = (short)XPokerUtils.makeXPoker(1, new short[]{ 1, 2, 3 }, new short[]{ 0,3,4,5 });
            short[] ps = XPokerUtils.getXPokers(pks, xpX, (short)type);
            pokerList.setSelectedPokers(ps);
        }
    }

    public void testNaiZhiPoker(int type)
    {
        short[] pks = pokerList.getPokers();
        if (pks != null)
        {
            // Same as testNaiZhi but built with the one-argument makeXPoker overload.
            short xpX = (short)XPokerUtils.makeXPoker(1);
            short[] ps = XPokerUtils.getXPokers(pks, xpX, (short)type);
            pokerList.setSelectedPokers(ps);
        }
    }

    public void setMajiangNaiZhi(int pokerV)
    {
        // A negative value clears the X poker from majiangSorter and returns before the selection
        // changes.
        if (pokerV < 0)
        {
            majiangSorter.setXPoker(null);
            return;
        }
        short[] pks = pokerList.getPokers();
        if (pks != null)
        {
            short xpX = XPokerUtils.makeXPoker(pokerV, new short[] { 0, 2, 3 }, new short[] { 1 });
            // Selects the matching tiles with -1 as the type, then registers the same code on
            // majiangSorter as a one-element array.
            short[] ps = XPokerUtils.getXPokers(pks, xpX, -1);
            pokerList.setSelectedPokers(ps);
            majiangSorter.setXPoker(new short[]{ (short)xpX});
        }
    }

    public void setCurrentSelectMajiangNaiZhi()
    {
        short[] sel = pokerList.getSelectionPokers();
        if (sel==null || sel.Length == 0)
        {
            InfoPop.show("请选中一张牌后再点按钮设置麻将癞子");
            return;
        }
        // Every selected tile becomes an X poker, not only the first; matches are then looked up
        // in the pokers field, the last array given to setPokers, and selected in the list.
        majiangSorter.setXPoker(XPokerUtils.makeXPokers(sel));
        short[] ps = XPokerUtils.getXPokers(pokers, majiangSorter.getPokerX(), -1);
        pokerList.setSelectedPokers(ps);
    }

    public void setCurrentSelectMajiangNaiZhiIgnoreM3()
    {
        setCurrentSelectMajiangNaiZhiIgnoreType(new short[] { 1 });
    }

    public void setCurrentSelectMajiangNaiZhiIgnoreShun()
    {
        // new short[1] holds a single 0, where the M3 variant passes 1.
        setCurrentSelectMajiangNaiZhiIgnoreType(new short[1]);
    }

    /// <summary>
    /// 设置当前选中为癞子，忽略指定类型
    /// </summary>
    void setCurrentSelectMajiangNaiZhiIgnoreType(short[] ignoreTypes)
    {
        short[] sel = pokerList.getSelectionPokers();
        if (sel == null || sel.Length == 0)
        {
            InfoPop.show("请选中一张牌后再点按钮设置麻将癞子");
            return;
        }
        // Only the first selected tile is used, with ignoreTypes passed to makeXPoker, unlike
        // setCurrentSelectMajiangNaiZhi, which hands every selected tile to makeXPokers.
        short xpX = XPokerUtils.makeXPoker(sel[0],ignoreTypes);
        short[] ps = XPokerUtils.getXPokers(pokers, xpX, -1);
        pokerList.setSelectedPokers(ps);
        majiangSorter.setXPoker(new short[] { (short)xpX });
    }
}
