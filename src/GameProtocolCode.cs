/// <summary>
/// Maps each network message type to the short code that travels with it. GateDecoder switches on
/// these values to choose how an incoming payload is read, and outgoing message classes such as
/// MsgBank, MsgBuyGoods and MsgBuySaveScore set their protocalCode from them. The codes are grouped
/// by feature into numeric bands: session and login below 50, rooms and tables around 200, rankings
/// at 500, playback at 900. Within a band they often step by two. Because they are const, their
/// values are compiled into every caller, so changing one means rebuilding every assembly that
/// references it.
/// </summary>
public class GameProtocolCode
{

	/// <summary>
	/// GateDecoder only logs an incoming PING, and only when GLog.printNetCode is set; it sends no
	/// reply from there.
	/// </summary>
	public const short PING=1;
	public const short TEST=3;
	
	/// <summary>
	/// Carries one int, which GateDecoder stores in testConnectDic as both key and value.
	/// </summary>
	public const short TEST_CONNECT=5;

	public const short TOKEN_LOGIN = 8;
	
	public const short LOGIN = 10;
	public const short LEAVE=11;

	public const short ONLINE_SWITCH=12;

	public const short CLEAR_LOGIN_DATA=14;

	public const short TO_LOGIN=16;

	public const short DISCONNECT=18;

	public const short ALERT=20;

	/// <summary>
	/// Used in both directions: RemoteTimer.requestRemoteTime sends a MsgTime, and the reply
	/// decoded under this code feeds RemoteTimer.setTime.
	/// </summary>
	public const short TIME=30;

	public const short RESET=35;

	/// <summary>
	/// Carries one int, which GateDecoder copies into GLog.SendErrorRemoteAllows.
	/// </summary>
	public const short REMOTE_LOGGER_CONFIG=40;
	public const short REMOTE_ERROR=42;
	public const short REMOTE_LOG=44;
	public const short REMOTE_FEEDBACK=46;

    public const short BUY = 50;
	public const short BUY_GOODS = 52;

	public const short REWARD = 60;

	public const short GAME_SWITCH = 70;

	public const short GAME_SETTING = 80;

	/// <summary>
	/// Uses the same key-value pattern as GAME_SETTING, but with a long value kept in the separate
	/// gameSettingLong table.
	/// </summary>
	public const short GAME_SETTING_LONG = 82;

	public const short PLAYER_DATA = 90;

	public const short CHAT = 100;
	public const short CHAT_TXT = 102;

	/// <summary>
	/// The two rate codes carry a float and the name codes carry a string; GateDecoder has no case
	/// for SYS_CONFIG_GOOD1_NAME.
	/// </summary>
	public const short SYS_CONFIG_MONEY_RATE = 110;
	public const short SYS_CONFIG_SCORE_RATE = 111;
	public const short SYS_CONFIG_MONEY_NAME = 120;
	public const short SYS_CONFIG_GOOD1_NAME = 121;
	public const short SYS_CONFIG_SCORE_NAME = 122;

    public const short SYS_MSG = 150;
    public const short SYS_MSG_READED = 152;

    public const short ROOM_KICK_PLAYER = 170;
    public const short ROOM_REMOVE_BLACK_LIST = 172;

	public const short ROOM_SHARE_INFO = 180;

	public const short ROOM_MY_CREATE_LIST = 190;
	public const short ROOM_PLAYER_LIST = 192;

	public const short ROOM_BACK_HALL = 198;
	/// <summary>
	/// The plain and admin variants of room and table info are all stored in roomDataCenter under
	/// their roomID.
	/// </summary>
	public const short ROOM_INFO=200;
	public const short ADMIN_ROOM_INFO=201;
	public const short TABLE_INFO=202;
	public const short ADMIN_TABLE_INFO=203;
	public const short TABLE_STAT = 204;
	public const short ROOM_CREATE_MUL_BAT= 205;
	public const short TABLE_GAME_STAT = 206;
	
	public const short ROOM_CREATE_MUL = 207;
	public const short ROOM_CREATE = 208;
	public const short ROOM_INTO_GAME = 209;
	public const short ROOM_INTO = 210;
	public const short ROOM_NEED_PSW = 211;
	public const short ROOM_PASSWORD_INTO = 212;
	public const short ROOM_MUL_CLOSE = 213;
	public const short ROOM_SEARCH = 214;
	public const short ROOM_DATA_GET = 215;
	public const short ROOM_CLOSE= 216;
	public const short ROOM_CLOSE_OR_EXIT= 217;

