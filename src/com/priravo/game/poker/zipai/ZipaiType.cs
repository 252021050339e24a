/*
 * Integer codes for zipai card groups and win types, used by ZipaiTypeChecker and ZipaiUtils. Base
 * codes sit on powers of two: single 2, pair 16, three 32, four 128, combinations 512, win 1024
 * and up. Most variants sit just above their base. ZipaiUtils replaces M3 with KAN and M4 with TI
 * for cards in the player's own hand.
 */
namespace com.priravo.game.poker.zipai
{
    public class ZipaiType
    {
        public const int DAN = 2;
        public const int JIA = 4;
        public const int BIAN = 8;
        public const int BIAN1 = 9;
        public const int BIAN2710 = 10;
        public const int BIAN_B2710 = 11;
        public const int DUI = 16;
        public const int M3 = 32;
        public const int WEI = 34;
        public const int WEI_CHOU = 33;
        public const int KAN = 35;
        public const int SHUN3 = 64;
        public const int M4 = 128;
        public const int TI = 129;
        public const int SAME3 = 256;

        private const int COMBINATION = 512;
        public const int SMALL_2710 = 513;
        public const int BIG_2710 = 514;
        public const int SMALL_123 = 515;
        public const int BIG_123 = 516;
        public const int ALL_CHI = 839;

        public const int HU = 1024;
        public const int HU_JIANG = 1025;
        public const int HU_ZIMO = 2048;
        public const int HU_DIHU = 4096;
        public const int HU_TIANHU = 8192;
    }
}
