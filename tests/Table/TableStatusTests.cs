/*
 * These tests reach a table through AtTable and add status and result widgets by hand, setting
 * their private fields with LoginScene.Set. They then either run frames or push server messages
 * and assert on texts and active states. The cases cover the clock, wifi and battery readouts, the
 * connection probe, the round counter, the score flight and a server setting, the round result
 * panel, and match totals that appear at settlement and are cleared afterwards.
 */
using com.priravo.game;
using com.priravo.game.ui;
using com.priravo.uicomp;
using Example;
using GameServer;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Table.TableTests;

namespace Tests.Table
{
    public class TableStatusTests
    {
        [Fact]
        public void StatusBarShowsClockBatteryAndWifi()
        {
            AtTable();
            Text clock = Add<Text>("Clock");
            LoginScene.Set(Add<SystemTimeShow>("Time"), "timeTxt", clock);
            Text wifi = Add<Text>("Wifi");
            LoginScene.Set(Add<SystemNetShow>("Net"), "RSSITxt", wifi);
            Text battery = Add<Text>("Battery");
            SystemBatteryShow batteryShow = Add<SystemBatteryShow>("BatteryShow");
            LoginScene.Set(batteryShow, "txt", battery);
            LoginScene.Set(batteryShow, "transf", batteryShow.transform);
            // This waits until all three readouts have written something, since each fills its
            // text on its own schedule.
            Assert.True(App.Run(() => clock.text != "" && wifi.text != "" && battery.text != ""));
            DateTime now = DateTime.Now;
            // The hour is unpadded and the minutes have two digits, so 9 o'clock and 5 minutes is
            // expected as "9:05".
            Assert.Equal(now.Hour + ":" + now.Minute.ToString("00"), clock.text);
            Assert.Equal("0", wifi.text);
            Assert.Equal("-1", battery.text);
        }

        /// <summary>
        /// With echo the server answers probe code 5. Without it, Off(5) silences that reply, and
        /// the client is expected to log in again.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ConnectionProbeReconnectsOnlyWithoutAnEcho(bool echo)
        {
            Servers servers = AtTable();
            if (!echo) servers.Game.Off(5);
            Add<NetRefreshBtn>("Refresh").testConnect();
            // These frames give the probe time to either receive the echo or give up and
            // reconnect.
            App.Run(null, 200);
            Assert.Contains(servers.Game.Received, f => f.Code == 5);
            // The count includes the token login made while reaching the table. An unanswered
            // probe adds exactly one more, giving 2.
            Assert.Equal(echo ? 1 : 2, servers.Game.Received.Count(f => f.Code == Messages.TOKEN_LOGIN));
        }

        [Fact]
        public void RoundStatScoreFlightAndServerSettingsShow()
        {
            Servers servers = AtTable();
            UIGameStat stat = Add<UIGameStat>("GameStat");
            Text round = Add<Text>("Round", stat.gameObject);
            LoginScene.Set(stat, "roundInfo", round);
            UIGameSettingShow setting = Add<UIGameSettingShow>("Setting");
            Text value = Add<Text>("Value", setting.gameObject);
            // Key 7 matches the first int of message 80 below, whose second int, 42, is the value
            // expected in the text.
            LoginScene.Set(setting, "settingKey", 7);
            LoginScene.Set(setting, "text", value);
            GameObject prefabs = new GameObject("Prefabs");
            // The template's parent is inactive, so the flight prefab itself never shows. The seat
            // is expected to clone it under itself as "Flight(Clone)".
            prefabs.SetActive(false);
            GameFlyScoreShow flight = Add<GameFlyScoreShow>("Flight", prefabs);
            LoginScene.Set(flight, "score", Add<Text>("Score", flight.gameObject));
            UISeatFlyScore seat = Add<UISeatFlyScore>("Seat0Fly");
            LoginScene.Set(seat, "seatTotal", 4);
            LoginScene.Set(seat, "gameFlyShowObject", flight);
            App.Run(null, 2);
            // The flight window is set from now to three seconds ahead, and both ends are written
            // as longs in message 350.
            long end = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 3000;
            servers.Game.Push(350, new MessageWriter().WriteInt(1).WriteInt(GameDataCenter.getUserID()).WriteInt(0).WriteInt(1)
                .WriteInt(2500).WriteInt(0).WriteString("win").WriteLong(end - 3000).WriteLong(end).WriteInt(0).ToArray());
            // The 2500 pushed for this user is expected to appear as "+25" in the cloned flight's
            // score text.
            Assert.True(App.Run(() => seat.transform.Find("Flight(Clone)/Score")?.GetComponent<Text>().text == "+25"));
            // The ints 2 and 8 in message 206 are expected to show as the round text "2/8".
            servers.Game.Push(206, new MessageWriter().WriteInt(555555).WriteByte(4).WriteDouble(0)
                .WriteInt(2).WriteInt(8).WriteInt(1).WriteInt(1).WriteInt(0).ToArray());
            servers.Game.Push(80, new MessageWriter().WriteInt(7).WriteInt(42).ToArray());
            Assert.True(App.Run(() => round.text == "2/8" && value.text == "42"));
        }

