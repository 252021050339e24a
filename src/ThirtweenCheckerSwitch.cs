/*
 * Registers this component with GameDataCenter.gameSetting for setting ids 2 and 3, applies both
 * once at Start, and re-applies the matching one whenever that id is changed, added or removed.
 * When setting 2 reads 1, a filtered JiangXi checker is installed as
 * ThirtweenPokerTypeCheckerFJ.instance. When setting 3 reads 1, a power-based sorter is installed
 * as ThirtweenSorter.instance. Both registrations are removed in OnDestroy.
 */
using UnityEngine;
using com.priravo.utils;
using com.priravo.game.poker.thirtween.core;
using com.priravo.game.poker.core;
using com.priravo.game.poker.majiang;
using com.priravo.game.poker.thirtween.fujian1.core;

public class ThirtweenCheckerSwitch : MonoBehaviour, IDataCenterCallBack
{
    private void Start()
    {
        GameDataCenter.gameSetting.addCallBack(2, this);
        GameDataCenter.gameSetting.addCallBack(3, this);
        updateChecker();
        updateSorter();
    }
    private void OnDestroy()
    {
        GameDataCenter.gameSetting.removeCallBack(2, this);
        GameDataCenter.gameSetting.removeCallBack(3, this);
    }
    
    public void onDataChange(int id)
    {
        if(id == 2)
        {
            updateChecker();
        }
        else if(id == 3)
        {
            updateSorter();
        }
    }
    public void onDataRemove(int id)
    {
        if(id == 2)
        {
            updateChecker();
        }
        else if(id == 3)
        {
            updateSorter();
        }
    }
    public void onDataAdd(int id)
    {
        if(id == 2)
        {
            updateChecker();
        }
        else if(id == 3)
        {
            updateSorter();
        }
    }
    
    private void updateChecker()
    {
        int check = GameDataCenter.gameSetting.getData(2);
        // Any other value leaves the previously installed checker in place, so changing the
        // setting away from 1 does not restore an earlier checker; the sorter below behaves the
        // same way.
        if(check == 1)
        {
            ThirtweenPokerTypeCheckerFJ.instance = new MJFilterChecker(new ThirtweenPokerTypeCheckerJiangXi(), new int[]{2, 4, 8, 16, 2048, 64, 128, 32, 512, 514, 516, 4096, 8192, 16384, 32768, 32770, 32772});
        }
    }
    
    private void updateSorter()
    {
        int check = GameDataCenter.gameSetting.getData(3);
        if(check == 1)
        {
          ThirtweenSorter.instance = new ThirtweenSorterByPower(2, true);
        }
    }
}
