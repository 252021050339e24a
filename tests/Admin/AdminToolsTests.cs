/*
 * Exercises the admin scene's tools end to end against the fake game server. Each test enters the
 * admin room through EnterAdmin, builds the components it needs with Add, Child and Template,
 * wiring their serialized fields as the inspector would, and then drives a UI action. It checks
 * either the frames the client sent, using Sent and Ints, or the state that follows frames the
 * test pushes. Pushed bodies are written with MessageWriter in the field order the client reads
 * them. The tests share static state (AdminDataCenter, GameDataCenter, GameConfig, the alert
 * event), so some of them reset it before or after use.
 */
using com.priravo.admin;
using com.priravo.admin.message;
using com.priravo.admin.ui;
using com.priravo.admin.ui.fisher;
using com.priravo.admin.ui.roulette;
using com.priravo.admin.user;
using com.priravo.game;
using com.priravo.net;
using com.priravo.game.roulette;
using com.priravo.room.message;
using com.priravo.top;
using com.priravo.top.ui;
using com.priravo.uicomp;
using Example;
using GameServer;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Admin.AdminScene;

namespace Tests.Admin
{
    public class AdminToolsTests
    {
        /// <summary>
        /// Reads only the first n ints of the body, in order, and leaves any later fields unread.
        /// This lets a check cover the leading ints of a frame that carries more.
        /// </summary>
        private static int[] Ints(Frame f, int n)
        {
            MessageReader r = f.Reader();
            return Enumerable.Range(0, n).Select(_ => r.ReadInt()).ToArray();
        }

        /// <summary>
        /// An admin room body: a room info record for id, named "r" + id, of type 0, with the given
        /// child room IDs and seats. It is followed by the two fixed ints 3 and 1500 and then the
        /// admin data array, which may be null.
        /// </summary>
        private static byte[] AdminRoom(int id, int[] children, int[] adminData, int[] seats = null) =>
            new MessageWriter().WriteBytes(Messages.RoomInfo(id, "r" + id, 0, children, seatArray: seats))
                .WriteInt(3).WriteInt(1500).WriteIntArray(adminData).ToArray();

        /// <summary>
        /// An order body: id, buy, money, two zero ints, then the strings "buyer" + id, "acc" + id,
        /// "t" and "m". For example, Order(1, 1, 500) is buyer1 with account acc1.
        /// </summary>
        private static byte[] Order(int id, int buy, int money) => new MessageWriter().WriteInt(id).WriteInt(buy).WriteInt(money)
            .WriteInt(0).WriteInt(0).WriteString("buyer" + id).WriteString("acc" + id).WriteString("t").WriteString("m").ToArray();

        /// <summary>The text of a named part of a list's row.</summary>
        private static string Row(VList list, int i, string part) => list.transform.GetChild(i).Find(part).GetComponent<Text>().text;

        /// <summary>
        /// A row template for a list. Any field value that is a Component is moved under the new
        /// object, so each row copied from it carries those parts and Row can find them by name.
        /// The template itself is then left inactive.
        /// </summary>
        private static GameObject Template<T>(params object[] fields) where T : Component
        {
            T c = Add<T>("item", fields);
            foreach (Component part in fields.OfType<Component>()) part.transform.SetParent(c.transform);
            c.gameObject.SetActive(false);
            return c.gameObject;
        }

