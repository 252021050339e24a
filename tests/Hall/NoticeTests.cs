/*
 * Checks hall components that react to pushed server messages and to local settings. These cover
 * the system message list, the banner, alert and popup channels fed by message 20, the version
 * text, and the power-based show/hide switch. They also cover the settings panel's sound toggles
 * and logout, and a sender that posts typed text under a chosen code. Each fact builds its
 * components under a root, shows the root, then pushes messages and runs frames until the expected
 * state appears.
 */
using com.priravo.admin.ui;
using com.priravo.game;
using com.priravo.game.ddz.ui;
using com.priravo.game.ui;
using com.priravo.uicomp;
using GameServer;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Hall
{
    public class NoticeTests
    {
        /// <summary>
        /// Lays out a system message in this order: id, two zero longs, int 1, body, title, two
        /// flags, a date string and the sort order.
        /// </summary>
        private static MessageWriter SysMsg(long id, string title, string info, int order) =>
            new MessageWriter().WriteLong(id).WriteLong(0).WriteLong(0).WriteInt(1).WriteString(info).WriteString(title)
                .WriteBool(true).WriteBool(false).WriteString("12-13").WriteInt(order);

        [Fact]
        public void SystemMessagesAnnouncementsVersionAndRoles()
        {
            Hall.Enter();
            GameDataCenter.sysMsgCenter.clear();
            GameObject hall = Hall.Root("hall");
            SysMsgList msgs = Hall.Add<SysMsgList>("sysMsgs", hall);
            // The list clones an item row with "title" and "date" texts for each message.
            VList list = Hall.List<SysMsgItem>("list", hall, "title", "date");
            Hall.Set(msgs, "list", list);
            HScrollShow banner = Hall.Add<HScrollShow>("banner", hall);
            Hall.Set(banner, "textShow", Hall.Add<Text>("bannerText", banner.gameObject));
            Hall.Set(Hall.Add<ServerInfoChannel>("info", hall), "text", banner);
            Hall.Add<ServerAlertChannel>("alert", hall);
            Hall.Add<ServerInfoPopChannel>("pop", hall);
            Text version = Hall.Add<Text>("version", hall);
            Hall.Set(Hall.Add<VersionShow>("versionShow", hall), "text", version);
            GameObject adminOnly = Hall.Add<Image>("adminOnly", hall).gameObject, playerOnly = Hall.Add<Image>("playerOnly", hall).gameObject;
            UIUserPowerSwitch power = Hall.Add<UIUserPowerSwitch>("power", hall);
            // With both thresholds at 1, u1 ends up with the show list hidden and the hide list
            // visible, as asserted after Show.
            Hall.Set(power, "showMinPower", 1);
            Hall.Set(power, "hideMinPower", 1);
            Hall.Set(power, "showObjects", new[] { adminOnly });
            Hall.Set(power, "hideObjects", new[] { playerOnly });
            Hall.Show(hall);

            // The messages are pushed in reverse order. The list sorts them by their order field
            // and shows each as "[title]body", so order 1 comes first.
            Hall.Push(150, SysMsg(2, "维护", "今晚维护", 2));
            Hall.Push(150, SysMsg(1, "公告", "欢迎", 1));
            Assert.True(App.Run(() => list.transform.childCount == 2));
            Assert.Equal(new[] { "[公告]欢迎", "[维护]今晚维护" }, Hall.Rows<SysMsgItem>(list).Select(r => Hall.Text(r, "title")));
            Assert.Equal("2.2.63", version.text);
            Assert.False(adminOnly.activeSelf);
            Assert.True(playerOnly.activeSelf);

            // Message 20 carries text, a title and a kind. Kind 1 goes to the banner as
            // 【title】text, kind 2 opens an alert with the text, and kind 4 shows a floating
            // InfoPop with only the text.
            Hall.Push(20, new MessageWriter().WriteString("跑马灯").WriteString("通知").WriteInt(1));
            Hall.Push(20, new MessageWriter().WriteString("弹窗").WriteString("提示").WriteInt(2));
            Hall.Push(20, new MessageWriter().WriteString("飘字").WriteString("").WriteInt(4));
            Assert.True(App.Run(() => UnityEngine.Object.FindObjectOfType<InfoPop>() != null));
            Assert.Equal("【通知】跑马灯", banner.text);
            Assert.True(Hall.Alerted("弹窗"));
            Assert.Equal("飘字", UnityEngine.Object.FindObjectOfType<InfoPop>().GetComponentInChildren<Text>().text);
            Hall.AnswerAlerts();
            // The app keeps running between tests, so the hall objects built here are destroyed to
            // keep them out of later tests.
            UnityEngine.Object.Destroy(hall);
        }

        [Fact]
        public void SettingsSwitchSoundAndLogOutToTheLoginMenu()
        {
            Hall.Enter();
            GameObject root = Hall.Root("settings");
            SettingPanel panel = Hall.Add<SettingPanel>("settings", root);
            OnOffButton music = Hall.Add<OnOffButton>("music", panel.gameObject), effects = Hall.Add<OnOffButton>("effects", panel.gameObject);
            Hall.Set(panel, "bgMusic", music);
            Hall.Set(panel, "bgSound", effects);
            BGMusicSize volume = Hall.Add<BGMusicSize>("volume", panel.gameObject);
            volume.McSzie = Hall.Add<Slider>("music", volume.gameObject);
            volume.UIMcsize = Hall.Add<Slider>("effects", volume.gameObject);
            // These settings are set before Show because the panel reads them when it appears:
            // music is off because bgSoundOn is false, and effects are on because uiSoundOn is
            // true.
            GameSetting.instance.bgVolume = 0.4f;
            GameSetting.instance.soundOn = true;
            GameSetting.instance.bgSoundOn = false;
            GameSetting.instance.uiSoundOn = true;
            Hall.Show(root);
            Assert.False(music.on);
            Assert.True(effects.on);
            // With master sound off, turning music on switches master sound back on as well.
            GameSetting.instance.soundOn = false;
            music.onClick();
            Assert.True(GameSetting.instance.bgSoundOn);
            Assert.True(GameSetting.instance.soundOn);
            effects.onClick();
            Assert.False(GameSetting.instance.uiSoundOn);
            // The music slider starts at the saved bgVolume of 0.4. YingxiaoVl writes its value
            // into uiVolume.
            Assert.Equal(0.4f, volume.McSzie.value);
            volume.YingxiaoVl(0.25f);
            Assert.Equal(0.25f, GameSetting.instance.uiVolume);

            // Logout goes back to the login scene with its menu showing and resets the user id to
            // 0.
            panel.logout();
            Assert.True(App.Run(() => App.InScene("login") && App.MenuShown()));
            Assert.Equal(0, GameDataCenter.getUserID());
        }

        [Fact]
        public void StringSenderSendsUnderTheCodeItIsGiven()
        {
            Hall.Enter();
            UIStringMsg sender = Hall.Add<UIStringMsg>("sender");
            sender.MsgCode = 221;
            sender.msgInput = Hall.Input("text", "你好", sender.gameObject);
            // The code given to sendMsgByCode is used, not the MsgCode field: the text goes out
            // under 152 and nothing goes out under 221.
            sender.sendMsgByCode(152);
            Assert.Equal("你好", Hall.Sent(152).ReadString());
            Assert.True(Hall.NotSent(221));
        }
    }
}