        [Fact]
        public void RoundResultShowsMyWin()
        {
            Servers servers = AtTable();
            com.priravo.game.poker.zjh.UIGameAccountKeep keep = Add<com.priravo.game.poker.zjh.UIGameAccountKeep>("AccountKeep");
            UIGameAccountPanel panel = Add<UIGameAccountPanel>("AccountPanel", keep.gameObject);
            Text info = Add<Text>("Info", panel.gameObject);
            GameObject win = new GameObject("Win");
            // The win object starts inactive, so seeing it active at the end shows the panel
            // switched it on.
            win.SetActive(false);
            // Empty arrays give the panel no per-seat rows and no lose or draw objects, leaving
            // only myInfo and the win object to check.
            LoginScene.Set(panel, "winLoseSeats", new UIWinLoseSeat[0]);
            LoginScene.Set(panel, "myInfo", info);
            LoginScene.Set(panel, "winDisplayObjects", new[] { win });
            LoginScene.Set(panel, "loseDisplayObjects", new GameObject[0]);
            LoginScene.Set(panel, "heDisplayObjects", new GameObject[0]);
            LoginScene.Set(keep, "gameAccountPanel", panel);
            App.Run(null, 2);
            // The panel must stay hidden until a result arrives.
            Assert.False(panel.gameObject.activeSelf);
            // The result lists this user first with 1 and 10 against the next seat's -1 and -10.
            // That is expected to show the win text and the win object.
            servers.Game.Push(1048, new MessageWriter().WriteInt(555555).WriteInt(1).WriteInt(0).WriteInt(0)
                .WriteIntArray([GameDataCenter.getUserID(), 0, 0, 0]).WriteShortArray([1, -1, 0, 0]).WriteIntArray([10, -10, 0, 0])
                .WriteIntArray([0, 0, 0, 0]).ToArray());
            Assert.True(App.Run(() => panel.gameObject.activeSelf));
            Assert.Equal("你赢了", info.text);
            Assert.True(win.activeSelf);
        }

        [Fact]
        public void MatchTotalsArriveShowAtSettlementAndClear()
        {
            Servers servers = AtTable();
            UIGameSeatSettlement settlement = Add<UIGameSeatSettlement>("Settlement");
            App.Run(null, 2);
            Assert.False(settlement.gameObject.activeSelf);
            // Message 602 only stores totals. The trailing 120 is what the test expects back as
            // seat 0's SCORE.
            servers.Game.Push(602, new MessageWriter().WriteInt(555555).WriteInt(0).WriteIntArray([102, 0, 555555, 1, 0, 2, 0, 3, 0, 4, 0, 5, 0, 6, 0, 7, 0, 8, 120]).ToArray());
            // Message 600 is expected to bring up the settlement view, which had stayed hidden
            // after 602 alone.
            servers.Game.Push(600, []);
            Assert.True(App.Run(() => settlement.gameObject.activeSelf));
            Assert.Equal(120, com.priravo.game.stat.GameStatatics.instance.getCurrentGameSeatStats().getData(0)
                .getValueByTag(com.priravo.game.stat.GameSeatStat.SCORE));
            // After message 604, the current seat stats are expected to have no entry for seat 0.
            servers.Game.Push(604, []);
            Assert.True(App.Run(() => com.priravo.game.stat.GameStatatics.instance.getCurrentGameSeatStats().getData(0) == null));
        }
    }
}