        /// <summary>
        /// toJDDDZ, toNZDDZ and toHall each send code 210 with the target room ID first: 2110, 2120
        /// and 2000. The server then moves the user into 2110 with room type 3. The client must
        /// load AdminMonitoring, and the AdminLiveKeep from EnterAdmin must still exist after that
        /// scene load.
        /// </summary>
        [Fact]
        public void AdminHallsAreEnteredByRoomIDAndTheirScenesFollowTheRoomType()
        {
            Servers servers = EnterAdmin();
            adminUI ui = Add<adminUI>("adminUI", "setting", new GameObject("setting"));
            ui.toJDDDZ();
            Assert.Equal(2110, Ints(Sent(servers, 210), 1)[0]);
            ui.toNZDDZ();
            Assert.Equal(2120, Ints(Sent(servers, 210), 1)[0]);
            ui.toHall();
            Assert.Equal(2000, Ints(Sent(servers, 210), 1)[0]);
            servers.Game.Push(Messages.ROOM_INFO, Messages.RoomInfo(2110, "jd", 3));
            servers.Game.Push(Messages.ROOM_INTO, Messages.RoomInto(2110, GameDataCenter.getUserID()));
            Assert.True(App.Run(() => App.InScene("AdminMonitoring")));
            Assert.NotNull(App.Find<AdminLiveKeep>());
        }

        [Fact]
        public void OrdersAreListedAndAHandledOrderLeavesTheList()
        {
            Servers servers = EnterAdmin();
            int sounds = 0;
            // Each incoming order is expected to raise one alert sound, so two orders must give 2.
            // The handler is removed once both are listed, so the shared event centre keeps
            // nothing from this test.
            OnAdminEvent onSound = () => sounds++;
            AdminEventCenter.instance.onAlertSound += onSound;
            InputField accounts = Child<InputField>("accounts");
            AdminBuyExchangePanel panel = Add<AdminBuyExchangePanel>("panel", "accounts", accounts, "reg", Child<InputField>("reg"));
            PageList list = Add<PageList>("list", "listItem", Template<OrderItem>("name", Child<Text>("n"), "money", Child<Text>("m"),
                "buyBtn", Child<Image>("b"), "exchangeBtn", Child<Image>("e")));
            Add<AdminOrderList>("orders", "list", list, "buyExchangePanel", panel, "orderMode", true);
            // The order list asks for orders when it starts. Consuming that request here means the
            // later Sent calls see only frames caused by this test.
            Sent(servers, AdminProtocalCode.ORDER);
            servers.Game.Push(AdminProtocalCode.ORDER, Order(1, 1, 500));
            servers.Game.Push(AdminProtocalCode.ORDER, Order(2, 0, 300));
            Assert.True(App.Run(() => list.transform.childCount == 2 && sounds == 2));
            // The test does not fix the row order, so it finds buyer1's row and requires buyer2 in
            // the other.
            int first = Row(list, 0, "n") == "buyer1" ? 0 : 1;
            Assert.Equal("buyer2", Row(list, 1 - first, "n"));
            AdminEventCenter.instance.onAlertSound -= onSound;

            // Clicking a row copies that order's account (acc1) into the panel's account field.
            list.transform.GetChild(first).GetComponent<OrderItem>().onClick();
            Assert.Equal("acc1", accounts.text);
            // An account of a single space is refused with the input-accounts alert, and nothing
            // is sent.
            accounts.text = " ";
            panel.sub();
            Assert.Contains(GlobalLgConfig.ALERT_INPUT_ACCOUNTS, Alerts());
            Answer(true);
            accounts.text = "acc1";
            // protectMoney is global. At 9800 the exchange is refused with the no-money alert. It
            // is then reset to 0, the exchange goes through, and BUY_EXCHANGE carries order id 1
            // first.
            GameConfig.protectMoney = 9800;
            panel.sub();
            Assert.Contains(GlobalLgConfig.ALERT_CANT_EXCHANGE_NO_HAVE_MONEY, Alerts());
            Answer(true);
            GameConfig.protectMoney = 0;
            panel.sub();
            Assert.Equal(1, Ints(Sent(servers, AdminProtocalCode.BUY_EXCHANGE), 1)[0]);
            list.transform.GetChild(1 - first).GetComponent<OrderItem>().onClick();
            Assert.Equal("acc2", accounts.text);
            panel.sub();
            Assert.Equal(2, Ints(Sent(servers, AdminProtocalCode.BUY_EXCHANGE), 1)[0]);
            // Replies carry the order id and a result byte. After order 2 gets 0 and order 1 gets
            // 1, exactly one order remains and it is buyer2. So here only the reply with byte 1
            // removes its order, and the panel must then be hidden.
            servers.Game.Push(AdminProtocalCode.BUY_EXCHANGE, new MessageWriter().WriteInt(2).WriteByte(0).ToArray());
            servers.Game.Push(AdminProtocalCode.BUY_EXCHANGE, new MessageWriter().WriteInt(1).WriteByte(1).ToArray());
            Assert.True(App.Run(() => AdminDataCenter.adminOrderDic.getCount() == 1 && list.transform.childCount == 1));
            Assert.Equal("buyer2", Row(list, 0, "n"));
            Assert.False(panel.gameObject.activeSelf);
        }

