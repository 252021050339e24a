/*
 * Checks how the hall turns typed amounts into money and sends purchases, bank transfers and
 * password changes. Each fact enters the hall, builds the UI components it needs with Hall.Add,
 * and sets their private fields with Hall.Set. It then drives them through their click or confirm
 * methods. Results are checked in two places: outgoing game messages, read back with Hall.Sent in
 * the order they were written, and alerts, which must be answered with Hall.AnswerAlerts before
 * the next step.
 */
using com.priravo.game.ui;
using com.priravo.game.ui.main;
using com.priravo.poker.game.ui.bank;
using GameServer;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Hall
{
    public class MoneyTests
    {
        /// <summary>
        /// Amounts are scaled by 100 into whole hundredths, so "1.05" gives 105 and "12" gives
        /// 1200. Text that is not a number, including the empty string, gives -1 instead of
        /// throwing.
        /// </summary>
        [Theory]
        [InlineData("0.53", 53)]
        [InlineData("1.05", 105)]
        [InlineData("2.10", 210)]
        [InlineData("12", 1200)]
        [InlineData("abc", -1)]
        [InlineData("", -1)]
        public void MoneyTextIsScaledAndRounded(string text, int expected)
        {
            Assert.Equal(expected, GameUnitConversion.getMoney(text));
        }

        /// <summary>
        /// Builds a purchase item for goods type 3, count 6 and price 600 with the given payment
        /// route. The purchase tests expect exactly these values in the order they send or request.
        /// </summary>
        private static UIGoodsBuyItem Goods(PayType pay)
        {
            UIGoodsBuyItem item = Hall.Add<UIGoodsBuyItem>("goods");
            Hall.Set(item, "goodsType", 3);
            Hall.Set(item, "goodsNum", 6);
            Hall.Set(item, "money", 600);
            Hall.Set(item, "goodsInfo", "房卡 x6");
            Hall.Set(item, "payType", pay);
            return item;
        }

        /// <summary>
        /// Fills the text box of the AlertInput dialog that is on screen and presses yes.
        /// FindObjectOfType returns the first match, so the tests keep only one such dialog open at
        /// a time.
        /// </summary>
        private static void AnswerInput(string text)
        {
            AlertInput input = UnityEngine.Object.FindObjectOfType<AlertInput>();
            input.transform.Find("Input").GetComponent<InputField>().text = text;
            input.yes();
        }

        [Fact]
        public void CustomerServicePurchaseSendsTheOrder()
        {
            Hall.Enter();
            UIGoodsBuyItem item = Goods(PayType.kefu);
            item.onClick();
            // A single space counts as no account, so the client raises the alert asking for one.
            AnswerInput(" ");
            Assert.True(Hall.Alerted(GlobalLgConfig.ALERT_INPUT_ACCOUNTS));
            Hall.AnswerAlerts();
            item.onClick();
            AnswerInput("wx:u1");
            // Message 52 holds an int 0, the goods type and count, the account as typed, and the
            // goods info, read in that order. After sending it, the client tells the user to
            // contact customer service.
            MessageReader r = Hall.Sent(52);
            Assert.Equal(new object[] { 0, 3, 6, "wx:u1", "房卡 x6" }, new object[] { r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadString(), r.ReadString() });
            Assert.True(Hall.Alerted(GlobalLgConfig.ALERT_BUY_COMPLETE_PLEASE_CONNECT_KEFU));
            Hall.AnswerAlerts();
        }

        [Fact]
        public void WechatPayLoadsTheOrderAndStaysUnpaid()
        {
            Servers servers = Hall.Enter();
            // Records the balance first, so the end of the test can show that an unfinished WeChat
            // payment leaves the money unchanged.
            int money = GameDataCenter.getMyUser().money;
            // Clears the logged Java calls so that the later SkipWhile sees only this purchase's
            // calls.
            AndroidJavaObject.Calls.Clear();
            // Any error or exception the client logs during the purchase fails the test.
            Assert.Empty(App.Errors(() =>
            {
                Goods(PayType.weixin).onClick();
                AnswerInput("wx:u1");
                // The SDK's sendReq is only reached after frames run, once the order has come back
                // from the web server.
                Assert.True(App.Run(() => AndroidJavaObject.Calls.Any(c => c.Contains(".sendReq("))));
            }));
            WebRequest order = servers.Web.Requests.Single(r => r.PathAndQuery.Contains("wxpay/wxpay.php"));
            // The order request carries the user id, goods type 3 and price 600 from Goods,
            // followed by the goods name.
            Assert.Contains("uid=" + GameDataCenter.getUserID() + "&gid=3&money=600&gname=", order.PathAndQuery);
            // Drops every call made before the PayReq is constructed, so the field checks below
            // only match this request.
            List<string> calls = AndroidJavaObject.Calls.SkipWhile(c => !c.StartsWith("new com.tencent.mm.opensdk.modelpay.PayReq(")).ToList();
            Assert.Contains("com.tencent.mm.opensdk.modelpay.PayReq.prepayId =(wx00unpaid)", calls);
            Assert.Contains("com.tencent.mm.opensdk.modelpay.PayReq.sign =(00000000000000000000000000000000)", calls);
            // The SDK reports False for the request, and the test goes on to confirm that nothing
            // is credited or reported as paid.
            Assert.EndsWith(".sendReq(com.tencent.mm.opensdk.modelpay.PayReq) -> False", calls.Last());
            Assert.True(WXPay.pay(GameDataCenter.getUserID(), 3, 600, "房卡 x6"));
            // Runs 50 frames so that any late handling would already have happened before the
            // balance and messages 52 and 400 are checked.
            App.Run(null, 50);
            Assert.Equal(money, GameDataCenter.getMyUser().money);
            Assert.True(Hall.NotSent(52));
            Assert.True(Hall.NotSent(400));
        }

        [Fact]
        public void BankDepositAndWithdrawCheckTheBalance()
        {
            Servers servers = Hall.Enter();
            BankSaveUI save = Hall.Add<BankSaveUI>("save");
            // The amount "100.01" is more than the account holds, so the deposit is refused with
            // the no-money alert.
            InputField amount = Hall.Input("amount", "100.01", save.gameObject);
            Hall.Set(save, "saveText", amount);
            save.saveBank();
            Assert.True(Hall.Alerted(GlobalLgConfig.ALERT_NO_MONEY));
            Hall.AnswerAlerts();
            amount.text = "40";
            save.saveBank();
            // Deposit and withdrawal share message 420. The amount comes first in hundredths ("40"
            // becomes 4000), then a byte: 1 here for the deposit, 0 for the withdrawal below.
            MessageReader r = Hall.Sent(420);
            Assert.Equal(4000, r.ReadInt());
            Assert.Equal(1, r.ReadByte());

            // Gives the user 4000 in the bank, so the withdrawal below has a known balance to
            // check against.
            Hall.Push(400, new MessageWriter().WriteBytes(Messages.UserInfo(GameDataCenter.getUserID(), "u1", money: 6000, bank: 4000)));
            Assert.True(App.Run(() => GameDataCenter.getMyUser().bank == 4000));
            BankGetUI get = Hall.Add<BankGetUI>("get");
            InputField take = Hall.Input("amount", "40.01", get.gameObject), pwd = Hall.Input("pwd", "", get.gameObject);
            Hall.Set(get, "saveText", take);
            Hall.Set(get, "password", pwd);
            // The password is checked before the amount: an empty password with an amount that is
            // too large still gets the password alert.
            get.getBank();
            Assert.True(Hall.Alerted(GlobalLgConfig.ALERT_NEED_INPUT_PASSWORD));
            Hall.AnswerAlerts();
            pwd.text = "bank1";
            get.getBank();
            // "40.01" becomes 4001, which is one more than the 4000 in the bank, so it is refused.
            // "40" matches the balance exactly and is allowed.
            Assert.True(Hall.Alerted(GlobalLgConfig.ALERT_NO_MONEY));
            Hall.AnswerAlerts();
            take.text = "40";
            get.getBank();
            r = Hall.Sent(420, 2);
            // The withdrawal sends the MD5 of the bank password after the amount and the 0 byte,
            // never the plain text.
            Assert.Equal(new object[] { 4000, (byte)0, Messages.Md5("bank1") }, new object[] { r.ReadInt(), r.ReadByte(), r.ReadString() });
            // Exactly two 420 frames reached the server, so none of the refused attempts sent
            // anything.
            Assert.Equal(2, servers.Game.Received.Count(f => f.Code == 420));
        }

        /// <summary>
        /// Only the first case is sent. An empty old password is refused, a confirmation that
        /// differs is refused, and a new password equal to the old one is refused.
        /// </summary>
        [Theory]
        [InlineData("old", "new1", "new1", 2, true)]
        [InlineData("", "new1", "new1", 1, false)]
        [InlineData("old", "new1", "new2", 1, false)]
        [InlineData("old", "old", "old", 2, false)]
        public void PasswordChangeSendsBothMd5s(string old, string pw, string pw2, byte type, bool sent)
        {
            Hall.Enter();
            PasswordEditor editor = Hall.Add<PasswordEditor>("editor");
            Hall.Set(editor, "type", type);
            Hall.Set(editor, "password", Hall.Input("old", old, editor.gameObject));
            Hall.Set(editor, "newPassword", Hall.Input("new", pw, editor.gameObject));
            Hall.Set(editor, "newPassword2", Hall.Input("new2", pw2, editor.gameObject));
            editor.confirm();
            if (!sent)
            {
                Assert.True(Hall.NotSent(430));
                Assert.NotEmpty(Hall.Alerts());
                // A refused change keeps the editor open with an alert, while a sent change closes
                // it.
                Assert.True(editor.gameObject.activeSelf);
                Hall.AnswerAlerts();
                return;
            }
            MessageReader r = Hall.Sent(430);
            // Message 430 carries the type byte, then the MD5 of the old password and the MD5 of
            // the new one. The confirmation copy is only compared locally and is not sent.
            Assert.Equal(new object[] { type, Messages.Md5(old), Messages.Md5(pw) }, new object[] { r.ReadByte(), r.ReadString(), r.ReadString() });
            Assert.False(editor.gameObject.activeSelf);
        }
    }
}
