/*
 * Tests three table widgets at the table set up by TableTests.AtTable. Each widget is built by
 * hand and wired with LoginScene.Set before the game server pushes messages. The extra-bet panel
 * follows a per-seat bitmask and sends its confirm only after the alert is answered yes. The hint
 * button cycles through hints stored for my seat. The timer and player-data text pick up values
 * the server pushes under their setting keys.
 */
using com.priravo.game;
using com.priravo.game.poker;
using com.priravo.game.poker.ui;
using com.priravo.game.ui;
using com.priravo.utils.ui;
using Example;
using GameServer;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Table.TableTests;

namespace Tests.Table
{
    public class TableBetHintTests
    {
        [Fact]
        public void ExtraBetPanelShowsOnMyBitAndConfirmSends1066()
        {
            Servers servers = AtTable();
            AppandBetPanel panel = Add<AppandBetPanel>("AppandBet");
            UIDaoBetConfirm confirm = Add<UIDaoBetConfirm>("Confirm", panel.gameObject);
            LoginScene.Set(confirm, "panel", panel);
            App.Run(null, 2);
            Assert.False(panel.gameObject.activeSelf);
            // Setting my seat's bit in 1064 shows the panel; the push of 0 near the end hides it
            // again.
            servers.Game.Push(1064, new MessageWriter().WriteInt(1 << GameTable.instance.getMySeatIndex()).ToArray());
            Assert.True(App.Run(() => panel.gameObject.activeSelf));
            // Seat stats are pushed and the test waits until seat 0 has data before confirming.
            servers.Game.Push(602, new MessageWriter().WriteInt(555555).WriteInt(0).WriteIntArray([102, 0, 555555, 1, 0, 2, 0, 3, 0, 4, 0, 5, 0, 6, 0, 7, 0, 8, 120]).ToArray());
            Assert.True(App.Run(() => com.priravo.game.stat.GameStatatics.instance.getCurrentGameSeatStats().getData(0) != null));
            confirm.confirm();
            Alert alert = App.Find<Alert>();
            Assert.Equal("确定下注吗？", alert.transform.Find("Info").GetComponent<Text>().text);
            alert.yes();
            // 1066 is sent only after the alert is answered yes, and its first int is 1.
            Assert.Equal(1, servers.Game.WaitFor(1066).Reader().ReadInt());
            servers.Game.Push(1064, new MessageWriter().WriteInt(0).ToArray());
            Assert.True(App.Run(() => !panel.gameObject.activeSelf));
        }

        /// <summary>
        /// Builds a hint for my seat: id, pokers, a fixed 1, the type tag, the poker count, the
        /// same 555555 used in the seat stats, and my seat index.
        /// </summary>
        private static byte[] Hint(int id, short[] pokers, int tag) =>
            new MessageWriter().WriteInt(id).WriteShortArray(pokers).WriteInt(1).WriteInt(tag).WriteInt(pokers.Length)
                .WriteInt(555555).WriteInt(GameTable.instance.getMySeatIndex()).ToArray();

        [Fact]
        public void HintButtonCyclesThroughMyServerHintsAndRestartsOnNewOnes()
        {
            Servers servers = AtTable();
            GameObject root = new GameObject("Hand");
            GameObject cell = LoginScene.Child(root, "cell");
            cell.AddComponent<RectTransform>();
            cell.AddComponent<OneImagePokerCell>();
            SelectAblePokerList hand = LoginScene.Child(root, "list").AddComponent<SelectAblePokerList>();
            LoginScene.Set(hand, "pokerCell", cell);
            UIPokerRemoteTishi tishi = Add<UIPokerRemoteTishi>("Tishi", root);
            LoginScene.Set(tishi, "pokerList", hand);
            App.Run(null, 2);
            hand.setPokers(new short[] { 12, 13, 16, 20, 24, 28 });
            short[] pair = { 12, 13 }, run = { 16, 20, 24 };
            // 1021 is pushed with an empty body before the two hints. The test then waits until
            // two types are stored for my seat.
            servers.Game.Push(1021, []);
            servers.Game.Push(1023, Hint(1, pair, 512));
            servers.Game.Push(1023, Hint(2, run, 512));
            Assert.True(App.Run(() => PokerCominationData.uiNoteInstance.getSeatPokerTypes(GameTable.instance.getMySeatIndex())?.Length == 2));
            App.Run(null, 3);
            short[][] picked = new short[3][];
            // Three presses select pair, run, then pair again, reading the selection after each
            // press.
            for (int i = 0; i < 3; i++) { tishi.tishi(); picked[i] = hand.getSelectionPokers(); }
            Assert.Equal(new[] { pair, run, pair }, picked);

            // A third hint arrives; the next press starts again from the first hint instead of
            // continuing the old cycle.
            servers.Game.Push(1023, Hint(3, new short[] { 28 }, 64));
            Assert.True(App.Run(() => PokerCominationData.uiNoteInstance.getSeatPokerTypes(GameTable.instance.getMySeatIndex())?.Length == 3));
            App.Run(null, 3);
            tishi.tishi();
            Assert.Equal(pair, hand.getSelectionPokers());
        }

        [Fact]
        public void ServerSetEndTimeCountsDownAndPlayerDataShows()
        {
            Servers servers = AtTable();
            UIGameSettingTimeShow timeShow = Add<UIGameSettingTimeShow>("SettingTime");
            TimeCount count = Add<TimeCount>("Count", timeShow.gameObject);
            Text seconds = Add<Text>("Seconds", count.gameObject);
            LoginScene.Set(count, "numShow", seconds);
            LoginScene.Set(timeShow, "settingKey", 9);
            LoginScene.Set(timeShow, "timeCount", count);
            UIPlayerDataShow data = Add<UIPlayerDataShow>("PlayerData");
            Text value = Add<Text>("Value", data.gameObject);
            LoginScene.Set(data, "settingKey", 11);
            LoginScene.Set(data, "text", value);
            App.Run(null, 2);
            // The end time is 20500 ahead of the remote clock. Once the text shows, the count must
            // read between 18 and 20.
            long end = (long)RemoteTimer.getRemoteTime() + 20500;
            servers.Game.Push(82, new MessageWriter().WriteInt(9).WriteLong(end).ToArray());
            // UIPlayerDataShow shows 37 because its settingKey is 11; the timer is fed the same
            // way under key 9.
            servers.Game.Push(90, new MessageWriter().WriteInt(11).WriteInt(37).ToArray());
            Assert.True(App.Run(() => seconds.text != "" && value.text == "37"));
            Assert.True(count.gameObject.activeSelf);
            Assert.InRange(int.Parse(seconds.text), 18, 20);
        }
    }
}