        [Fact]
        public void MonitoringARoomListsItsRoomsAndTablesAndKeepsThePageMonitored()
        {
            Servers servers = EnterAdmin();
            // Codes 201 and 203 both deliver admin rooms. 4000 is a parent of 4001 and 4002. 4002
            // comes by 203 with seven admin ints and seats 0 and 9, and must be stored as
            // MsgAdminTableInfo with those seats.
            servers.Game.Push(201, AdminRoom(4000, new[] { 4001, 4002 }, null));
            servers.Game.Push(201, AdminRoom(4001, null, null));
            servers.Game.Push(203, AdminRoom(4002, null, new[] { 2000, 1, 7, 0, 100, 200, 300 }, new[] { 0, 9 }));
            Assert.True(App.Run(() => GameDataCenter.roomDataCenter.getData(4002) is MsgAdminTableInfo));
            Assert.Equal(new[] { 0, 9 }, ((MsgAdminTableInfo)GameDataCenter.roomDataCenter.getData(4002)).seatArray);

            PageList list = Add<PageList>("rooms", "listItem", Template<AdminRoomInfoItem>("adminDataText", Child<Text>("data")));
            Add<MonitoringRoomListUI>("monitor", "roomList", list, "keepCurrentRoomMode", true);
            Add<KeepPageRoom>("keep", "list", list);
            // Monitoring the parent must list its two children and make 4000 the current monitored
            // room. It must also send MONITORING_ROOM three times: 4000 with 0, then 4001 and 4002
            // each with 1.
            AdminMonitoringRoomInfoItem parent = Add<AdminMonitoringRoomInfoItem>("parent");
            parent.setData(GameDataCenter.roomDataCenter.getData(4000));
            parent.monitoring();
            Assert.True(App.Run(() => list.transform.childCount == 2));
            Assert.Equal(4000, AdminDataCenter.getCurrentMonitoringRoomID());
            Assert.StartsWith("红:3", Row(list, 1, "data"));
            Assert.True(App.Run(() => servers.Game.Received.Count(f => f.Code == AdminProtocalCode.MONITORING_ROOM) == 3));
            Assert.Equal(new[] { new[] { 4000, 0 }, new[] { 4001, 1 }, new[] { 4002, 1 } },
                servers.Game.Received.Where(f => f.Code == AdminProtocalCode.MONITORING_ROOM).Select(f => Ints(f, 2)).ToArray());
            // The current monitored room is shared state, so it is set back to 0 for the tests
            // that follow.
            AdminDataCenter.setCurrentMonitoringRoomID(0);
        }

