/*
 * Tests room widgets by pushing raw game-server messages and reading the resulting GameTable
 * state. Seat logs u1 in, opens the room and clears the received log. Ready and Stat push
 * seat/ready and game-stat messages, then block until GameTable shows them. This way widgets are
 * checked only after the table has settled. The last two tests start from the hall instead,
 * covering room creation and the connection light.
 */
using com.priravo.game.ui;
using com.priravo.gate.room.ui;
using com.priravo.net;
using Example;
using GameServer;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using static Tests.Admin.AdminScene;

namespace Tests.Misc
{
    /// <summary>Room widgets, in a 13-water room the server opens for u1 at seat 0 (u1 owns it unless told otherwise).</summary>
    public class RoomWidgetTests
    {
        /// <summary>
        /// Room id used in every message pushed here; the share text must also contain it.
        /// </summary>
        private const int ROOM = 3150;

        /// <summary>
        /// When owner is false, the room's owner id is uid + 1, so u1 sits in a room owned by
        /// someone else.
        /// </summary>
        private static Servers Seat(bool owner = true)
        {
            Servers servers = App.LoginToHall();
            int uid = servers.Accounts.Find("u1").UserID;
            servers.Game.Push(Messages.ROOM_INFO, Messages.RoomInfo(ROOM, "13", 150, maxPlayerNum: 4, ownerID: owner ? uid : uid + 1));
            servers.Game.Push(Messages.ROOM_INTO, Messages.RoomInto(ROOM, uid));
            Assert.True(App.Run(() => App.InScene("poker13shui")));
            // Ready with no bits set leaves u1 seated but not ready. Clearing the received log
            // afterwards lets each test see only messages caused by its own steps.
            Ready(servers, 0);
            servers.Game.ClearReceived();
            return servers;
        }

        private static void Ready(Servers servers, int readyBits)
        {
            int uid = servers.Accounts.Find("u1").UserID;
            // The int array puts u1 at seat 0 and uid + 1 at seat 1. readyBits is a per-seat mask,
            // so 1 readies seat 0 and 2 readies only seat 1.
            servers.Game.Push(204, new MessageWriter().WriteInt(ROOM).WriteIntArray(new[] { uid, uid + 1, 0, 0 }).WriteInt(readyBits).ToArray());
            // Waits until seat 0's ready flag matches bit 0 of the mask and u1 is at seat 0, then
            // runs two more steps for the widgets to react.
            Assert.True(App.Run(() => GameTable.instance.isReady(0) == (readyBits & 1) > 0 && GameTable.instance.getMySeatIndex() == 0));
            App.Run(null, 2);
        }

        private static void Stat(Servers servers, byte stat, int gameRound)
        {
            // The stat byte and gameRound sit among fixed fields. Only these two are read back,
            // through GameTable's table-game-stat.
            servers.Game.Push(206, new MessageWriter().WriteInt(ROOM).WriteByte(stat).WriteDouble(0)
                .WriteInt(1).WriteInt(8).WriteInt(gameRound).WriteInt(8).WriteInt(0).ToArray());
            Assert.True(App.Run(() => GameTable.instance.getTableGameStat()?.getGameStat() == stat
                && GameTable.instance.getTableGameStat().getGameRound() == gameRound));
            App.Run(null, 1);
        }

        [Theory]
        [InlineData(true, 1, 0, true, false)]
        [InlineData(true, 14, 0, true, false)]
        [InlineData(true, 1, 1, false, true)]
        [InlineData(true, 3, 0, false, false)]
        [InlineData(false, 1, 0, false, false)]
        public void CloseRoomShowsToTheOwnerBeforeTheFirstRoundAndVoteAfterIt(bool owner, byte stat, int round, bool close, bool vote)
        {
            // Expected results: the owner sees close at round 0 with stat 1 or 14; vote shows once
            // round 1 is reached; stat 3 at round 0 shows neither; a non-owner sees neither.
            Servers servers = Seat(owner);
            UIColseRoom closeBtn = Add<UIColseRoom>("close", "keepChange", true);
            UIVoteEndGame voteBtn = Add<UIVoteEndGame>("vote", "keepChange", true);
            Stat(servers, stat, round);
            // Both widgets are added before the stat push, so their visibility reflects their
            // reaction to it.
            Assert.Equal(new[] { close, vote }, new[] { closeBtn.gameObject.activeSelf, voteBtn.gameObject.activeSelf });
        }

