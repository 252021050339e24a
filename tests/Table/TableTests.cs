/*
 * Covers joining and using a table: entering by number with a password, picking a seat from the
 * table list, seat selection, ready and leave, kicking, chat and dissolve voting. Tests log in
 * with App.LoginToHall and set the server's replies through TableReplies before entering. They
 * then check both the scene's state and the frames sent to the game server by code. Add, AtTable
 * and Bubble are shared with TableDeviceTests, which imports this class statically.
 */
using com.priravo.game;
using com.priravo.game.ui;
using com.priravo.gate.room;
using com.priravo.gate.room.ui;
using com.priravo.uicomp;
using com.priravo.utils;
using com.priravo.utils.ui;
using com.priravo.vote;
using com.priravo.vote.ui;
using Example;
using GameServer;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Table
{
    public class TableTests
    {
        /// <summary>
        /// Creates a named object, under parent when one is given and at the scene root otherwise,
        /// and adds T to it.
        /// </summary>
        internal static T Add<T>(string name, GameObject parent = null) where T : Component
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform);
            return go.AddComponent<T>();
        }

        /// <summary>Logs in and sits at table 555555 (pdk) as the hall's seat picker would.</summary>
        internal static Servers AtTable()
        {
            Servers servers = App.LoginToHall();
            // Seat 0 at table 555555; waiting for the pdk scene means GameTable is set up before
            // callers use it.
            GameControler.instance.toRoom(555555, 0);
            Assert.True(App.Run(() => App.InScene("pdk")));
            return servers;
        }

        [Fact]
        public void EnterByNumberAsksThePasswordAndSendsItsMd5()
        {
            Servers servers = App.LoginToHall();
            // A password for table 123456 makes the client prompt for it on entry.
            TableReplies.Of(servers.Game).Passwords[123456] = "abc";
            RoomIntoUI into = Add<RoomIntoUI>("RoomInto");
            InputField number = Add<InputField>("Number", into.gameObject);
            LoginScene.Set(into, "inputText", number);
            into.gameObject.AddComponent<UIRoomPSWIntoKeep>();
            App.Run(null, 2);
            number.text = "123456";
            into.toRoom();
            // The prompt appears only after a server reply, so the test waits for it.
            Assert.True(App.Run(() => App.Find<AlertInput>() != null));
            AlertInput prompt = App.Find<AlertInput>();
            prompt.transform.Find("Input").GetComponent<InputField>().text = "abc";
            prompt.yes();
            Assert.True(App.Run(() => App.InScene("pdk")));
            // Code 209 carries the table number. Code 210 then carries the number, a second int
            // skipped here, and the MD5 of the password rather than the plain text.
            Assert.Equal(123456, servers.Game.WaitFor(209).Reader().ReadInt());
            MessageReader entry = servers.Game.WaitFor(210).Reader();
            Assert.Equal(123456, entry.ReadInt());
            entry.ReadInt();
            Assert.Equal(Messages.Md5("abc"), entry.ReadString());
            // The entered table has four seats.
            Assert.Equal(4, GameTable.instance.getSeatTotal());
        }

        [Fact]
        public void PickAFreeSeatAtATableFromTheList()
        {
            Servers servers = App.LoginToHall();
            // Table 777001 of game 600, with seat 0 taken by 901 and the other seats free.
            servers.Game.Push(Messages.TABLE_INFO, TableReplies.TableInfo(777001, 600, [901, 0, 0, 0]));
            Assert.True(App.Run(() => GameDataCenter.roomDataCenter.getData(777001) != null));
            TableItem item = Add<TableItem>("Table");
            GameObject[] buttons = new GameObject[4], players = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                buttons[i] = new GameObject("Seat" + i);
                players[i] = new GameObject("Player" + i);
            }
            LoginScene.Set(item, "seatButtons", buttons);
            LoginScene.Set(item, "seatPlayers", players);
            item.setData(777001);
            // A taken seat hides its button and shows its player; a free seat does the reverse.
            Assert.False(buttons[0].activeSelf);
            Assert.True(players[0].activeSelf);
            Assert.True(buttons[2].activeSelf);
            Assert.False(players[2].activeSelf);
            App.Run(null, 2);
            servers.Game.Push(Messages.TABLE_INFO, TableReplies.TableInfo(777001, 600, [901, 902, 0, 0]));
            // A later table info update with seat 1 taken reaches the item that is already
            // showing.
            Assert.True(App.Run(() => players[1].activeSelf && !buttons[1].activeSelf));
            item.toSeat(2);
            Assert.True(App.Run(() => App.InScene("pdk")));
            MessageReader entry = servers.Game.WaitFor(210).Reader();
            // The entry frame carries the table and the chosen seat, 2.
            Assert.Equal(new[] { 777001, 2 }, new[] { entry.ReadInt(), entry.ReadInt() });
        }

        [Fact]
        public void ASeatButtonLeavesItsSeatInTheSelector()
        {
            AtTable();
            UISeatSelector selector = Add<UISeatSelector>("Selector");
            UISeatSelectBtn button = Add<UISeatSelectBtn>("Seat2");
            LoginScene.Set(button, "seatTotal", 4);
            LoginScene.Set(button, "seatDisplayIndex", 2);
            LoginScene.Set(button, "seatSelector", selector);
            // Clicking passes this button's seat index to the selector.
            button.onClick();
            Assert.Equal(2, selector.getCurrentSelectSeatIndex());
        }

        [Fact]
        public void ReadyUnreadyAndLeaveBackToTheHall()
        {
            Servers servers = AtTable();
            UITableControler table = Add<UITableControler>("TableControler");
            table.ready();
            // Seat 0's ready state changes only after each call has round-tripped through the
            // server, hence the waits.
            Assert.True(App.Run(() => GameTable.instance.isReady(0)));
            table.unReady();
            Assert.True(App.Run(() => !GameTable.instance.isReady(0)));
            table.closeTable();
            Assert.True(App.Run(() => App.InScene("hall")));
            // Closing the table returns to the hall and sends code 216.
            Assert.Contains(servers.Game.Received, f => f.Code == 216);
        }

        [Fact]
        public void OwnerKicksASeatedPlayerAfterConfirming()
        {
            Servers servers = App.LoginToHall();
            // p2, user 901, ends up at seat index 1, which the item is set to below.
            TableReplies.Of(servers.Game).Others.Add((901, "p2", 0, 0));
            GameControler.instance.toRoom(555555, 0);
            Assert.True(App.Run(() => App.InScene("pdk")));
            PlayerItem item = Add<PlayerItem>("Player");
            Text name = Add<Text>("Name", item.gameObject);
            UserInfo user = item.gameObject.AddComponent<UserInfo>();
            LoginScene.Set(user, "nameTF", name);
            LoginScene.Set(item, "user", user);
            item.setData(GameTable.instance.getUserIDBySeatIndex(1));
            // Kick first asks for confirmation naming the player; code 170 with the user id goes
            // out after yes.
            item.kick();
            Alert confirm = App.Find<Alert>();
            Assert.Equal("确定踢出【p2】吗?", confirm.transform.Find("Info").GetComponent<Text>().text);
            confirm.yes();
            Assert.Equal(901, servers.Game.WaitFor(170).Reader().ReadInt());
        }

        /// <summary>
        /// Builds a seat's chat bubble with a Text child and a three-second show time.
        /// </summary>
        internal static ChatShow Bubble(string name)
        {
            ChatShow show = Add<ChatShow>(name);
            LoginScene.Set(show, "textShow", Add<Text>("Text", show.gameObject));
            LoginScene.Set(show, "rectTransform", show.GetComponent<RectTransform>());
            LoginScene.Set(show, "showTimeSecond", 3f);
            return show;
        }

        [Fact]
        public void ChatPhraseAndTextShowAtTheSendersSeat()
        {
            Servers servers = AtTable();
            UITableChatShow chat = Add<UITableChatShow>("TableChat");
            ChatShow mine = Bubble("Seat0");
            chat.seatChatShows = new[] { mine, Bubble("Seat1"), Bubble("Seat2"), Bubble("Seat3") };
            LoginScene.Set(chat, "chatSounds", new AudioClip[0]);
            GameObject list = new GameObject("ChatList");
            ChatListItem item = Add<ChatListItem>("Item", list);
            LoginScene.Set(item, "text", Add<Text>("Label", item.gameObject));
            TalkPanel talk = Add<TalkPanel>("Talk");
            InputField input = Add<InputField>("Input", talk.gameObject);
            LoginScene.Set(talk, "input", input);
            App.Run(null, 2);

            // Phrase 2 of game 600 shows in the sender's bubble and goes out as short 2 on code
            // 220; picking it hides the phrase list.
            item.setData(TableChat.instance.getChatData(600, 2));
            item.onClick();
            Assert.True(App.Run(() => mine.gameObject.activeSelf));
            Assert.Equal(TableChat.instance.getChatData(600, 2).getMsg(), mine.transform.Find("Text").GetComponent<Text>().text);
            Assert.Equal(2, servers.Game.WaitFor(220).Reader().ReadShort());
            Assert.False(list.activeSelf);

            // Typed text is trimmed both for display and for sending on code 221.
            input.text = "  hello  ";
            talk.send();
            Assert.True(App.Run(() => mine.transform.Find("Text").GetComponent<Text>().text == "hello"));
            Assert.Equal("hello", servers.Game.WaitFor(221).Reader().ReadString());
        }

        [Fact]
        public void VoteToDissolveShowsThePanelAndEndsOn702()
        {
            Servers servers = AtTable();
            UIVotePanel panel = Add<UIVotePanel>("VotePanel");
            GameObject buttons = new GameObject("Buttons");
            buttons.transform.SetParent(panel.transform);
            Text info = Add<Text>("Info", panel.gameObject);
            LoginScene.Set(panel, "buttons", buttons);
            LoginScene.Set(panel, "voteType", 1);
            LoginScene.Set(panel, "voteInfo", info);
            App.Run(null, 2);
            Assert.False(panel.gameObject.activeSelf);

            // Voting to end asks for confirmation; after yes the panel and its buttons show, with
            // the vote info text.
            Add<UITableControler>("TableControler").voteEndGame();
            App.Find<Alert>().yes();
            Assert.True(App.Run(() => panel.gameObject.activeSelf && buttons.activeSelf));
            Assert.Equal("dissolve", info.text);

            // Voting sends code 700 with two ints, both 1 here; the panel then hides and vote 1 is
            // removed.
            panel.onVote(1);
            MessageReader vote = servers.Game.WaitFor(700).Reader();
            Assert.Equal(1, vote.ReadInt());
            Assert.Equal(1, vote.ReadInt());
            Assert.True(App.Run(() => !panel.gameObject.activeSelf));
            Assert.Null(VoteCenter.voteDataCenter.getData(1));
        }
    }
}
