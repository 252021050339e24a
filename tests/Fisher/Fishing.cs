using com.priravo.game;
using com.priravo.net;
using Example;
using GameServer;
using Tests.Harness;
using UnityEngine;
using Xunit;

namespace Tests.Fisher
{
    /// <summary>Logs u1 in and takes it into a fishing room, seated at seat 1, as a user would.</summary>
    public static class Fishing
    {
        public const int TestRoom = 1001;
        public const int MySeat = 1;

        public static Servers Enter(int roomID = TestRoom, int score = 100000, int goods2 = 0, int[] rule = null)
        {
            Servers servers = App.LoginToHall();
            FisherScene.Register();
            Account u1 = servers.Accounts.Find("u1");
            servers.Game.Push(Messages.USER_INFO, Messages.UserInfo(u1.UserID, u1.Name, money: 100, score: score, goods2: goods2));
            servers.Game.On(Messages.ROOM_INTO, (s, r) => FisherReplies.SitDown(s, r.ReadInt(), new[] { 0, s.UserID, 0, 0 }, rule));
            GameControler.instance.toRoom(roomID);
            Assert.True(App.Run(() => servers.Game.Received.Any(f => f.Code == FisherReplies.GAME_READY) && GameTable.instance.isReady(MySeat)));
            return servers;
        }

        public static double Now { get { return ServiceLocator<ClockTimer>.Instance.GameMillisecond; } }

        public static GameData GD { get { return GameData.Instance; } }

        /// <summary>Sends a fish along a straight line through the middle of the screen.</summary>
        public static void Fish(Servers servers, int id, int fishID, int bonus = 0, short[] path = null)
        {
            servers.Game.Push(FisherReplies.FISH_DATA, FisherReplies.FishData(id, fishID, Now, 20000,
                path ?? new short[] { 0, 540, 0, 540, 1920, 540, 1920, 540 }, bonus));
            Assert.True(App.Run(() => GLogic.Instance.GetActive(id) != null));
        }

        /// <summary>A tap at a design pixel (the stage is not scaled: the screen is 1920x1080).</summary>
        public static void Tap(float x, float y)
        {
            Input.mousePosition = new Vector3(x * Configs.stageScale.x, y * Configs.stageScale.y, 0);
            Input.SetMouseButton(0, true);
            App.Run(null, 2);
            Input.SetMouseButton(0, false);
            App.Run(null, 2);
        }

        public static List<Frame> Sent(Servers servers, short code)
        {
            return servers.Game.Received.Where(f => f.Code == code).ToList();
        }

        /// <summary>The x and y a 20010 shot was aimed at.</summary>
        public static short[] Aim(Frame shot)
        {
            MessageReader r = shot.Reader();
            r.ReadDouble();
            return new[] { r.ReadShort(), r.ReadShort() };
        }

        public static T[] All<T>() where T : UnityEngine.Object
        {
            return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        }
    }
}
