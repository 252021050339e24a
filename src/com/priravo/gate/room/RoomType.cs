/*
 * Room or scene type codes held as shorts, some written in hex. 0x2710 is 10000 and 0x2711 is
 * 10001. 0x1f to 0x27 are 31 to 39, and 0x193 to 0x196 are 403 to 406. 0x2d is 45, 0x46 is 70, and
 * 0x378 is 888. Values run from 1 to 10001, which fits easily in a short.
 */
namespace com.priravo.gate.room
{
    public class RoomType
    {
        public const short ADMIN_FISHER = 0x2710;
        public const short ADMIN_LOGIN = 2;
        public const short ADMIN_MAIN = 1;
        public const short ADMIN_MONITORING = 3;
        public const short ADMIN_ROOM = 7;
        public const short ADMIN_ROULETTE = 0x2711;
        public const short ADMIN_TOP = 8;
        /// <summary>
        /// CREATE_ROOM through CREATE_ROOM9 are consecutive, running from 30 to 39.
        /// </summary>
        public const short CREATE_ROOM = 30;
        public const short CREATE_ROOM1 = 0x1f;
        public const short CREATE_ROOM2 = 0x20;
        public const short CREATE_ROOM3 = 0x21;
        public const short CREATE_ROOM4 = 0x22;
        public const short CREATE_ROOM5 = 0x23;
        public const short CREATE_ROOM6 = 0x24;
        public const short CREATE_ROOM7 = 0x25;
        public const short CREATE_ROOM8 = 0x26;
        public const short CREATE_ROOM9 = 0x27;
        public const short FISHER_GAME = 210;
        public const short FISHER_HALL = 200;
        public const short HALL = 20;
        public const short LOGIN = 10;
        /// <summary>
        /// MAJIANG is 400 and its numbered variants are 403 to 406; 401 and 402 have no name in
        /// this class.
        /// </summary>
        public const short MAJIANG = 400;
        public const short MAJIANG3 = 0x193;
        public const short MAJIANG4 = 0x194;
        public const short MAJIANG5 = 0x195;
        public const short MAJIANG6 = 0x196;
        public const short MATCH = 40;
        public const short MATCH_AD = 0x2d;
        public const short MATCH_ACHIEVEMENT = 0x46;
        public const short MATCH_ENTERED = 60;
        public const short NIU_NIU = 660;
        public const short PAO_DE_KUAI = 600;
        public const short POKER_13SHUI = 150;
        public const short POKER_DDZ_GAME = 120;
        public const short POKER_DDZ_HALL = 100;
        public const short POKER_DDZ_MATCH = 110;
        public const short POKER_ZJH_GAME = 130;
        public const short ROOM_LIST = 50;
        public const short ROULETTE_GAME = 300;
        public const short ROULETTE_HALL = 310;
        public const short TUI_TONG_ZHI = 0x378;
        public const short USER_CENTER = 5;
        public const short ZIPAI = 500;
        public const short ZIPAI_PHZ = 510;
    }
}
