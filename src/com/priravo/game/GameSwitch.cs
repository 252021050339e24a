/*
 * Maps room types to game initialisers and keeps at most one active: a switch calls clear on the
 * previous game before init on the new one.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.priravo.game
{
    public class GameSwitch
    {
        private static GameSwitch instance = new GameSwitch();

        public static GameSwitch getInstance() { return instance; }

        Dictionary<short, IGameInit> gameDic = new Dictionary<short, IGameInit>();
        IGameInit lastGame;
        short lastGameType;

        public bool reg(short roomType, IGameInit gameInit)
        {

            // gameInit is logged through ToString before it is stored, so it must not be null.
            GLog.log("reg gameInit:" + roomType + "  " + gameInit.ToString());
            // A second registration for the same room type replaces the first.
            if (gameDic.ContainsKey(roomType))
            {
                gameDic[roomType] = gameInit;
            }
            else
            {
                gameDic.Add(roomType, gameInit);
            }

            return true;
        }

        public bool switchGame(short roomType)
        {
            GLog.log("gameSwitch: lastGameType:" + lastGameType + " roomType:" + roomType);
            // Switching to the current type does nothing; lastGameType starts at 0, so a first
            // switch to type 0 also returns false.
            if (lastGameType == roomType) return false;

            if (lastGame != null)
            {
                lastGame.clear();
                lastGame = null;
            }

            if (gameDic.ContainsKey(roomType))
            {
                IGameInit gameInit = gameDic[roomType];
                lastGame = gameInit;
                lastGameType = roomType;
                if (lastGame != null)
                    lastGame.init();
                return true;
            }

            // An unregistered type is still recorded: the old game has been cleared, no game is
            // active, and asking for the same type again returns false early.
            lastGameType = roomType;

            return false;
        }
    }
}
