/*
 * Integer codes that tag tile groups, ready forms and winning hands; the checkers report them as
 * the type of a match. Most are single bits meant to be OR-combined, as in HU_QYS | HU_7DUI.
 * Others are sums of smaller flags, and several names share one value, so a value alone cannot
 * tell those names apart.
 */
namespace com.priravo.game.poker.majiang
{
    public class MajiangType
    {
        public const int DISCARD = 0;
        public const int DAN = 2;
        public const int JIA = 4;
        public const int BIAN = 8;
        public const int DUI = 16;
        /// <summary>
        /// 17 is DUI plus 1.
        /// </summary>
        public const int DUI_JIANG = 17;
        public const int M3 = 32;
        public const int SHUN3 = 64;
        public const int M4 = 128;
        public const int TING = 512;
        /// <summary>
        /// The ready variants add part flags to TING: 514 = TING|DAN, 524 = TING|BIAN|JIA, 528 =
        /// TING|DUI.
        /// </summary>
        public const int DA_TING = 514;
        public const int CHI_TING = 524;
        public const int PENG_TING = 528;
        public const int HU = 1024;
        public const int HU_7DUI = 2048;
        public const int HU_LONG_7DUI = 4096;
        public const int HU_QYS = 8192;
        public const int HU_FYS = 16384;
        public const int HU_PENGPENG = 32768;
        public const int HU_131 = 262144;
        public const int HU_2LONG_7DUI = 524288;
        public const int HU_HYS = 1048576;
        public const int HU_DUAN_YAO = 2097152;
        public const int HU_TING_ONE = 4194304;
        public const int HU_TRUE = 8388608;
        public const int HU_LAN = 16777216;
        /// <summary>
        /// From here many codes are HU plus a low bit. 1025 = HU|1, 1088 = HU|SHUN3, 1280 = HU|256.
        /// HU_TIANHU, HU_DIHU and HU_QUE1MEN are HU_HYS, HU_DUAN_YAO and HU_TING_ONE each OR HU.
        /// HU_LAN_7XIN is HU_LAN|DAN.
        /// </summary>
        public const int HU_ALL_FENG = 1025;
        public const int HU_LAN_7XIN = 16777218;
        public const int HU_ONLY_ONE = 1088;
        public const int HU_LAST_ONE = 1280;
        public const int HU_TIANHU = 1049600;
        public const int HU_DIHU = 2098176;
        public const int HU_QUE1MEN = 4195328;
        public const int HU_GANG_KAI = 67109888;
        public const int HU_GANG_LATER = 134218752;
        public const int HU_MEN_QIAN_QIN = 268436480;
        public const int HU_QIANG_GANG = 536871936;
        public const int HU_MO = 1073742848;
        /// <summary>
        /// Three groups below reuse the values 1025–1152. For example, 1026 is HU14_LATER_D3Y,
        /// HU_JIANG_JIANG and HU_HONG_31 at once, so two of these cannot be case labels in one
        /// switch.
        /// </summary>
        public const int HU14_LATER_X3Y = 1025;
        public const int HU14_LATER_D3Y = 1026;
        public const int HU_K5X = 1028;
        public const int HU14_LATER_M4G = 1032;
        public const int HU14_LATER_A4G = 1040;
        public const int HU_LATER_LIANGDAO = 1056;
        public const int HU_LONG = 1152;
        public const int HU_JIANG_JIANG = 1026;
        public const int HU_DA4XI = 1028;
        public const int HU_BANBANHU = 1032;
        public const int HU_66SHUN = 1040;
        public const int HU_QUANQIUREN = 1088;
        public const int HU_JIANG = 1152;
        public const int HU_HONG_31 = 1026;
        public const int HU_HEI_31 = 1028;
    }
}
