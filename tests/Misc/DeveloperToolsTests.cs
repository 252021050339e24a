/*
 * Exercises developer-only components: a raw message sender, vibration, a config field, a date
 * lock, an on-screen log, sample match records and playback URL building. Several tests change
 * static state, such as GameTestConfig, EngineLoop.QuitRequested, RecordDataCenter and
 * PlaybackDataCenter, and set it back at the end. Alerts they raise are answered, and created
 * objects destroyed, so later tests start without them.
 */
using com.priravo.game;
using com.priravo.playback;
using com.priravo.record;
using Example;
using GameServer;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Misc
{
    public class DeveloperToolsTests
    {
        private static Alert[] Alerts()
        {
            // Collects every Alert in the scene, to count alerts before and after an action and to
            // dismiss leftovers.
            return UnityEngine.Object.FindObjectsOfType(typeof(Alert)).Cast<Alert>().ToArray();
        }

        [Fact]
        public void TestPanelSendsAnEmptyMessageOfTheChosenCode()
        {
            Servers servers = App.LoginToHall();
            TestPanel panel = new GameObject("TestPanel").AddComponent<TestPanel>();
            panel.sendTest(777);
            // The frame with code 777 must reach the game server with an empty body.
            Frame sent = servers.Game.WaitFor(777);
            Assert.NotNull(sent);
            Assert.Empty(sent.Body);
        }

        [Fact]
        public void TestPanelVibrateButtonStartsAndStopsVibrating()
        {
            App.Start();
            TestPanel panel = new GameObject("TestPanel").AddComponent<TestPanel>();
            panel.player = new GameObject("Vibrate").AddComponent<VibratePlayer>();
            App.Run(null, 2);
            // VibrateCount is cumulative across tests, so the test compares differences from this
            // starting value.
            int before = Handheld.VibrateCount;
            panel.Vibrate();
            App.Run(null, 120);
            int vibrated = Handheld.VibrateCount - before;
            // The first press keeps vibrating, at least twice within 120 frames.
            Assert.True(vibrated >= 2, vibrated + " vibrations");
            panel.Vibrate();
            App.Run(null, 120);
            // The second press stops it: no vibration is added during the next 120 frames.
            Assert.Equal(before + vibrated, Handheld.VibrateCount);
            // a counted run ends by itself, so the next one vibrates again
            panel.player.startVibrate(1);
            App.Run(null, 120);
            panel.player.startVibrate(1);
            App.Run(null, 120);
            Assert.Equal(before + vibrated + 2, Handheld.VibrateCount);
            UnityEngine.Object.Destroy(panel.player.gameObject);
        }

        [Fact]
        public void TestConfigSetsTheNewGameLevel()
        {
            GameObject go = new GameObject("TestConfigPanel");
            TestConfigPanel config = go.AddComponent<TestConfigPanel>();
            InputField input = LoginScene.Child(go, "input").AddComponent<InputField>();
            LoginScene.Set(config, "inputText", input);
            // Spaces around the number are accepted: " 5 " sets the level to 5.
            input.text = " 5 ";
            config.config();
            Assert.Equal(5, GameTestConfig.testNewGameLevel);
            // Empty input leaves the level at its previous value.
            input.text = "";
            config.config();
            Assert.Equal(5, GameTestConfig.testNewGameLevel);
            // Resets the static level and dismisses any alert the config calls raised.
            GameTestConfig.testNewGameLevel = 0;
            foreach (Alert a in Alerts()) a.yes();
        }

        [Fact]
        public void TimeLockPastItsDateAlertsAndQuits()
        {
            App.Start();
            TimeLock timeLock = new GameObject("TimeLock").AddComponent<TimeLock>();
            // With its own date setting the lock has already passed, so it requests quit; App.Run
            // waits until QuitRequested turns true.
            Assert.True(App.Run(() => EngineLoop.QuitRequested));
            UnityEngine.Object.Destroy(timeLock.gameObject);
            Assert.Contains(Alerts(), a => a.GetComponentInChildren<Text>().text == "软件已经过期，请联系开发商！");
            // QuitRequested is static and must be reset, or later tests would see the quit
            // request.
            EngineLoop.QuitRequested = false;
            foreach (Alert a in Alerts()) a.yes();
        }

        [Fact]
        public void TimeLockBeforeItsDateDoesNothing()
        {
            App.Start();
            int alerts = Alerts().Length;
            TimeLock timeLock = new GameObject("TimeLock").AddComponent<TimeLock>();
            // A year after the current one puts the lock's date in the future.
            LoginScene.Set(timeLock, "year", DateTime.Now.Year + 1);
            // A thousand frames give the lock time to act; neither a quit request nor a new alert
            // may appear.
            App.Run(null, 1000);
            Assert.False(EngineLoop.QuitRequested);
            Assert.Equal(alerts, Alerts().Length);
            UnityEngine.Object.Destroy(timeLock.gameObject);
        }
    

        [Fact]
        public void LogInfoShowListsTheLatestLogLines()
        {
            GameObject go = new GameObject("LogInfoShow");
            LogInfoShow show = go.AddComponent<LogInfoShow>();
            Text text = LoginScene.Child(go, "info").AddComponent<Text>();
            LoginScene.Set(show, "infoText", text);
            GLog.log("first line");
            GLog.error("second line");
            // Both ordinary and error lines logged through GLog reach the text within two frames.
            App.Run(null, 2);
            Assert.Contains("first line", text.text);
            Assert.Contains("second line", text.text);
            UnityEngine.Object.Destroy(go);
        }

        [Fact]
        public void RecordTestFillsAHundredMatchRecords()
        {
            RecordDataCenter.resetMatch();
            new GameObject("RecordTest").AddComponent<RecordTest>().addMatchData();
            // Sorting the uids and comparing with 0 to 99 requires each value exactly once,
            // whatever order addMatchData uses.
            Assert.Equal(Enumerable.Range(0, 100), RecordDataCenter.matchDataCenter.getArray().Select(r => r.uid).OrderBy(u => u));
            RecordDataCenter.resetMatch();
        }

        [Fact]
        public void TestPlaybackPanelPlaysTheTypedPathUnderTheWebRoot()
        {
            App.Start();
            GameObject go = new GameObject("TestPlayBackPanel");
            TestPlayBackPanel panel = go.AddComponent<TestPlayBackPanel>();
            InputField webRoot = LoginScene.Child(go, "webRoot").AddComponent<InputField>();
            InputField path = LoginScene.Child(go, "path").AddComponent<InputField>();
            LoginScene.Set(panel, "webRoot", webRoot);
            LoginScene.Set(panel, "path", path);
            App.Run(null, 2);
            // After starting, the panel fills the web root field with GameConfig.WEB_ROOT.
            Assert.Equal(GameConfig.WEB_ROOT, webRoot.text);
            path.text = "r42.rec";
            panel.play();
            // The playback URL is the web root, then "record/", then the typed path.
            Assert.Equal(GameConfig.WEB_ROOT + "record/r42.rec", PlaybackDataCenter.getInstance().getPlaybackUrl());
            // The playback URL lives in a shared instance, so it is cleared for later tests.
            PlaybackDataCenter.getInstance().setPlaybackUrl(null);
            UnityEngine.Object.Destroy(go);
            App.Run(null, 2);
        }
    }
}
