/*
 * Static room state shared across the game; homeRoomID starts at 100.
 */
using UnityEngine;

namespace com.priravo.game
{
    public class GameModel
    {
        public static int lastRoomID = 0;
        public static bool onlineSwitched = false;
        public static int homeRoomID = 100;
    }
}
