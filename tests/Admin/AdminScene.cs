using com.priravo.admin;
using com.priravo.game.roulette;
using Example;
using GameServer;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.Admin
{
    /// <summary>Builds scene objects as the scene files would and enters rooms as the server moves the user.</summary>
    public static class AdminScene
    {
        /// <summary>A component on a new object, its serialized fields set as the inspector would (name, value pairs).</summary>
        public static T Add<T>(string name, params object[] fields) where T : Component
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            T c = go.AddComponent<T>();
            for (int i = 0; i < fields.Length; i += 2) LoginScene.Set(c, (string)fields[i], fields[i + 1]);
            go.SetActive(true);
            App.Run(null, 1);
            return c;
        }

        public static T Child<T>(string name, string text = null) where T : Component
        {
            T c = new GameObject(name).AddComponent<T>();
            if (c is Text t) t.text = text ?? "";
            if (c is InputField f) f.text = text ?? "";
            return c;
        }

        /// <summary>Logs in, then the server moves the user into a room of the given type.</summary>
        public static Servers Enter(short type, int roomID, string scene)
        {
            foreach (Alert a in Object.FindObjectsOfType<Alert>()) Object.Destroy(a.gameObject);
            Servers servers = App.LoginToHall();
            int uid = servers.Accounts.Find("u1").UserID;
            servers.Game.Push(Messages.ROOM_INFO, Messages.RoomInfo(roomID, scene, type));
            servers.Game.Push(Messages.ROOM_INTO, Messages.RoomInto(roomID, uid));
            Assert.True(App.Run(() => App.InScene(scene)));
            servers.Game.ClearReceived();
            return servers;
        }

        /// <summary>The admin scene: its keeper and parser registration, as the scene holds them.</summary>
        public static Servers EnterAdmin()
        {
            AdminDataCenter.adminOrderDic.clear();
            Servers servers = Enter(1, 3000, "admin");
            Add<AdminInit>("init");
            // The keeper outlives scene loads: one for the whole session.
            if (App.Find<AdminLiveKeep>() == null) Add<AdminLiveKeep>("live");
            App.Run(null, 2);
            return servers;
        }

        public static Servers EnterRoulette()
        {
            RouletteModel.betDic.clear(); RouletteModel.colorBetDic.clear(); RouletteModel.lastBetDic.clear();
            RouletteModel.isConfirm = false;
            return Enter(300, 5000, "roulette");
        }

        /// <summary>Texts of the open alerts (Alert and AlertInput).</summary>
        public static string[] Alerts()
        {
            return Object.FindObjectsOfType(typeof(Alert)).Cast<Alert>().Select(a => a.GetComponentInChildren<Text>().text).ToArray();
        }

        /// <summary>Answers every open alert yes, or no.</summary>
        public static void Answer(bool yes)
        {
            foreach (Alert a in Object.FindObjectsOfType(typeof(Alert)).Cast<Alert>()) { if (yes) a.yes(); else a.no(); }
        }

        /// <summary>The first frame of that code the client sent (waiting for it); then forgets what was received.</summary>
        public static Frame Sent(Servers servers, short code)
        {
            Frame f = null;
            Assert.True(App.Run(() => (f = servers.Game.Received.FirstOrDefault(x => x.Code == code)) != null, 300));
            servers.Game.ClearReceived();
            return f;
        }
    }
}
