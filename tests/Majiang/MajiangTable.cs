/*
 * Opens a mahjong table for the UI tests. Open logs in to the hall and subscribes OnSceneLoaded.
 * It then pushes TABLE_INFO, TABLE_STAT and ROOM_INTO for room 5001, with the user in seat 0 and
 * user 7 in seat 1. Finally it waits until the scene is loaded, MajiangSysInit exists and
 * DefaultMajiangGameData is current. OnSceneLoaded builds the scene's objects in code and passes
 * the root to BuildExtra. Pokers and NextCombination then push tile updates and read back the
 * client's 1022 frames.
 */
using com.priravo.game;
using com.priravo.game.majiang.ui;
using com.priravo.game.poker;
using com.priravo.net;
using Example;
using GameServer;
using Tests.Harness;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests.Majiang
{
    /// <summary>
    /// A mahjong room from the server stand-in: the hall user is seated at seat 0 of room 5001 and
    /// the "majiang" (or "zipai") scene is built as its scene file would (MajiangSysInit, PokerDataReset and the table's controls).
    /// </summary>
    public static class MajiangTable
    {
        public const int RoomID = 5001;
        /// <summary>
        /// Kept static because OnSceneLoaded only receives scene arguments. Each Open overwrites
        /// it, with null when no builder is given.
        /// </summary>
        public static Action<GameObject> BuildExtra;
        private static string sceneName;

        public static Servers Open(Action<GameObject> buildExtra = null, short roomType = GameRoomConfig.ROOM_TYPE_MAJIANG, string scene = "majiang")
        {
            // Set before the login so the handler only reacts to the scene this call asked for.
            sceneName = scene;
            Servers servers = App.LoginToHall();
            BuildExtra = buildExtra;
            // Removing before adding keeps one subscription across repeated Open calls, so the
            // scene is not built twice.
            SceneManager.sceneLoaded -= OnSceneLoaded;
            SceneManager.sceneLoaded += OnSceneLoaded;
            int uid = GameDataCenter.getUserID();
            // The seat array puts the logged-in user at seat 0 and user 7 at seat 1, and
            // TABLE_STAT sends the same array between the room id and a trailing 0.
            servers.Game.Push(GameProtocolCode.TABLE_INFO, Messages.RoomInfo(RoomID, "mj", roomType, seatArray: new[] { uid, 7, 0, 0 }));
            servers.Game.Push(GameProtocolCode.TABLE_STAT, new MessageWriter().WriteInt(RoomID).WriteIntArray(new[] { uid, 7, 0, 0 }).WriteInt(0).ToArray());
            servers.Game.Push(GameProtocolCode.ROOM_INTO, Messages.RoomInto(RoomID, uid));
            // The wait also requires the current GamePokerData to be DefaultMajiangGameData, so
            // tiles pushed right after Open find the mahjong data in place.
            Assert.True(App.Run(() => App.InScene(scene) && App.Find<MajiangSysInit>() != null
                && GamePokerData.getCurrent() == DefaultMajiangGameData.instance));
            return servers;
        }

        private static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            // Any other scene loaded while subscribed, such as the hall, is ignored.
            if (scene.name != sceneName) return;
            GameObject root = new GameObject(sceneName);
            LoginScene.Child(root, "init").AddComponent<MajiangSysInit>();
            LoginScene.Child(root, "reset").AddComponent<com.priravo.game.majiang.PokerDataReset>();
            // UIMajiangControler is added only for the majiang scene and not for zipai.
            if (sceneName == "majiang") LoginScene.Child(root, "controls").AddComponent<UIMajiangControler>();
            // BuildExtra runs last, so a test's components can find the shared objects already
            // under root.
            BuildExtra?.Invoke(root);
        }

        /// <summary>1010 UPDATE_POKERS: tag 0 = a seat's hand, 11 = the tiles being checked, 4 = the drawn tile.</summary>
        public static void Pokers(Servers servers, int seat, int tag, short[] pokers)
        {
            // Payload order: the tiles, then seat, tag and the tile count.
            servers.Game.Push(1010, new MessageWriter().WriteShortArray(pokers).WriteInt(seat).WriteInt(tag).WriteInt(pokers.Length).ToArray());
        }

        /// <summary>The next 1022 the client sends, as "type tag:tiles".</summary>
        public static string NextCombination(Servers servers, Func<IEnumerable<short>, string> names = null)
        {
            // Frames returned before are kept in seen and skipped, so successive calls read
            // successive 1022 frames.
            Frame f = servers.Game.WaitFor(fr => fr.Code == 1022 && !seen.Contains(fr));
            Assert.NotNull(f);
            seen.Add(f);
            MessageReader r = f.Reader();
            // Frame layout: a count, that many shorts, the type, then a second int printed after
            // the type, as in "64 1024:2W 3W".
            int n = r.ReadInt();
            short[] p = new short[n];
            for (int i = 0; i < n; i++) p[i] = r.ReadShort();
            int type = r.ReadInt();
            // Tiles are sorted before naming, and Tiles.Names is used unless a zipai namer is
            // passed.
            return type + " " + r.ReadInt() + ":" + (names ?? Tiles.Names)(Tiles.Sorted(p));
        }

        private static readonly HashSet<Frame> seen = new();
    }
}