        [Fact]
        public void RoomControlClosesSetsVirtualPlayersAndSetsAndPublishesAProperty()
        {
            Servers servers = EnterAdmin();
            InputField key = Child<InputField>("key"), value = Child<InputField>("value");
            AdminSetPropPanel props = Add<AdminSetPropPanel>("props", "idText", Child<InputField>("id"), "keyText", key, "valueText", value);
            servers.Game.Push(201, AdminRoom(4100, null, null));
            // The set-property panel is expected to hide itself once started.
            Assert.True(App.Run(() => GameDataCenter.roomDataCenter.getData(4100) != null && !props.gameObject.activeSelf));
            AdminRoomInfoItem item = Add<AdminRoomInfoItem>("row");
            item.setData(GameDataCenter.roomDataCenter.getData(4100));

            // closeRoom waits for confirmation. Only after the yes answer is CLOSE_ROOM sent, with
            // room ID 4100 and 0.
            item.closeRoom();
            Answer(true);
            Assert.Equal(new[] { 4100, 0 }, Ints(Sent(servers, AdminProtocalCode.CLOSE_ROOM), 2));

            // A non-numeric count ("many") gets the enter-a-count alert. Once that alert is
            // answered and a frame has run, a second prompt given 12 sends VITUAL_PLAYER_NUM with
            // 4100 and 12.
            item.setVitualPlayerNum();
            AlertInput ask = App.Find<AlertInput>();
            ask.transform.Find("Input").GetComponent<InputField>().text = "many";
            ask.yes();
            Assert.Contains("请输入虚拟在线人数！", Alerts());
            Answer(true);
            App.Run(null, 1);
            item.setVitualPlayerNum();
            App.Find<AlertInput>().transform.Find("Input").GetComponent<InputField>().text = "12";
            App.Find<AlertInput>().yes();
            Assert.Equal(new[] { 4100, 12 }, Ints(Sent(servers, AdminProtocalCode.VITUAL_PLAYER_NUM), 2));

            // setProp on the row opens the panel for room 4100. Saving with an empty key and value
            // gives the wrong-parameters alert. With rate=5 it sends ROOM_DYNAMIC_SETTING as room
            // ID, key and value, and publishing then sends the broadcast code with the room ID
            // first.
            item.setProp();
            Assert.True(props.gameObject.activeSelf);
            props.setProp();
            Assert.Contains("请输入正确参数！", Alerts());
            Answer(true);
            key.text = "rate"; value.text = "5";
            props.setProp();
            MessageReader r = Sent(servers, AdminProtocalCode.ROOM_DYNAMIC_SETTING).Reader();
            Assert.Equal((4100, "rate", "5"), (r.ReadInt(), r.ReadString(), r.ReadString()));
            props.publishProp();
            Assert.Equal(4100, Ints(Sent(servers, AdminProtocalCode.ROOM_SETTING_UPDATE_BROADCAST), 1)[0]);
        }

        [Fact]
        public void AFisherRoomIsTunedAndARouletteRoomShowsItsState()
        {
            Servers servers = EnterAdmin();
            // The fisher values behave as if scaled by 100000000. Admin data 101, 101, 20000000
            // sets the slider to 0.2, and moving it to 0.5 sends ROOM_SETTING for 4200 with 101,
            // 0, 50000000.
            servers.Game.Push(201, AdminRoom(4200, null, new[] { 101, 101, 20000000 }));
            servers.Game.Push(203, AdminRoom(4201, null, new[] { 2000, 2, 7, 1, 0, 0, 0 }, new[] { 0 }));
            Assert.True(App.Run(() => GameDataCenter.roomDataCenter.getData(4201) != null));
            Slider slider = Child<Slider>("slider");
            AdminFisherRoomItem fisher = Add<AdminFisherRoomItem>("fisher", "slider", slider);
            fisher.setData(GameDataCenter.roomDataCenter.getData(4200));
            Assert.Equal(0.2f, slider.value, 3);
            slider.value = 0.5f;
            fisher.onSliderChange();
            MessageReader r = Sent(servers, AdminProtocalCode.ROOM_SETTING).Reader();
            Assert.Equal(4200, r.ReadInt());
            Assert.Equal(new[] { 101, 0, 50000000 }, r.ReadIntArray());

            Text num = Child<Text>("num"), stat = Child<Text>("stat");
            Toggle open = Child<Toggle>("open");
            RouletteNumShow show = Add<RouletteNumShow>("show", "numText", num);
            AdminRouletteRoomItem roulette = Add<AdminRouletteRoomItem>("roulette", "openNumText", show, "gameStatText", stat, "openToggle", open);
            // With admin data 2000, 2, 7, 1, the roulette row shows number 7 and state 转动, with
            // the open toggle on and the number shown. With 2000, 0, -1, 0 it shows 等待, the toggle
            // off and the number hidden.
            roulette.setData(GameDataCenter.roomDataCenter.getData(4201));
            Assert.Equal(("7", "转动", true, true), (num.text, stat.text, open.isOn, show.gameObject.activeSelf));
            // The second table info is built directly, so Also sets its adminData through the same
            // serialized-field setter the scene helpers use.
            roulette.setData(new MsgAdminTableInfo().Also(t => LoginScene.Set(t, "adminData", new[] { 2000, 0, -1, 0, 0, 0, 0 })));
            Assert.Equal(("等待", false, false), (stat.text, open.isOn, show.gameObject.activeSelf));
        }

