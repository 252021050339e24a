/*
 * Covers hall room flows against the test servers. These are creating a room and reading the
 * creation message, listing and closing my rooms, entering a password room through its prompt, and
 * the room-card cost preview. The flow tests log in to the hall and wait for scene changes. The
 * cost test only wires Consume's fields and reads the text it shows.
 */
using com.priravo.game;
using com.priravo.gate.room.ui;
using Example;
using GameServer;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Table.TableTests;

namespace Tests.Table
{
    public class TableRoomTests
    {
        /// <summary>
        /// Adds a Toggle under parent with the given starting state.
        /// </summary>
        private static Toggle Toggle(GameObject parent, bool on)
        {
            Toggle t = Add<Toggle>("Toggle", parent);
            t.isOn = on;
            return t;
        }

        [Fact]
        public void CreateARoomThenListAndCloseIt()
        {
            Servers servers = App.LoginToHall();
            UIRoomCreate create = Add<UIRoomCreate>("RoomCreate");
            InputField pwd = Add<InputField>("Password", create.gameObject);
            // The password has spaces around it; the create message must carry the MD5 of plain
            // "pw".
            pwd.text = " pw ";
            LoginScene.Set(create, "passwordTI", pwd);
            // The second toggle in each group is on, which picks 3200 from gameRoomIDs as the room
            // id sent.
            LoginScene.Set(create, "dataToggles", new[] { Toggle(create.gameObject, false), Toggle(create.gameObject, true) });
            LoginScene.Set(create, "gameRooms", new[] { Toggle(create.gameObject, false), Toggle(create.gameObject, true) });
            LoginScene.Set(create, "gameRoomIDs", new[] { 3100, 3200 });
            create.createRoom();
            Assert.True(App.Run(() => App.InScene("pdk")));
            MessageReader sent = servers.Game.WaitFor(207).Reader();
            Assert.Equal(3200, sent.ReadInt());
            // Skips the fields the test does not check to reach the password string and the
            // trailing int array.
            sent.ReadInt();
            sent.ReadString();
            sent.ReadString();
            Assert.Equal(Messages.Md5("pw"), sent.ReadString());
            sent.ReadInt();
            Assert.Equal(new[] { 100, 2 }, sent.ReadIntArray());

            // The test goes back to the hall first. MyRoomList must then send 190 exactly once,
            // and the reply leaves 100001 as my only room.
            GameControler.instance.toRoom(2000);
            Assert.True(App.Run(() => App.InScene("hall")));
            Add<MyRoomList>("MyRooms");
            Assert.True(App.Run(() => servers.Game.Received.Count(f => f.Code == 190) == 1));
            Assert.Equal(new[] { 100001 }, GameDataCenter.getMyRoomList());
            RoomListItem item = Add<RoomListItem>("Room");
            item.setData(GameDataCenter.roomDataCenter.getData(100001));
            // Closing the item clears my room list and sends 213 carrying that room id.
            item.closeRoom();
            Assert.True(App.Run(() => GameDataCenter.getMyRoomList() == null));
            Assert.Equal(new[] { 100001 }, servers.Game.WaitFor(213).Reader().ReadIntArray());
        }

        [Fact]
        public void AListedPasswordRoomIsEnteredOnlyWhenThePromptIsAnsweredYes()
        {
            Servers servers = App.LoginToHall();
            // The server double accepts only "abc" for room 123456.
            TableReplies.Of(servers.Game).Passwords[123456] = "abc";
            servers.Game.Push(Messages.ROOM_INFO, Messages.RoomInfo(123456, "locked", 600, hasPassword: true));
            Assert.True(App.Run(() => GameDataCenter.roomDataCenter.getData(123456) != null));
            RoomListItem item = Add<RoomListItem>("Room");
            item.setData(GameDataCenter.roomDataCenter.getData(123456));
            item.toRoom();
            // Answering no must send no 210, even after twenty steps. The second try answers yes
            // with "abc" and lands in the pdk scene.
            App.Find<AlertInput>().no();
            App.Run(null, 20);
            Assert.DoesNotContain(servers.Game.Received, f => f.Code == 210);
            item.toRoom();
            App.Find<AlertInput>().transform.Find("Input").GetComponent<InputField>().text = "abc";
            App.Find<AlertInput>().yes();
            Assert.True(App.Run(() => App.InScene("pdk")));
        }

        [Theory]
        [InlineData(false, 0, 1, false, "×30")]
        [InlineData(false, 4, 2, true, "×18")]
        [InlineData(true, 0, 0, false, "×8")]
        [InlineData(true, 2, 1, false, "×2")]
        public void RoomCardCostPreview(bool zylc, int players, int rounds, bool fentan, string shown)
        {
            Consume consume = Add<Consume>("Consume");
            Toggle[] ren = new Toggle[5], ju = new Toggle[3];
            for (int i = 0; i < ren.Length; i++) ren[i] = Toggle(consume.gameObject, i == players);
            for (int i = 0; i < ju.Length; i++) ju[i] = Toggle(consume.gameObject, i == rounds);
            Text text = Add<Text>("Cost", consume.gameObject);
            LoginScene.Set(consume, "rentoggle", ren);
            // With EVVARA on, only the first two round toggles are given to Consume.
            LoginScene.Set(consume, "jutoggle", zylc ? ju.Take(2).ToArray() : ju);
            LoginScene.Set(consume, "fentan", Toggle(consume.gameObject, fentan));
            LoginScene.Set(consume, "EVVARA", zylc);
            LoginScene.Set(consume, "ConsumeText", text);
            App.Run(null, 2);
            // Expected previews: without EVVARA, indexes 0/1 give ×30 and 4/2 with fentan give
            // ×18. With EVVARA, 0/0 gives ×8 and 2/1 gives ×2.
            Assert.Equal(shown, text.text);
        }
    }
}