        [Fact]
        public void PopTagShowsAtTheSeatForItsTime()
        {
            Servers servers = Seat();
            Transform[] locs = Enumerable.Range(0, 4).Select(i => new GameObject("loc" + i).transform).ToArray();
            GameObject prefab = new GameObject("tag");
            GameObject[] shows = { LoginScene.Child(prefab, "one"), LoginScene.Child(prefab, "two") };
            UIDisplayTagSwitch tag = prefab.AddComponent<UIDisplayTagSwitch>();
            LoginScene.Set(tag, "gameResultShowObjects", shows);
            LoginScene.Set(tag, "gameResults", new[] { 1, 2 });
            Add<GamePopTagShowContorler>("popTags", "seatLocs", locs, "tagShowList", new[] { tag });
            // Pushes message 236. The test then expects one tag under seat location 1 with only
            // "two" active, the object paired with gameResults entry 2.
            servers.Game.Push(236, new MessageWriter().WriteInt(0).WriteInt(1).WriteInt(2).WriteInt(500).WriteByte(0).ToArray());
            Assert.True(App.Run(() => locs[1].childCount == 1));
            App.Run(null, 2);
            Transform shown = locs[1].GetChild(0);
            Assert.Equal(new[] { false, true }, new[] { shown.Find("one").gameObject.activeSelf, shown.Find("two").gameObject.activeSelf });
            // The tag must leave the seat within the 200-step wait, once its display time is over.
            Assert.True(App.Run(() => locs[1].childCount == 0, 200));
        }

        [Fact]
        public void ShareTextNamesTheCurrentRoom()
        {
            Seat();
            Text text = Child<Text>("share");
            InputField input = Child<InputField>("shareInput");
            Add<UIShareRoomInfo>("shareInfo", "keepChange", true, "roomInfoShareText", text, "roomInfoShareTextInput", input);
            // A fixed phrase with the current room id spliced in; the input field must hold the
            // same text.
            Assert.Equal("我在斗地主，房间：" + ROOM + "快来和我一起快乐地玩耍吧！", text.text);
            Assert.Equal(text.text, input.text);
        }

        [Fact]
        public void ReadyButtonHidesOnceIAmReady()
        {
            Servers servers = Seat();
            UIGameReadyStatKeep keep = Add<UIGameReadyStatKeep>("readyBtn");
            Assert.True(keep.gameObject.activeSelf);
            // Mask 2 readies only seat 1, so the button stays. It hides once bit 0, u1's own seat,
            // is set.
            Ready(servers, 2);
            Assert.True(keep.gameObject.activeSelf);
            Ready(servers, 1);
            Assert.False(keep.gameObject.activeSelf);
        }

        [Fact]
        public void SixPlayerRoomIsCreatedOnlyWithTwoSuits()
        {
            Servers servers = App.LoginToHall();
            Toggle[] suits = Enumerable.Range(0, 4).Select(i => Child<Toggle>("suit" + i)).ToArray();
            Toggle six = Child<Toggle>("six");
            six.isOn = true;
            UIRoomCreate create = Add<UIRoomCreate>("RoomCreate", "dataToggles", suits, "createRoomID", 3200);
            ToggleGropuTwo two = Add<ToggleGropuTwo>("suits", "toggles", suits, "Isontg", six, "uiroom", create, "group", Child<ToggleGroup>("group"));
            // The first create attempt must raise the two-suit alert for six players instead of
            // sending anything. The alert is then answered so no alert stays open.
            two.Sixren();
            two.OnClick();
            Assert.True(App.Run(() => Object.FindObjectsOfType<Alert>().Any(a => a.GetComponentInChildren<Text>().text == "6人需要选择2个花色")));
            foreach (Alert a in Object.FindObjectsOfType<Alert>()) a.yes();
            suits[2].isOn = true;
            // Turning suit 2 on and passing its index to TogOnClic changes the selection before
            // the second create, which sends 207 for room 3200.
            two.TogOnClic(2);
            two.OnClick();
            MessageReader sent = servers.Game.WaitFor(207).Reader();
            Assert.Equal(3200, sent.ReadInt());
            // Skips an int, three strings and an int to reach the int array, which must be 100 and
            // 5 here.
            sent.ReadInt();
            sent.ReadString();
            sent.ReadString();
            sent.ReadString();
            sent.ReadInt();
            Assert.Equal(new[] { 100, 5 }, sent.ReadIntArray());
            // Exactly one 207 arrives, so the refused first attempt sent nothing.
            Assert.Single(servers.Game.Received, f => f.Code == 207);
            App.Run(null, 2);
        }

        [Fact]
        public void NetLightIsGreenWhileConnectedAndRedWhenNot()
        {
            App.LoginToHall();
            GameObject go = new GameObject("netLight");
            Image light = go.AddComponent<Image>();
            go.AddComponent<NetLight>();
            App.Run(null, 2);
            // While logged in, the light is pure green. After the socket closes, it must turn pure
            // red within ten steps.
            Assert.Equal(new Color(0, 1, 0), light.color);
            GameSocket.instance.close();
            Assert.True(App.Run(() => light.color == new Color(1, 0, 0), 10));
            Object.Destroy(go);
            App.Run(null, 1);
        }
    }
}