        /// <summary>
        /// Each case gives the tool kind, the expected code and the ints expected in that frame.
        /// The user ID 5 comes first, and for transfers the next int is 0 for coins and 1 for
        /// cards. Coins are typed as 1.5 and sent as 150, which is the amount times 100. Cards are
        /// typed as 1 and sent as 1.
        /// </summary>
        public static TheoryData<string, short, int[]> Transfers => new()
        {
            { "admin coins", AdminProtocalCode.TRANSFER_ACCOUNTS, new[] { 5, 0, 150 } },
            { "admin cards", AdminProtocalCode.TRANSFER_ACCOUNTS, new[] { 5, 1, 1 } },
            { "player coins", AdminProtocalCode.TRANSFER_ACCOUNTS, new[] { 5, 0, 150 } },
            { "player cards", AdminProtocalCode.TRANSFER_ACCOUNTS, new[] { 5, 1, 1 } },
            { "withdraw coins", AdminProtocalCode.XIA_FEN_MONEY, new[] { 5, 150 } },
            { "withdraw cards", AdminProtocalCode.XIA_FEN_ROOM_CARD, new[] { 5, 1 } },
        };

        [Theory]
        [MemberData(nameof(Transfers))]
        public void GoodsAreTransferredOrWithdrawnAfterConfirmation(string kind, short code, int[] sent)
        {
            Servers servers = EnterAdmin();
            bool coins = kind.EndsWith("coins");
            InputField uid = Child<InputField>("uid", "5"), num = Child<InputField>("num");
            Toggle money = Child<Toggle>("money");
            money.isOn = coins;
            // The player tool is created inside the lambda. Each call to sub therefore adds a new
            // TransferAccount, and passes 0 for coins or 1 for cards.
            Action sub = kind.StartsWith("admin") ? Add<AdminTransferAccount>("t", "userIDText", uid, "numText", num, "moneyToggle", money).sub
                : kind.StartsWith("withdraw") ? Add<AdminXiaFenAccount>("x", "userIDText", uid, "numText", num, "moneyToggle", money).sub
                : () => Add<TransferAccount>("p", "userIDText", uid, "numText", num).sub(coins ? 0 : 1);
            // The amount is still empty here, so every kind must answer with the enter-an-amount
            // alert.
            sub();
            Assert.Contains("请输入数额！", Alerts());
            Answer(true);
            num.text = coins ? "1.5" : "1";
            sub();
            // A valid amount only raises a confirmation. Nothing with the code may be sent until
            // that alert is answered yes.
            Assert.Empty(servers.Game.Received.Where(f => f.Code == code));
            Answer(true);
            Assert.Equal(sent, Ints(Sent(servers, code), sent.Length));
        }

