/*
 * Per-seat statistics kept as fixed integer tags. getIndexByTag returns the tag unchanged, so each
 * tag constant is also its array slot. One constructor loads a raw int array. The other seeds the
 * room, seat and user tags. add reads a tag and writes back the sum, so WIN_NUM at 3 after
 * add(WIN_NUM, 2) reads 5.
 */
using com.priravo.pdp;
using com.priravo.utils;
namespace com.priravo.game.stat
{
    public class GameSeatStat : AbstractPDPFixedTagInt
    {
        public const int ROOM_ID = 0;
        public const int SEATINDEX = 1;
        public const int USER_ID = 2;
        public const int WIN_NUM = 3;
        public const int LOSE_NUM = 4;
        public const int WIN_LOSE_CHIPS = 5;
        public const int GAME_ROUND = 6;
        public const int PLAY_ROUND = 7;
        public const int SCORE = 8;
        public const int SCORE1 = 9;
        public const int SCORE2 = 10;


        public GameSeatStat(int[] data)
            : base()
        {
            setData(data);
        }

        public GameSeatStat(int roomID, int seatIndex, int userID)
        {
            this.setTagValue(ROOM_ID, roomID);
            this.setTagValue(SEATINDEX, seatIndex);
            this.setTagValue(USER_ID, userID);
        }

        protected override int getIndexByTag(int tag)
        {
            return tag;
        }

        public void add(int tag, int addValue)
        {
            int oldValue = this.getValueByTag(tag);
            this.setTagValue(tag, oldValue + addValue);
        }
    }
}
