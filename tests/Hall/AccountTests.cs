/*
 * Covers hall account flows: WeChat login, promoter query and bind, room-card and cash exchange,
 * offline buying, avatar change and the real-name check. Each panel is built inactive with the
 * Hall helpers so its fields are set before it starts, then shown. Assertions read the messages
 * the client sent by code and push server replies back.
 */
using System.Collections;
using cn.sharesdk.unity3d;
using com.priravo.game.ui;
using com.priravo.game.ui.main;
using com.priravo.poker.game.ui.bank;
using com.priravo.spread;
using GameServer;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Hall
{
    public class AccountTests
    {
        [Fact]
        public void WechatLoginAuthorisesAndReachesTheHall()
        {
            Servers servers = App.Start();
            ShareSDK.ResetStandIn();
            // Authorisation and user info are both made to succeed, and the user info table
            // supplies the nickname, openid and sex sent on.
            ShareSDK.AuthState = ShareSDK.UserInfoState = ResponseState.Success;
            ShareSDK.UserInfo = new Hashtable { { "nickname", "微信用户" }, { "openid", "oWX123" }, { "headimgurl", "http://127.0.0.1/h.png" }, { "sex", "1" } };
            GameObject root = Hall.Root("wechat");
            UIWechatLogin wx = root.AddComponent<UIWechatLogin>();
            wx.ssdk = root.AddComponent<ShareSDK>();
            root.transform.SetParent(App.Panel("menu").transform);
            Hall.Show(root);
            wx.login();
            Assert.True(App.Run(() => App.InScene("hall")));
            // Exactly one registration request must be made. Its form maps openid to username and
            // nickname to nicename, and sends platfrom as "22", spelled as the key stands.
            WebRequest reg = servers.Web.Requests.Single(r => r.PathAndQuery.Contains("login_reg.php"));
            Assert.Equal("oWX123", reg.Form["username"]);
            Assert.Equal("微信用户", reg.Form["nicename"]);
            Assert.Equal("1", reg.Form["sex"]);
            Assert.Equal("22", reg.Form["platfrom"]);
            // The SDK calls must happen in this order: Authorize, GetAuthInfo, GetUserInfo.
            Assert.Equal(new[] { "Authorize", "GetAuthInfo", "GetUserInfo" }, ShareSDK.Requests.Select(r => r.kind));
        }

        [Theory]
        [InlineData(ResponseState.Cancel)]
        [InlineData(ResponseState.Fail)]
        public void AWechatLoginThatIsNotAuthorisedTakesTheLoadingViewDown(ResponseState state)
        {
            App.Start();
            ShareSDK.ResetStandIn();
            ShareSDK.AuthState = state;
            GameObject root = Hall.Root("wechat");
            UIWechatLogin wx = root.AddComponent<UIWechatLogin>();
            wx.ssdk = root.AddComponent<ShareSDK>();
            GameObject loading = Hall.Add<Image>("loading", root).gameObject;
            Hall.Set(wx, "loading", loading);
            root.transform.SetParent(App.Panel("menu").transform);
            Hall.Show(root);
            wx.login();
            // The loading view is shown at once by login. After a cancelled or failed
            // authorisation it must come down only once an alert appears.
            Assert.True(loading.activeSelf);
            Assert.True(App.Run(() => Hall.Alerts().Length > 0));
            Assert.False(loading.activeSelf);
        }

        [Fact]
        public void PromoterStatsShowAndABindClosesTheBindPanel()
        {
            Servers servers = Hall.Enter();
            int me = GameDataCenter.getUserID();
            GameObject root = Hall.Root("spread");
            QuerySpreadInfoShow query = Hall.Add<QuerySpreadInfoShow>("query", root);
            Text parent = Hall.Add<Text>("parent", query.gameObject), gmid = Hall.Add<Text>("gmid", query.gameObject);
            Hall.Set(query, "parentNameText", parent);
            Hall.Set(query, "textSpreadGMID", gmid);
            SpreadSetPanel bind = Hall.Add<SpreadSetPanel>("bind", root);
            // The bind input holds " 77 " with spaces around it; the 550 frame must still carry
            // the int 77.
            Hall.Set(bind, "inputText", Hall.Input("id", " 77 ", bind.gameObject));
            Hall.Show(root);
            Assert.True(bind.gameObject.activeSelf);

            query.query(4321);
            Assert.Equal(4321, Hall.Sent(554).ReadInt());
            // The reply is the Spread layout with a trailing long 66, which must show as the GMID
            // text.
            Hall.Push(554, Spread(4321, 9, "推广员").WriteLong(66));
            Assert.True(App.Run(() => parent.text == "推广员"));
            Assert.Equal("66", gmid.text);

            bind.setSpreadID();
            Assert.Equal(77, Hall.Sent(550).ReadInt());
            Hall.Push(552, Spread(me, 77, "p77"));
            // The 552 reply naming this user and parent 77 must destroy the bind panel, which
            // Unity then compares equal to null.
            Assert.True(App.Run(() => bind == null));
        }

        private static MessageWriter Spread(long uid, long pid, string pname)
        {
            // Uid, parent ID and parent name come first, then ten longs 0 to 9 and a trailing
            // string.
            MessageWriter w = new MessageWriter().WriteLong(uid).WriteLong(pid).WriteString(pname);
            for (int i = 0; i < 10; i++) w.WriteLong(i);
            return w.WriteString("2026-12-13");
        }

        [Fact]
        public void ExchangeCashOutAndOfflineBuySendTheirMessages()
        {
            Servers servers = Hall.Enter();
            MySelfGoodsExchange cards = Hall.Add<MySelfGoodsExchange>("exchange");
            InputField num = Hall.Input("num", "3", cards.gameObject);
            Hall.Set(cards, "RoomCardNum", num);
            cards.roomCardToMoney();
            // Three room cards are offered for 300 coins. Once the alert is answered, the 412
            // frame carries -1, 0, 300; the reverse exchange sends 0, -1, 3 as the second 412
            // frame.
            Assert.True(Hall.Alerted("确认使用3房卡兑换300金币"));
            Hall.AnswerAlerts();
            MessageReader r = Hall.Sent(412);
            Assert.Equal(new[] { -1, 0, 300 }, new[] { r.ReadInt(), r.ReadInt(), r.ReadInt() });
            cards.moneyToRoomCard();
            Hall.AnswerAlerts();
            r = Hall.Sent(412, 2);
            Assert.Equal(new[] { 0, -1, 3 }, new[] { r.ReadInt(), r.ReadInt(), r.ReadInt() });

            ExchangePanel cash = Hall.Add<ExchangePanel>("cash");
            Hall.Set(cash, "money", Hall.Input("money", "0.53", cash.gameObject));
            Hall.Set(cash, "accounts", Hall.Input("accounts", "zfb:u1", cash.gameObject));
            cash.exchange();
            r = Hall.Sent(410);
            // "0.53" is sent as 53, a hundred times the entered amount.
            Assert.Equal(53, r.ReadInt());
            Assert.Equal("zfb:u1", r.ReadString());
            cash.exchange(100000);
            Assert.Contains(Hall.Alerts(), a => a.GetComponentInChildren<Text>().text.StartsWith(GlobalLgConfig.ALERT_CANT_EXCHANGE_NO_HAVE_MONEY));
            Hall.AnswerAlerts();
            // Cashing out 100000 must only raise the no-money alert, so a single 410 frame
            // remains.
            Assert.Single(servers.Game.Received, f => f.Code == 410);

            BuyPanel buy = Hall.Add<BuyPanel>("buy");
            Hall.Set(buy, "money", Hall.Input("money", "12", buy.gameObject));
            buy.buy();
            r = Hall.Sent(52);
            // An offline buy of 12 sends 1200 after two zeros, then an empty string and
            // I_OUTLINE_PAY. pay opens a page whose query ends in the user ID and money=12.
            Assert.Equal(new[] { 0, 0, 1200 }, new[] { r.ReadInt(), r.ReadInt(), r.ReadInt() });
            Assert.Equal(string.Empty, r.ReadString());
            Assert.Equal(GlobalLgConfig.I_OUTLINE_PAY, r.ReadString());
            buy.pay();
            Assert.EndsWith("pay/index.php?uid=" + GameDataCenter.getUserID() + "&money=12", Application.OpenedUrls.Last());
        }

        [Fact]
        public void AvatarChangeSendsMyUserWithTheNewHead()
        {
            Hall.Enter();
            UIHeadEditor editor = Hall.Add<UIHeadEditor>("heads");
            editor.setHead(5);
            MessageReader r = Hall.Sent(400);
            // The 400 frame repeats the user's ID, two strings and a byte before the new head, 5,
            // and the editor closes.
            Assert.Equal(GameDataCenter.getUserID(), r.ReadInt());
            r.ReadString();
            r.ReadString();
            r.ReadByte();
            Assert.Equal(5, r.ReadInt());
            Assert.False(editor.gameObject.activeSelf);
        }

        [Theory]
        [InlineData("", "110101199001011234", "姓名不能为空！")]
        [InlineData("张三", "11010119900101123", "身份证格式有误！")]
        [InlineData("张三", "110101199001011234", null)]
        public void RealNameCheckNeedsANameAndAnEighteenCharacterId(string name, string id, string alert)
        {
            App.Start();
            GameObject root = Hall.Root("auth");
            Authentication auth = root.AddComponent<Authentication>();
            auth.nameField = Hall.Input("name", name, root);
            auth.sfzField = Hall.Input("id", id, root);
            Hall.Show(root);
            auth.Onrenzhen();
            // The panel stays open with its alert for an empty name or a 17-character ID, and
            // closes for a name with an 18-character ID.
            Assert.Equal(alert != null, auth.gameObject.activeSelf);
            if (alert != null) Assert.True(Hall.Alerted(alert));
            Hall.AnswerAlerts();
        }
    }
}