        [Fact]
        public void AManagerIsAssignedAndThePlayerSideBindsOneWhileItsFriendIDIsSmall()
        {
            Servers servers = EnterAdmin();
            // The admin panel sends USER_SET_FRIEND_ID with friend ID 8 first, then user 5.
            Add<AdminRegManagerPanel>("admin", "inputText", Child<InputField>("f", "8"), "userInputText", Child<InputField>("u", "5")).setManagerID();
            Assert.Equal(new[] { 8, 5 }, Ints(Sent(servers, AdminProtocalCode.USER_SET_FRIEND_ID), 2));

            // The player panel needs two frames to start, then sends code 402 with 7. When the
            // user's info arrives with friend ID 11, its object is expected to be destroyed. The
            // player == null check sees this through UnityEngine.Object equality, which treats
            // destroyed objects as null.
            RegManagerPanel player = Add<RegManagerPanel>("player", "inputText", Child<InputField>("f", "7"));
            App.Run(null, 2);
            player.setManagerID();
            Assert.Equal(7, Ints(Sent(servers, 402), 1)[0]);
            Account u1 = servers.Accounts.Find("u1");
            servers.Game.Push(Messages.USER_INFO, Messages.UserInfo(u1.UserID, u1.Name, friendID: 11));
            Assert.True(App.Run(() => player == null));
        }

        [Fact]
        public void ABroadcastIsSentAndAQueriedUserIsShown()
        {
            Servers servers = EnterAdmin();
            InputField text = Child<InputField>("text", "hello");
            // The broadcast waits for a yes. It is sent as 0, the text, the count 3 and a long
            // 5000 for the interval typed as 5. clearOnSend must then empty the input.
            Add<AdminBroadcast>("b", "input", text, "inputSendNum", Child<InputField>("n", "3"), "inputSpaceTime", Child<InputField>("s", "5"),
                "clearOnSend", true).sendBroadcast();
            Answer(true);
            MessageReader r = Sent(servers, AdminProtocalCode.BROADCAST_INFO).Reader();
            Assert.Equal((0, "hello", 3, 5000L), (r.ReadInt(), r.ReadString(), r.ReadInt(), r.ReadLong()));
            Assert.Equal("", text.text);

            // A second account is added on the fake server. Querying its ID sends it, and the
            // reply must put its name, Second, into the name text.
            Account u2 = servers.Accounts.AddUser("u2", "pw2", "Second");
            Text name = Child<Text>("name");
            UserInfo info = Add<UserInfo>("info", "nameTF", name);
            Add<QueryUserInfo>("query", "userInput", Child<InputField>("q", u2.UserID.ToString()), "userInfo", info).query();
            Assert.Equal(u2.UserID, Ints(Sent(servers, GameRoomConfig.SERVER_ADMIN_QUERY_USER_INFO), 1)[0]);
            Assert.True(App.Run(() => name.text == "Second"));
        }

        [Fact]
        public void UsersAreListedByLoginTimeAndTheirOnlineChangesAreLogged()
        {
            Servers servers = EnterAdmin();
            Text log = Child<Text>("log");
            Add<AdminLogInfoShow>("logShow", "infoText", log);
            Text role = Child<Text>("role");
            Add<AdminUserInfo>("me", "adminType", role);
            PageList list = Add<PageList>("users", "listItem", Template<UserItem>("idTxt", Child<Text>("id")));
            Add<UserList>("userList", "list", list);
            // Login times 1e13, 3e13 and 2e13 put u1 in the middle. The list must be newest first:
            // 702, then u1, then 701.
            servers.Game.Push(Messages.USER_INFO, Messages.UserInfo(701, "old", loginTime: 1e13));
            servers.Game.Push(Messages.USER_INFO, Messages.UserInfo(702, "new", loginTime: 3e13));
            Account u1 = servers.Accounts.Find("u1");
            // u1 arriving as ADMIN_BOSS must set the role text to 老板, and an admin-only display
            // added afterwards stays active.
            servers.Game.Push(Messages.USER_INFO, Messages.UserInfo(u1.UserID, u1.Name, userType: GameRoomConfig.ADMIN_BOSS, loginTime: 2e13));
            Assert.True(App.Run(() => list.transform.childCount >= 3 && role.text == "老板"));
            Assert.True(Add<UIUserTypeDisplay>("adminOnly").gameObject.activeSelf);
            Assert.Equal(new[] { "702", u1.UserID.ToString(), "701" },
                Enumerable.Range(0, 3).Select(i => Row(list, i, "id")).ToArray());

            // Code 300 carries a user ID and a byte. 1 for user 701 must log "old上线了", and 0 for
            // user 702 must log "new下线了", using the names from the infos above.
            servers.Game.Push(300, new MessageWriter().WriteInt(701).WriteByte(1).ToArray());
            servers.Game.Push(300, new MessageWriter().WriteInt(702).WriteByte(0).ToArray());
            Assert.True(App.Run(() => log.text.Contains("old上线了") && log.text.Contains("new下线了")));
        }

