using com.priravo.game;
using com.priravo.game.ui;
using com.priravo.net;
using Example;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.Harness
{
    /// <summary>
    /// The client as one running program, like a phone that keeps the app open: each test hands it
    /// fresh servers and starts again from the login scene, as a user who logged out would.
    /// </summary>
    public static class App
    {
        public static Servers Servers { get; private set; }
        private static bool started;

        /// <summary>
        /// Fresh servers with the user u1/pw1, no saved login, and the client back at its login
        /// menu once the version check has answered.
        /// </summary>
        public static Servers Start(bool onlyPlantfromMode = true)
        {
            if (Servers != null)
            {
                GameSocket.instance.close();
                Servers.Dispose();
                // Lets what the last test left queued (socket events, delayed menu changes) settle.
                Run(null, 30);
            }
            Servers = Servers.Start();
            Servers.Accounts.AddUser("u1", "pw1");
            PlayerPrefs.DeleteAll();
            // A fresh start has not checked the version yet.
            GameConfig.NEW_VERSION = 0;
            GameConfig.VERSION_FILE = null;
            GameEventCenter.instance.setLoginMenuStat(GLoginMenuStat.NONE);
            LoginScene.UseServers(Servers.Web.Root, Servers.Game.Port);
            if (!started)
            {
                started = true;
                EngineLoop.Reset();
                LoginScene.Load(false);
            }
            else
            {
                GameControler.instance.reload("login");
            }
            if (!onlyPlantfromMode)
            {
                LoginScene.Set(Find<LoginMenu>(), "onlyPlantfromMode", false);
            }
            Assert.True(Run(() => Servers.Web.Requests.Any(r => r.PathAndQuery.Contains("checkv.php")) && MenuShown()));
            return Servers;
        }

        public static bool MenuShown()
        {
            LoginMenu menu = Find<LoginMenu>();
            return menu != null && (Panel("menu").activeSelf || Panel("login").activeSelf || Panel("reg").activeSelf);
        }

        public static GameObject Panel(string name)
        {
            return Find<LoginMenu>().transform.Find(name).gameObject;
        }

        public static T Find<T>() where T : UnityEngine.Object
        {
            return UnityEngine.Object.FindObjectOfType<T>();
        }

        /// <summary>Runs frames until the condition holds, at most about a minute of game time.</summary>
        public static bool Run(Func<bool> until, int maxFrames = 3000)
        {
            return EngineLoop.Run(maxFrames, until);
        }

        /// <summary>The errors and exceptions the client logs while the action runs.</summary>
        public static List<string> Errors(Action action)
        {
            List<string> errors = new List<string>();
            Application.LogCallback log = (c, st, t) => { if (t == LogType.Exception || t == LogType.Error) errors.Add(c); };
            Application.logMessageReceived += log;
            try { action(); } finally { Application.logMessageReceived -= log; }
            return errors;
        }

        public static bool InScene(string name)
        {
            return SceneManager.GetActiveScene().name == name;
        }

        /// <summary>
        /// Logs u1 in through the login panel and waits for the hall, as a user would.
        /// </summary>
        public static Servers LoginToHall()
        {
            Start();
            LoginToken login = Panel("login").GetComponent<LoginToken>();
            Panel("login").transform.Find("username").GetComponent<UnityEngine.UI.InputField>().text = "u1";
            Panel("login").transform.Find("password").GetComponent<UnityEngine.UI.InputField>().text = "pw1";
            login.login();
            Assert.True(Run(() => InScene("hall")));
            return Servers;
        }
    }
}
