/*
 * Maps mall goods IDs to prices, display names and money-unit conversions. MONEY is 0 and the two
 * goods use negative IDs. Any other ID falls through to a default price of 1 and the generic goods
 * name. The amount helpers convert only MONEY amounts through GameUnitConversion and pass other
 * goods types through unchanged.
 */
using com.priravo.gate.message;
using com.priravo.utils;

namespace com.priravo.game.mall
{
    public class GameMall
    {
        //钱
        public const int MONEY = 0;

        //道具1
        public const int GOODS1 = -1;

        //道具2
        public const int GOODS2 = -2;


        public static GameMall Instance = new GameMall();

        public int getGoodsPrice(int goodsID)
        {
            if (goodsID == GOODS1)
            {
                //钻石
                return 600;
            }

            if (goodsID == GOODS2)
            {
                //钻石
                return 600;
            }
            // Every ID other than the two goods, MONEY included, gets this default price.
            return 1;
        }

        public string getGoodsName (int goodsID)
        {
            if (goodsID == GOODS1)
            {
                return GlobalLgConfig.P_ROOM_CARD;
            }
            else if (goodsID == MONEY)
            {
                return GlobalLgConfig.P_MONEY;
            }
            else
            {
                // GOODS2 also ends up here, so it shows the generic goods name, not the room-card
                // name.
                return GlobalLgConfig.P_GOODS;
            }
        }

        /// <summary>
        /// Same name as the int overload, but this one returns display text: money goes through
        /// GameUnitConversion.getMoneyString, and other types become the plain number as a string.
        /// </summary>
        public string getGoodsPrice(int goodsType, int num)
        {
            //如果是金钱，把萬变成1
            return goodsType == MONEY ? GameUnitConversion.getMoneyString(num) : num + string.Empty;
        }


        public int getGoodsNum(int goodsType, int showNum)
        {
            // Only MONEY amounts are converted through GameUnitConversion.getMoneyNum; for other
            // types showNum is returned as it is.
            return goodsType == MONEY ? GameUnitConversion.getMoneyNum(showNum) : showNum;
        }
    }
}