	public const short ROOM_BACK= 218;
	public const short ROOM_BACK_HOME = 219;

    public const short TABLE_CHAT_CODE = 220;

    public const short TABLE_CHAT_TEXT = 221;

    public const short TABLE_CHAT_ANIMFACE = 223;

    public const short VOICE_CHAT_INIT = 225;

    public const short EXIT_GAME = 227;

	public const short READY = 230;
    public const short UI = 232;
	public const short END_GAME_VOTE = 234;
	public const short POP_TAG_SHOW = 236;


	public const short BUY_SAVE_SCORE = 240;

	public const short SHARE_TITLE = 250;
	public const short SHARE_INFO = 252;
	public const short SHARE_PAGE = 254;
	public const short SHARE_AD = 256;
	public const short SHARE_AD1 = 258;
	public const short SHARE_AD2 = 260;

	public const short ROOM_CREATE_COPY = 280;

	public const short PLAYER_ONLINE_STAT = 300;

	public const short PLAYER_ADD_REMOVE = 310;

    public const short PLAYER_GPS_INFO = 330;

    public const short FLY_SCORE = 350;

	public const short USER_INFO=400;
	public const short USER_SET_FRIEND_ID=402;
	public const short USER_EXCHANGE=410;
	public const short USER_MYSELF_GOODS_EXCHANGE=412;
	public const short USER_BANK=420;
	public const short USER_BANK_PASSWORD=430;
	/// <summary>
	/// USER_PASSWORD and USER_LOGIN_INFO share the value 440, so a switch can use only one of them
	/// as a case label. GateDecoder uses USER_PASSWORD and reads that payload as MsgLoginInfo.
	/// </summary>
	public const short USER_PASSWORD=440;
	public const short USER_LOGIN_INFO = 440;


	public const short TOP_ITEM = 500;
	public const short TOP_GETLIST = 502;
	public const short TOP_REWARD = 504;
	public const short TOP_CLEAR = 506;
	public const short TOP_GETMY = 508;

	public const short SPREAD_SET = 550;
	public const short SPREAD_INFO = 552;
	public const short SPREAD_INFO_V2 = 554;
	public const short SPREAD_REWARD = 560;

	public const short REWARD_SHARE = 570;
	public const short REWARD_DYNAMIC_ADD = 580;
	public const short REWARD_DYNAMIC_REMOVE = 582;
	public const short REWARD_DYNAMIC_CLEAR = 584;

	/// <summary>
	/// Settlement and clear carry no payload; GateDecoder queues both on the main thread, so they
	/// run in arrival order.
	/// </summary>
	public const short STATATICS_SETTLEMENT = 600;

	public const short STATATICS_GAME_SEAT = 602;

	public const short STATATICS_CLEAR = 604;

	/// <summary>
	/// SEAT_TAG_COUNT carries a seat index, tag and count; the reset code has no payload and only
	/// calls GameTagCount.reset.
	/// </summary>
	public const short SEAT_TAG_COUNT = 610;

	public const short SEAT_TAG_COUNT_RESET = 612;

    public const short VOTE = 700;
	public const short VOTE_END = 702;


	public const short GAME_RECORD = 800;

	public const short GAME_GET_RECORD = 802;
	public const short GAME_GET_ROUND_RECORD = 804;
	public const short GAME_GET_RECORD_DETAIL = 806;


	/// <summary>
	/// Of the playback codes, only PLAYBACK_GET_SHARE has a case in GateDecoder, where its string
	/// is turned into a share address.
	/// </summary>
	public const short PLAYBACK_START = 900;
	public const short PLAYBACK_PAUSE = 902;
	public const short PLAYBACK_START_TIME_POINT = 908;
	public const short PLAYBACK_END_TIME_POINT = 910;
	public const short PLAYBACK_TIME_POINT = 912;
	public const short PLAYBACK_INTO_ROOM = 920;
	public const short PLAYBACK_END = 930;
	public const short PLAYBACK_GET_SHARE = 940;

	public const short BET_CHIPS_SHOW = 980;



}