        [Fact]
        public void SystemMessagesAreSortedAndTheTopRewardsAreSavedInOrder()
        {
            Servers servers = EnterAdmin();
            // The system-message store is shared between tests, so it is emptied before the two
            // messages arrive.
            GameDataCenter.sysMsgCenter.clear();
            VList msgs = Add<VList>("msgs", "listItem", Template<SysMsgItem>("title", Child<Text>("title"), "date", Child<Text>("date")));
            Add<SysMsgList>("sys", "list", msgs);
            // Message 1 has order 5 and message 2 has order 1. The list must sort by ascending
            // order, so message 2 comes first. Its title "[t]i2" puts the second string in
            // brackets before the first.
            foreach (var (id, order) in new[] { (1L, 5), (2L, 1) })
                servers.Game.Push(150, new MessageWriter().WriteLong(id).WriteLong(0).WriteLong(0).WriteInt(0).WriteString("i" + id).WriteString("t")
                    .WriteByte(1).WriteByte(0).WriteString("d").WriteInt(order).ToArray());
            Assert.True(App.Run(() => msgs.getData()?.Length == 2));
            Assert.Equal(new[] { 1, 5 }, msgs.getData().Cast<com.priravo.gate.message.MsgSysMsg>().Select(m => m.order));
            Assert.Equal("[t]i2", Row(msgs, 0, "title"));

            VList rewards = Add<VList>("rewards", "listItem", Template<TopRewardItemShow>("top", Child<Text>("top"), "reward", Child<Text>("reward")));
            Add<TopRewardListUI>("prizes", "list", rewards, "topType", (short)120, "view", Child<RectTransform>("view"));
            TopRewardEditUI top = Add<TopRewardEditUI>("top", "list", rewards);
            // Building the reward list and its editor sends code 502 with top type 120.
            Assert.Equal(120, Sent(servers, 502).Reader().ReadShort());
            // A reward body holds top type 120, the int 10, rank ends [3, end], rewards [50, 10]
            // and a zero array. With end 2 the second row reads 4-2, starting one past the first
            // end, 3. Saving is then refused because the ends must rise.
            Func<int, byte[]> prizes = end => new MessageWriter().WriteShort(120).WriteInt(10).WriteIntArray(new[] { 3, end })
                .WriteIntArray(new[] { 50, 10 }).WriteIntArray(new[] { 0, 0 }).ToArray();
            servers.Game.Push(504, prizes(2));
            Assert.True(App.Run(() => rewards.transform.childCount == 2 && Row(rewards, 1, "top") == "4-2"));
            top.saveData();
            Assert.Contains("排行数值必须从小到大！", Alerts());
            Answer(true);
            // With end 10 the second row reads 4-10, and saving sends 504 with 120 and 10. The
            // ends array follows, then the rewards array; the zero array is not checked.
            servers.Game.Push(504, prizes(10));
            Assert.True(App.Run(() => Row(rewards, 1, "top") == "4-10"));
            top.saveData();
            MessageReader r = Sent(servers, 504).Reader();
            Assert.Equal((120, 10), (r.ReadShort(), r.ReadInt()));
            Assert.Equal(new[] { 3, 10, 50, 10 }, r.ReadIntArray().Concat(r.ReadIntArray()));
        }
    }

    internal static class Ext
    {
        /// <summary>
        /// Runs the action on the value and returns that value, so an object can be set up inside
        /// an expression.
        /// </summary>
        public static T Also<T>(this T t, Action<T> a) { a(t); return t; }
    }
}
