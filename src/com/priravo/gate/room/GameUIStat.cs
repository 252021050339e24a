/*
 * Single-bit flags that combine with bitwise OR; for example, 6 is EXIT_ABLE plus
 * SWITCH_TABLE_ABLE.
 */
namespace com.priravo.gate.room
{
    public class GameUIStat
    {
        public const int CLOSE_ABLE = 1;
        public const int EXIT_ABLE = 2;
        public const int SWITCH_TABLE_ABLE = 4;
        public const int READY_ABLE = 8;
    }
}
