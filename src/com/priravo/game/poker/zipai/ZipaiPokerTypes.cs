namespace com.priravo.game.poker.zipai
{
    /// <summary>
    /// Action types of the zipai table; the chi kinds are the combination types ZipaiChiBipaiUtils returns.
    /// </summary>
    public class ZipaiPokerTypes
    {
        public const int PASS = 0;
        public const int MO_GANG = ZipaiType.M4;
        public const int CHI_SHANG = ZipaiType.SMALL_2710;
        public const int CHI_ZHONG = ZipaiType.BIG_2710;
        public const int CHI_XIA = ZipaiType.SMALL_123;
        public const int CHI_YOU = ZipaiType.BIG_123;
        public const int CHI_BI_PAI = ZipaiType.ALL_CHI;
    }
}
