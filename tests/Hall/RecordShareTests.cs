/*
 * Checks game records, playback and sharing in the hall. Record builds one record message, while
 * PlaybackFile builds a recording from framed messages that the web server serves. Keeper
 * registers a panel prefab whose player runs on its own. The playback tests use the users that the
 * recording's 400 frames add back as their sign of progress. The shared playback URL is cleared
 * before and after each playback, because the client keeps running between tests.
 */
using System.Collections;
using cn.sharesdk.unity3d;
using com.priravo.game;
using com.priravo.playback;
using com.priravo.record.ui;
using com.priravo.uicomp;
using GameServer;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Hall
{
    public class RecordShareTests
    {
        /// <summary>
        /// Lays out a record: user id, room number 123456, round and match id, mode, start and end
        /// times 1000 apart, and the game name. Then come the players as comma-separated entries
        /// whose first |-separated field is shown as the name, then the file name, and finally a
        /// long equal to 9000 plus the round.
        /// </summary>
        private static MessageWriter Record(int round, long matchID, int mode, string file, double start) =>
            new MessageWriter().WriteInt(GameDataCenter.getUserID()).WriteInt(1).WriteInt(1).WriteInt(123456).WriteInt(1).WriteInt(round)
                .WriteLong(matchID).WriteInt(1).WriteInt(mode).WriteInt(1).WriteInt(0).WriteInt(300).WriteFloat(0).WriteInt(0).WriteInt(2)
                .WriteDouble(start).WriteDouble(start + 1000).WriteString("跑得快").WriteString("u1|1|300,u2|2|-300")
                .WriteString(file).WriteString("").WriteDouble(0).WriteLong(9000 + round);

        /// <summary>
        /// Each frame starts with a short length that counts the two-byte code plus the body, then
        /// the code, then the body. For example, a body of WriteInt(500) is 4 bytes, so the length
        /// written is 6.
        /// </summary>
        private static void Frame(MessageWriter file, short code, MessageWriter body)
        {
            byte[] b = body.ToArray();
            file.WriteShort((short)(b.Length + 2)).WriteShort(code).WriteBytes(b);
        }

        /// <summary>A record: start, a 0.5 s pause from the file, one player, a 1 s gap, another player (both forgotten first, as on a fresh start).</summary>
        private static byte[] PlaybackFile(int first, int second)
        {
            // The tests watch for these ids to reappear in userDataCenter to know how far playback
            // has got.
            GameDataCenter.userDataCenter.removeData(first);
            GameDataCenter.userDataCenter.removeData(second);
            MessageWriter f = new MessageWriter();
            Frame(f, 912, new MessageWriter().WriteInt(0));
            Frame(f, 902, new MessageWriter().WriteInt(500));
            Frame(f, 400, new MessageWriter().WriteBytes(Messages.UserInfo(first, "p" + first)));
            Frame(f, 912, new MessageWriter().WriteInt(1000));
            Frame(f, 400, new MessageWriter().WriteBytes(Messages.UserInfo(second, "p" + second)));
            return f.ToArray();
        }

        private static PlaybackKeeper Keeper(GameObject root)
        {
            // Playback tests find the panel built from this prefab with FindObjectOfType.
            // autoPlayMode lets the recording advance without button presses.
            GameObject pref = Hall.Prefab("PlaybackPanel", go =>
            {
                PlaybackPanel panel = go.AddComponent<PlaybackPanel>();
                PlaybackPlayer player = Hall.Add<PlaybackPlayer>("player", go);
                player.autoPlayMode = true;
                Hall.Set(panel, "pbPlayer", player);
            });
            PlaybackKeeper keeper = Hall.Add<PlaybackKeeper>("playbackKeeper", root);
            Hall.Set(keeper, "playbackPlayerPanelPref", pref.GetComponent<PlaybackPanel>());
            return keeper;
        }

        [Fact]
        public void RecordsListAndPlayBackWithPauseAndResume()
        {
            Servers servers = Hall.Enter();
            servers.Web.Files["record/r1.grd"] = PlaybackFile(701, 702);
            // Clears the playback URL first, so state left by an earlier playback cannot count as
            // this test's result.
            PlaybackDataCenter.getInstance().setPlaybackUrl(null);
            GameObject root = Hall.Root("hall");
            Keeper(root);
            RecordList records = Hall.Add<RecordList>("records", root);
            PageList list = Hall.List<PageList, RecordItem>("list", records.gameObject, "roomNumText");
            RecordItem item = records.transform.Find("listItem").GetComponent<RecordItem>();
            Hall.Set(item, "playerNameText", new[] { Hall.Add<Text>("n0", item.gameObject), Hall.Add<Text>("n1", item.gameObject) });
            Hall.Set(item, "playerPointText", new[] { Hall.Add<Text>("p0", item.gameObject), Hall.Add<Text>("p1", item.gameObject) });
            Hall.Set(records, "list", list);
            Hall.Show(root);

            // Showing the list asks the server for records with 802.
            Assert.NotNull(Hall.Sent(802));
            Hall.Push(800, Record(4, 77, -1, "", 2000));
            Hall.Push(800, Record(1, 66, -1, "", 1000));
            // Both records pushed under 800 are listed, and the row texts come from the record
            // fields.
            Assert.True(App.Run(() => list.transform.childCount == 2));
            RecordItem[] rows = Hall.Rows<RecordItem>(list);
            Assert.Equal(new[] { "u1", "u2" }, new[] { Hall.Text(rows[0], "n0"), Hall.Text(rows[0], "n1") });
            Assert.Equal("123456", Hall.Text(rows[0], "roomNumText"));
            // Clicking a row sends 804. The 800 reply that follows replaces the list with the
            // single record that names a file.
            rows[0].onClick();
            Assert.NotNull(Hall.Sent(804));
            Hall.Push(800, Record(1, 77, 2, "r1.grd", 2100));
            Assert.True(App.Run(() => list.transform.childCount == 1));

            Hall.Rows<RecordItem>(list)[0].playback();
            Assert.True(App.Run(() => GameDataCenter.userDataCenter.getData(701) != null));
            // The record's file name is fetched from the web server under record/.
            Assert.True(servers.Web.Requests.Any(r => r.PathAndQuery.EndsWith("/record/r1.grd")));
            PlaybackPanel panel = UnityEngine.Object.FindObjectOfType<PlaybackPanel>();
            Assert.True(PlaybackDataCenter.getInstance().getIsPlaybacking());
            panel.pause();
            // App.Run treats 3000 frames as about a minute, so 150 frames is about 3 s. That is
            // longer than the 1 s gap before the second user, so 702 still being absent shows the
            // pause held.
            App.Run(null, 150);
            Assert.Null(GameDataCenter.userDataCenter.getData(702));
            panel.play();
            // After resuming, the second user returns within 100 frames, about 2 s.
            Assert.True(App.Run(() => GameDataCenter.userDataCenter.getData(702) != null, 100));
            // Clears the playback URL and runs two frames so this playback does not carry into
            // later tests.
            PlaybackDataCenter.getInstance().setPlaybackUrl(null);
            App.Run(null, 2);
        }

        [Fact]
        public void PlaybackByShareCodeLoadsTheSharedFile()
        {
            Servers servers = Hall.Enter();
            servers.Web.Files["record/s9.grd"] = PlaybackFile(801, 802);
            // The server answers 940 with the file name only when the request carries the int 9.
            // Any other number gets "none".
            servers.Game.On(940, (s, r) => s.Send(940, new MessageWriter().WriteString(r.ReadInt() == 9 ? "s9.grd" : "none").ToArray()));
            PlaybackDataCenter.getInstance().setPlaybackUrl(null);
            GameObject root = Hall.Root("hall");
            Keeper(root);
            PlayBackCodePanel codes = Hall.Add<PlayBackCodePanel>("codes", root);
            // The spaces around the code must be trimmed before it is read as a number, or the
            // server would answer "none".
            Hall.Set(codes, "input", Hall.Input("code", " 9 ", codes.gameObject));
            Hall.Show(root);
            codes.getPlaybackCode();
            Assert.True(App.Run(() => GameDataCenter.userDataCenter.getData(802) != null, 300));
            // The playback URL is built from the name the server returned, under record/.
            Assert.EndsWith("record/s9.grd", PlaybackDataCenter.getInstance().getPlaybackUrl());
            PlaybackDataCenter.getInstance().setPlaybackUrl(null);
            App.Run(null, 2);
        }

        [Fact]
        public void SharingARoomReportsMomentsSuccessAndUsesEachRoomsText()
        {
            Servers servers = Hall.Enter();
            // Resets ShareSDK's static requests and state so the counts below start from this
            // test.
            ShareSDK.ResetStandIn();
            ShareSDK.ShareState = ResponseState.Success;
            GameObject root = Hall.Root("hall");
            UIShareTool tool = Hall.Add<UIShareTool>("shareTool", root);
            ShareSDK sdk = tool.gameObject.AddComponent<ShareSDK>();
            Hall.Set(tool, "ssdk", sdk);
            BTNShareRoomNumber btn = Hall.Add<BTNShareRoomNumber>("share", root);
            Hall.Set(btn, "shareTool", tool);
            Hall.Set(btn, "platform", PlatformType.WeChatMoments);
            // Keeps the share tool and button across scene loads, such as one triggered by
            // entering a room. It is destroyed explicitly at the end.
            UnityEngine.Object.DontDestroyOnLoad(root);
            Hall.Show(root);
            foreach (int room in new[] { 300001, 300002 })
            {
                // Each room gets its own info text, so the shared comment can be told apart per
                // room.
                Hall.Push(200, new MessageWriter().WriteBytes(Messages.RoomInfo(room, "r", 20, info: "房间" + room)));
                servers.Game.Push(210, Messages.RoomInto(room, GameDataCenter.getUserID()));
                Assert.True(App.Run(() => GameDataCenter.getCurrentRoomID() == room));
                btn.share();
                // Each successful Moments share reports one 570 to the game server, making the
                // count 1 after the first room and 2 after the second.
                Assert.True(App.Run(() => servers.Game.Received.Count(f => f.Code == 570) == (room == 300001 ? 1 : 2)));
                Assert.Equal("房间" + room, ShareSDK.Requests.Last(r => r.kind == "ShareContent").content["comment"]);
            }
            // The first 570 frame starts with the int 1.
            Assert.Equal(1, Hall.Sent(570).ReadInt());
            // A record share uses WeChat even though the button was set to Moments, and its title
            // carries the record's data id.
            PlaybackDataCenter.getInstance().share(new com.priravo.record.MsgRecordItem { dataID = 9005, gameInfo = "跑得快" });
            Assert.True(App.Run(() => ShareSDK.Requests.Count(r => r.kind == "ShareContent") == 3));
            Assert.Equal("回放分享 ID【9005】", ShareSDK.Requests.Last().content["title"]);
            Assert.Equal(PlatformType.WeChat, ShareSDK.Requests.Last().platform);
            // Every shared image URL points at the web server's root.
            Assert.All(ShareSDK.Requests.Where(r => r.kind == "ShareContent"), r => Assert.StartsWith(servers.Web.Root, (string)r.content["imageUrl"]));

            // A failed share raises an alert and sends no 570, so the count stays at 2.
            ShareSDK.ShareState = ResponseState.Fail;
            sdk.shareType = 0;
            tool.WXShareWebpage("t", "m", "http://127.0.0.1/", "");
            Assert.True(App.Run(() => Hall.Alerted("分享出错")));
            Hall.AnswerAlerts();
            Assert.Equal(2, servers.Game.Received.Count(f => f.Code == 570));
            UnityEngine.Object.Destroy(root);
        }
    }
}
