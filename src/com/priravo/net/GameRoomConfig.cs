using com.priravo.gate.room;

namespace com.priravo.net
{
    /// <summary>
    /// Room types as the server sends them (the values of RoomType), the game types registered
    /// for them, and the admin user types.
    /// </summary>
    public class GameRoomConfig
    {
        /// <summary>
        /// Gives local names to the server's RoomType values. Because each is a const copied from
        /// RoomType, a change in RoomType changes these names' values with it.
        /// </summary>
        public const short ROOM_TYPE_LOGIN = RoomType.LOGIN;
        public const short ROOM_TYPE_HALL = RoomType.HALL;
        public const short ROOM_TYPE_MATCH = RoomType.MATCH;
        /// <summary>
        /// Holds RoomType.ROOM_LIST's value, so comparing a room's type against it matches
        /// room-list rooms.
        /// </summary>
        public const short ROOM_TYPE_MATCH_BLACK = RoomType.ROOM_LIST;
        public const short ROOM_TYPE_MATCH_ENTER = RoomType.MATCH_ENTERED;
        public const short ROOM_TYPE_MATCH_ACHIEVEMENT = RoomType.MATCH_ACHIEVEMENT;
        public const short ROOM_TYPE_MATCH_AD = RoomType.MATCH_AD;
        /// <summary>
        /// The APPLET_NEW names take CREATE_ROOM, then CREATE_ROOM1 through CREATE_ROOM9 in order,
        /// so there are ten created-room kinds.
        /// </summary>
        public const short ROOM_TYPE_APPLET_NEW_TEST = RoomType.CREATE_ROOM;
        public const short ROOM_TYPE_APPLET_NEW_DOUDIZHU = RoomType.CREATE_ROOM1;
        public const short ROOM_TYPE_APPLET_NEW_ZHAJINHUA = RoomType.CREATE_ROOM2;
        public const short ROOM_TYPE_APPLET_NEW_BAIJIALE = RoomType.CREATE_ROOM3;
        public const short ROOM_TYPE_APPLET_NEW_MAJIANG = RoomType.CREATE_ROOM4;
        public const short ROOM_TYPE_APPLET_NEW_ZIPAI = RoomType.CREATE_ROOM5;
        public const short ROOM_TYPE_APPLET_NEW_QIANGDIZHU = RoomType.CREATE_ROOM6;
        public const short ROOM_TYPE_APPLET_NEW_PAODEKUAI = RoomType.CREATE_ROOM7;
        public const short ROOM_TYPE_APPLET_NEW_13SHUI = RoomType.CREATE_ROOM8;
        public const short ROOM_TYPE_APPLET_NEW_SNG = RoomType.CREATE_ROOM9;
        /// <summary>
        /// The LEIDOUZHU names carry RoomType's POKER_DDZ hall and game values, and WDMATCH the
        /// POKER_DDZ match value.
        /// </summary>
        public const short ROOM_TYPE_LEIDOUZHU = RoomType.POKER_DDZ_HALL;
        public const short ROOM_TYPE_LEIDOUZHU_GAME = RoomType.POKER_DDZ_GAME;
        public const short ROOM_TYPE_WDMATCH = RoomType.POKER_DDZ_MATCH;
        /// <summary>
        /// The CAIJIN names take RoomType's fisher game and hall values, and the LUCK names its
        /// roulette game and hall values.
        /// </summary>
        public const short ROOM_TYPE_CAIJIN = RoomType.FISHER_GAME;
        public const short ROOM_TYPE_CAIJIN_HALL = RoomType.FISHER_HALL;
        public const short ROOM_TYPE_LUCK = RoomType.ROULETTE_GAME;
        public const short ROOM_TYPE_LUCK_HALL = RoomType.ROULETTE_HALL;
        public const short ROOM_TYPE_BETPOKER = RoomType.POKER_ZJH_GAME;
        public const short ROOM_TYPE_POKER13SHUI = RoomType.POKER_13SHUI;
        /// <summary>
        /// Five majiang room types plus two zipai variants. Only ROOM_TYPE_MAJIANG and
        /// ROOM_TYPE_ZIPAI are reused below as game types.
        /// </summary>
        public const short ROOM_TYPE_MAJIANG = RoomType.MAJIANG;
        public const short ROOM_TYPE_MAJIANG3 = RoomType.MAJIANG3;
        public const short ROOM_TYPE_MAJIANG4 = RoomType.MAJIANG4;
        public const short ROOM_TYPE_MAJIANG5 = RoomType.MAJIANG5;
        public const short ROOM_TYPE_MAJIANG6 = RoomType.MAJIANG6;
        public const short ROOM_TYPE_ZIPAI = RoomType.ZIPAI;
        public const short ROOM_TYPE_PHZ = RoomType.ZIPAI_PHZ;
        public const short ROOM_TYPE_PAODEKUAI = RoomType.PAO_DE_KUAI;
        public const short ROOM_TYPE_NIUNIU = RoomType.NIU_NIU;
        /// <summary>
        /// The admin and user-center rooms also come from RoomType, as separate values from the
        /// player rooms above.
        /// </summary>
        public const short ROOM_TYPE_ADMIN = RoomType.ADMIN_MAIN;
        public const short ROOM_TYPE_ADMIN_MONITORING = RoomType.ADMIN_MONITORING;
        public const short ROOM_TYPE_ADMIN_FISHER_TEST = RoomType.ADMIN_FISHER;
        public const short ROOM_TYPE_ADMIN_ROULETTE = RoomType.ADMIN_ROULETTE;
        public const short ROOM_TYPE_USER_CENTER = RoomType.USER_CENTER;
        public const short ROOM_TYPE_ADMIN_ROOM = RoomType.ADMIN_ROOM;
        public const short ROOM_TYPE_TOP_ADMIN_ROOM = RoomType.ADMIN_TOP;

        // A game registers under the type of the rooms it is played in.
        public const short DDZ_JD_GAME_TYPE = ROOM_TYPE_LEIDOUZHU_GAME;
        /// <summary>
        /// Each game type equals its room's type, so a room's type directly selects the game
        /// registered for it.
        /// </summary>
        public const short BETPOKER_GAME_TYPE = ROOM_TYPE_BETPOKER;
        public const short MAJIANG_GAME_TYPE = ROOM_TYPE_MAJIANG;
        public const short ZIPAI_GAME_TYPE = ROOM_TYPE_ZIPAI;
        public const short POKER13SHUI_GAME_TYPE = ROOM_TYPE_POKER13SHUI;

        // Admin user types (MsgUserInfo.userType).
        public const int ADMIN_USER = 10;
        /// <summary>
        /// ADMIN_BOSS and ADMIN_USER_BOSS are 11 and 12, next in line after ADMIN_USER at 10.
        /// </summary>
        public const int ADMIN_BOSS = 11;
        public const int ADMIN_USER_BOSS = 12;

        /// <summary>Asks the server for a user's info by user id.</summary>
        public const int SERVER_ADMIN_QUERY_USER_INFO = 441;
    }
}
