using com.priravo.game;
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
            return UnityEngine.Object.FindObjectsOfType(typeof(Alert)).Cast<Alert>().ToArray();
        }

        [Fact]
        public void TestPanelSendsAnEmptyMessageOfTheChosenCode()
        {
            Servers servers = App.LoginToHall();
            TestPanel panel = new GameObject("TestPanel").AddComponent<TestPanel>();
            panel.sendTest(777);
            Frame sent = servers.Game.WaitFor(777);
            Assert.NotNull(sent);
            Assert.Empty(sent.Body);
        }

        [Fact]
        public void TestConfigSetsTheNewGameLevel()
        {
            GameObject go = new GameObject("TestConfigPanel");
            TestConfigPanel config = go.AddComponent<TestConfigPanel>();
            InputField input = LoginScene.Child(go, "input").AddComponent<InputField>();
            LoginScene.Set(config, "inputText", input);
            input.text = " 5 ";
            config.config();
            Assert.Equal(5, GameTestConfig.testNewGameLevel);
            input.text = "";
            config.config();
            Assert.Equal(5, GameTestConfig.testNewGameLevel);
            GameTestConfig.testNewGameLevel = 0;
            foreach (Alert a in Alerts()) a.yes();
        }

        [Fact]
        public void TimeLockPastItsDateAlertsAndQuits()
        {
            App.Start();
            TimeLock timeLock = new GameObject("TimeLock").AddComponent<TimeLock>();
            Assert.True(App.Run(() => EngineLoop.QuitRequested));
            UnityEngine.Object.Destroy(timeLock.gameObject);
            Assert.Contains(Alerts(), a => a.GetComponentInChildren<Text>().text == "软件已经过期，请联系开发商！");
            EngineLoop.QuitRequested = false;
            foreach (Alert a in Alerts()) a.yes();
        }

        [Fact]
        public void TimeLockBeforeItsDateDoesNothing()
        {
            App.Start();
            int alerts = Alerts().Length;
            TimeLock timeLock = new GameObject("TimeLock").AddComponent<TimeLock>();
            LoginScene.Set(timeLock, "year", DateTime.Now.Year + 1);
            App.Run(null, 1000);
            Assert.False(EngineLoop.QuitRequested);
            Assert.Equal(alerts, Alerts().Length);
            UnityEngine.Object.Destroy(timeLock.gameObject);
        }
    }
}
