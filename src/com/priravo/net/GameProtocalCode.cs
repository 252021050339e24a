namespace com.priravo.net
{
    /// <summary>
    /// Codes of the voice chat socket. Where the game socket's decoder reads the same message, the
    /// code is the game socket's.
    /// </summary>
    public class GameProtocalCode
    {
        public const short TEST = GameProtocolCode.TEST;
        public const short USER_LOGIN_BY_TOKEN = GameProtocolCode.TOKEN_LOGIN;
        public const short LOGIN_SUCCESS = GameProtocolCode.LOGIN;
        public const short CLOSE_CLIENT_SOKET_CONNECT = GameProtocolCode.DISCONNECT;
        public const short ROOM_INFO = GameProtocolCode.ROOM_INFO;
        public const short TABLE_INFO = GameProtocolCode.TABLE_INFO;
        public const short ROOM_INTO = GameProtocolCode.ROOM_INTO;
        public const short USER_INFO = GameProtocolCode.USER_INFO;
        public const short USER_LOGIN_INFO = GameProtocolCode.USER_LOGIN_INFO;
        public const short CHAT_ENTER_TABLE = VoiceChatProtecalCode.ENTER_TABLE;
        public const short CHAT_VOICE_DATA = VoiceChatProtecalCode.CHAT_VOICE;
        public const short CHAT_EXIT = 10002;
        public const short NOTIFY_LOGIN_SUCCESS = 10003;
        public const short USER_TOKEN_TIMEOUT = 10004;
    }
}
