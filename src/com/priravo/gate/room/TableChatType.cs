/*
 * Type codes whose values key TableChat's phrase lists, some written in hex. 0x2710 is 10000,
 * 0x2711 is 10001, and 0x1f to 0x27 are 31 to 39.
 */
namespace com.priravo.gate.room
{
    public class TableChatType
    {
        public const short ADMIN_FISHER = 0x2710;
        public const short ADMIN_LOGIN = 2;
        public const short ADMIN_MAIN = 1;
        public const short ADMIN_MONITORING = 3;
        public const short ADMIN_ROULETTE = 0x2711;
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
        public const short MAJIANG = 400;
        /// <summary>
        /// MAJIANG_1 is 401 and MAJIANG_HNPJ is 410, which match TableChat's hex keys 0x191 and
        /// 0x19a.
        /// </summary>
        public const short MAJIANG_1 = 0x191;
        public const short MAJIANG_HNPJ = 410;
        public const short MATCH = 40;
        public const short POKER_DDZ_GAME = 120;
        public const short POKER_DDZ_HALL = 100;
        public const short POKER_DDZ_MATCH = 110;
        /// <summary>
        /// POKER_NIUNIU_GAME (140) and Tui_tz (700) do not equal RoomType's NIU_NIU (660) and
        /// TUI_TONG_ZHI (888). A RoomType value therefore cannot always be used as a chat key.
        /// </summary>
        public const short POKER_NIUNIU_GAME = 140;
        public const short POKER_PDK_GAME = 600;
        public const short POKER_ZJH_GAME = 130;
        public const short POKER_13SHUI = 150;
        public const short ROOM_LIST = 50;
        public const short ROULETTE_GAME = 300;
        public const short ROULETTE_HALL = 310;
        public const short Tui_tz = 700;
        public const short USER_CENTER = 5;
        public const short ZIPAI = 500;
    }
}
