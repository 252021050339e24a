/*
 * Static test setting for a new game level; defaults to 0.
 */
using UnityEngine;

namespace com.priravo.game
{
    public class GameTestConfig
    {
        public static int testNewGameLevel = 0;
    }
}
