/*
 * Tests small hall widgets, each built on fresh GameObjects with fields set by name through the
 * Add, Child and Set helpers rather than loaded from a scene. Most tests call a component's public
 * methods and read back active flags, texts or toggle states. The notice, account-page and alert
 * tests start the app first, because those widgets need the web server, the stored login or the
 * alert UI. Tests that change shared instances or statics put back saved values or clear them at
 * the end.
 */
using System.Reflection;
using System.Text;
using com.priravo.admin;
using com.priravo.game;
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
    /// <summary>Hall widgets: navigation, pickers, cost preview, review switch, notices and small show/hide parts.</summary>
    public class WidgetTests
    {
        /// <summary>
        /// Objects start inactive unless asked otherwise, so a test can see when a widget turns
        /// them on.
        /// </summary>
        private static GameObject Go(string name, bool active = false)
        {
            GameObject go = new GameObject(name);
            go.SetActive(active);
            return go;
        }

        /// <summary>
        /// Creates a child Toggle and sets its starting isOn.
        /// </summary>
        private static Toggle On(string name, bool on)
        {
            Toggle t = Child<Toggle>(name);
            t.isOn = on;
            return t;
        }

        [Fact]
        public void HallMenuShowsOnePanelAtATime()
        {
            GameObject top = Go("top"), buy = Go("buy"), bank = Go("bank");
            menu3 menu = Add<menu3>("menu3", "topPanel", top, "buyPanel", buy, "bankPanel", bank);
            // The menu starts hidden; top() shows both the menu and its top panel.
            Assert.False(menu.gameObject.activeSelf);
            menu.top();
            Assert.True(menu.gameObject.activeSelf && top.activeSelf);
            menu.bank();
            // Switching to bank hides the other two panels, and notice hides bank, so one panel at
            // most stays active.
            Assert.Equal(new[] { false, false, true }, new[] { top.activeSelf, buy.activeSelf, bank.activeSelf });
            menu.notice();
            Assert.False(bank.activeSelf);
            Object.Destroy(menu.gameObject);
        }

        [Fact]
        public void TabNavigatorShowsTheClickedTabAndDisablesItsButton()
        {
            GameObject canvas = new GameObject("canvas");
            for (int i = 0; i < 3; i++) LoginScene.Child(canvas, "page" + i).SetActive(false);
            GameObject bar = Go("tabs");
            for (int i = 0; i < 3; i++) LoginScene.Child(bar, "tab" + i).AddComponent<Button>();
            TabNavigator nav = bar.AddComponent<TabNavigator>();
            LoginScene.Set(nav, "canvas", canvas.transform);
            // The bar is activated only after canvas is set. The first check expects page 0 as the
            // one shown.
            bar.SetActive(true);
            Func<bool[]> pages = () => Enumerable.Range(0, 3).Select(i => canvas.transform.GetChild(i).gameObject.activeSelf).ToArray();
            Assert.Equal(new[] { true, false, false }, pages());
            nav.onClick(2);
            Assert.Equal(new[] { false, false, true }, pages());
            // The clicked tab's own button is made non-interactable while the other two stay
            // clickable.
            Assert.Equal(new[] { true, true, false }, bar.GetComponentsInChildren<Button>().Select(b => b.interactable));
            Object.Destroy(bar);
            Object.Destroy(canvas);
        }

        [Fact]
        public void NumberPadTypesUpToItsLimitDeletesAndClears()
        {
            InputField input = Child<InputField>("room");
            NumberPad pad = Add<NumberPad>("pad", "inputText", input);
            // Seven digits are pressed but only six are kept, so 7 is dropped. back removes the
            // last digit and reset leaves an empty string.
            for (int n = 1; n <= 7; n++) pad.addNum(n);
            Assert.Equal("123456", input.text);
            pad.back();
            Assert.Equal("12345", input.text);
            pad.reset();
            Assert.Equal("", input.text);
            Object.Destroy(pad.gameObject);
        }

        // Price per round: 2-6 players 13/18/25/33/41, +5 with banker or 5-6 players; fentan splits it per player, rounded up.
        [Theory]
        [InlineData(0, 0, false, false, "×13")]
        [InlineData(3, 1, false, false, "×76")]
        [InlineData(2, 0, true, true, "×8")]
        [InlineData(4, 2, false, true, "×23")]
        public void WutongCostPreviewFollowsPlayersRoundsBankerAndSplit(int players, int rounds, bool banker, bool split, string shown)
        {
            // Toggle index i means i + 2 players, and rounds index k multiplies the price by k +
            // 1. Index 3 (five players) gives 33 + 5 = 38, times 2 = 76. Index 2 with banker gives
            // 25 + 5 = 30, split over four = 7.5, rounded up to 8. Index 4 gives 41 + 5 = 46,
            // times 3 = 138, split over six = 23.
            Text label = Child<Text>("cost");
            Toggle[] ren = Enumerable.Range(0, 5).Select(i => On("ren" + i, i == 0)).ToArray();
            Toggle[] ju = Enumerable.Range(0, 3).Select(i => On("ju" + i, i == 0)).ToArray();
            Toggle zhuang = On("zhuang", false), fentan = On("fentan", false);
            ConsumeWutong cost = Add<ConsumeWutong>("consume", "ConsumeText", label, "rentoggle", ren, "jutoggle", ju,
                "fentan", fentan, "zhuang", zhuang);
            // The label already shows the two-player, first-round price before WutongConsume is
            // called.
            Assert.Equal("×13", label.text);
            ren[0].isOn = false;
            ren[players].isOn = true;
            ju[0].isOn = false;
            ju[rounds].isOn = true;
            zhuang.isOn = banker;
            fentan.isOn = split;
            cost.WutongConsume();
            Assert.Equal(shown, label.text);
            Object.Destroy(cost.gameObject);
        }

        [Fact]
        public void ChipPickerSetsTheStepOfEveryBetStepper()
        {
            NumberStep[] steps = Enumerable.Range(0, 2).Select(i => Add<NumberStep>("step", "numText", Child<Text>("num"),
                "addBtn", Child<Button>("add"), "subBtn", Child<Button>("sub"))).ToArray();
            GameObject mark1 = Go("mark1"), mark5 = Go("mark5");
            ZhuMaItem one = Add<ZhuMaItem>("chip1", "zhuma", 1, "selectedMark", mark1);
            ZhuMaItem five = Add<ZhuMaItem>("chip5", "zhuma", 5, "selectedMark", mark5);
            Text shown = Child<Text>("chouma");
            ChouMaSelectorUI picker = Add<ChouMaSelectorUI>("picker", "numberStops", steps, "text", shown, "defaultItem", one);
            // The default item is applied when the picker is added: its number shows and its mark
            // is on, while the picker itself stays hidden.
            Assert.Equal("1", shown.text);
            Assert.True(mark1.activeSelf);
            Assert.False(picker.gameObject.activeSelf);
            picker.onClick(five);
            Assert.Equal("5", shown.text);
            Assert.Equal(new[] { false, true }, new[] { mark1.activeSelf, mark5.activeSelf });
            // After the 5 chip is picked, one add on each stepper gives 5 on both.
            foreach (NumberStep s in steps) s.add();
            Assert.Equal(new[] { 5f, 5f }, steps.Select(s => s.getValue()));
            // lastClickObj is a private static on ChouMaSelectorUI. Setting it to null keeps this
            // test's chip out of later tests.
            typeof(ChouMaSelectorUI).GetField("lastClickObj", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            foreach (Component c in steps.Cast<Component>().Append(one).Append(five).Append(picker)) Object.Destroy(c.gameObject);
        }

        [Fact]
        public void ReviewSwitchHidesBuyAndWeixinUiAndTheirSwitchesRestoreIt()
        {
            // Both flags live on a shared instance, so they are saved here and restored at the
            // end.
            bool buyWas = GameUISetActive.instance.buyOnActive, wxWas = GameUISetActive.instance.weiXinOnActive;
            GameUISetActive.instance.buyOnActive = true;
            GameUISetActive.instance.weiXinOnActive = true;
            GameObject buy = Go("buy", true), noBuy = Go("noBuy", true), wx = Go("wx", true), noWx = Go("noWx", true);
            BuyModeSwitcher buyMode = Add<BuyModeSwitcher>("buyMode", "shows", new[] { buy }, "hides", new[] { noBuy });
            LoginModeSwitcher wxMode = Add<LoginModeSwitcher>("wxMode", "shows", new[] { wx }, "hides", new[] { noWx });
            Assert.Equal(new[] { true, false, true, false }, new[] { buy.activeSelf, noBuy.activeSelf, wx.activeSelf, noWx.activeSelf });
            // What the version reply does when it carries the review flag.
            GameUISetActive.instance.weiXinOnActive = false;
            GameUISetActive.instance.buyOnActive = false;
            // Clearing buyOnActive flips the buy switcher's objects at once and stores 0 under
            // BuyActive in PlayerPrefs.
            Assert.Equal(new[] { false, true }, new[] { buy.activeSelf, noBuy.activeSelf });
            Assert.Equal(0, PlayerPrefs.GetInt("BuyActive"));
            // Each switcher's click brings its own UI back; the buy click also sets buyOnActive to
            // true again.
            wxMode.click();
            Assert.Equal(new[] { true, false }, new[] { wx.activeSelf, noWx.activeSelf });
            buyMode.click();
            Assert.True(buy.activeSelf && GameUISetActive.instance.buyOnActive);
            Object.Destroy(buyMode.gameObject);
            Object.Destroy(wxMode.gameObject);
            App.Run(null, 1);
            GameUISetActive.instance.buyOnActive = buyWas;
            GameUISetActive.instance.weiXinOnActive = wxWas;
        }

        [Fact]
        public void WebNoticesShowTheServedTextAndItsNumberedSections()
        {
            Servers servers = App.Start();
            // The test web server serves the notice body. UIWWWText shows it whole, while
            // UIWWWTextString puts the content of tag 1 into the first text and tag 2 into the
            // second.
            servers.Web.Files["notice.txt"] = Encoding.UTF8.GetBytes("<1>维护</1><2>今晚</2>");
            Text whole = Child<Text>("whole"), first = Child<Text>("first"), second = Child<Text>("second");
            Add<UIWWWText>("www", "text", whole, "url", "notice.txt");
            Add<UIWWWTextString>("wwws", "url", "notice.txt", "texts", new[] { first, second });
            // Both loads finish asynchronously, so the test waits until both texts are non-empty.
            Assert.True(App.Run(() => whole.text != "" && second.text != ""));
            Assert.Equal("<1>维护</1><2>今晚</2>", whole.text);
            Assert.Equal(new[] { "维护", "今晚" }, new[] { first.text, second.text });
        }

        [Fact]
        public void AccountWebPagesOpenWithTheStoredLogin()
        {
            App.LoginToHall();
            UITools tools = Add<UITools>("tools");
            tools.openLoginWebByRoot("user/index.php?a=1");
            // The URL must be the web root plus the given path, followed by the user name and the
            // stored password.
            string password = LocalGameData.instance.password;
            Assert.False(string.IsNullOrEmpty(password));
            Assert.Equal(GameConfig.WEB_ROOT + "user/index.php?a=1&name=u1&pwd=" + password, Application.OpenedUrls.Last());
        }

        [Fact]
        public void ComingSoonButtonAlertsItsText()
        {
            App.Start();
            Add<TempBtn>("temp").onClick();
            Assert.True(App.Run(() => Object.FindObjectsOfType<Alert>().Any(a => a.GetComponentInChildren<Text>().text == "功能即将开放")));
            // Every open alert is answered yes so none stays on screen.
            foreach (Alert a in Object.FindObjectsOfType<Alert>()) a.yes();
            App.Run(null, 2);
        }

        [Fact]
        public void StartPopupShowsOncePerRunAndClearDataForgetsTheToken()
        {
            bool was = StartPupop.ispupop;
            string token = LocalGameData.instance.token;
            // With ispupop true, the first StartPupop shows its window and the second hides its
            // already-active one.
            StartPupop.ispupop = true;
            GameObject first = Go("popup1"), second = Go("popup2", true);
            Add<StartPupop>("start1", "window", first);
            Add<StartPupop>("start2", "window", second);
            Assert.Equal(new[] { true, false }, new[] { first.activeSelf, second.activeSelf });
            StartPupop.ispupop = was;

            LocalGameData.instance.token = "tk";
            // Adding ClearData is enough to empty the stored token. The old token is saved above
            // and put back after.
            Add<ClearData>("clear");
            Assert.Equal("", LocalGameData.instance.token);
            LocalGameData.instance.token = token;
        }

        [Fact]
        public void ShowHideWidgetsFollowTheirToggleClickOrEvent()
        {
            GameObject window = Go("roomWindow");
            Toggle agree = On("agree", false);
            ShowRoomWindow opener = Add<ShowRoomWindow>("opener", "RoomWindow", window, "tg", agree);
            // While agree is off, the click leaves the window closed. Once agree is on, the window
            // opens and the opener hides itself.
            opener.OnClick();
            Assert.False(window.activeSelf);
            agree.isOn = true;
            opener.OnClick();
            Assert.True(window.activeSelf && !opener.gameObject.activeSelf);

            GameObject a = Go("a", true), b = Go("b", true);
            // The close list holds a null between the two objects, and both real objects still end
            // up hidden.
            Add<UINoPointClose>("close", "closeObjects", new[] { a, null, b }).onClose();
            Assert.False(a.activeSelf || b.activeSelf);

            // With autoCloseCD at 0.5, the object it switches on turns itself off again within the
            // 200-step wait.
            UISwitchDisplay sw = Add<UISwitchDisplay>("switch", "switchObject", a, "autoCloseCD", 0.5f);
            sw.switchShow();
            Assert.True(a.activeSelf);
            Assert.True(App.Run(() => !a.activeSelf, 200));

            Toggle other = On("other", true);
            Toggle self = On("self", true);
            ToogleIson link = self.gameObject.AddComponent<ToogleIson>();
            link.to = other;
            // With self on, TgIson turns the linked toggle off. With self off, IsonInvert turns it
            // back on.
            link.TgIson();
            Assert.False(other.isOn);
            self.isOn = false;
            link.IsonInvert();
            Assert.True(other.isOn);

            AlertBtn alertBtn = Add<AlertBtn>("alertBtn");
            Assert.False(alertBtn.gameObject.activeSelf);
            // The alert button starts hidden and appears when the admin event center fires
            // alertSound.
            AdminEventCenter.instance.alertSound();
            Assert.True(alertBtn.gameObject.activeSelf);
            Object.Destroy(alertBtn.gameObject);
            App.Run(null, 1);
        }
    }
}
