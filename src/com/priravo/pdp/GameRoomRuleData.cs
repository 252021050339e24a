/*
 * Room rule values kept as tag/value pairs, with each tag used directly as its slot index.
 */
using UnityEngine;
using com.priravo.pdp;

namespace com.priravo.pdp
{
/// <summary>
/// 房间规则数据
/// </summary>
public class GameRoomRuleData : AbstractPDPFixedTagInt
{
	public const int MIN_INTO_MONEY = 1;//进入所需最小金额
    public const int ANTES = 2;//底注
    public const int MAX_BETS = 3;//最大倍数

    public const int EXCHANGE_RATE = 1;//兑换比率


    public GameRoomRuleData()
        : base ()
    {
    }

    public GameRoomRuleData(int minMoneInto,int antes)
        : base()
    {
        setTagValue(MIN_INTO_MONEY, minMoneInto);
        setTagValue(ANTES, antes);
    }

    protected override int getIndexByTag(int tag)
    {
        // Example: ANTES (2) lands in slot 2, so the array grows to seven ints.
        return tag;
    }

}
}
