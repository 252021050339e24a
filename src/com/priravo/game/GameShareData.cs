/*
 * Static share texts, web page and ad strings, all empty until other code assigns them, so readers
 * can get empty strings.
 */
namespace com.priravo.game
{
    public class GameShareData
    {
        public static string SHARE_TITLE = string.Empty;
        public static string SHARE_INFO = string.Empty;
        public static string SHARE_WEB_PAGE = string.Empty;
        public static string SHARE_AD = string.Empty;
        public static string SHARE_AD1 = string.Empty;
        public static string SHARE_AD2 = string.Empty;
    }
}
