/*
 * These tests log in, enter a table scene and build the sound components by hand. They wire
 * private fields with LoginScene.Set, then push table traffic from the test server and assert on
 * the clips recorded in AudioSource.OneShots. The first test sends a chat phrase and checks three
 * things: the clip follows the sender's sex, the volume set through the slider handler reaches the
 * UI source, and toggling the sound switch keeps the next phrase silent. The second test loads the
 * mahjong scene, pushes a played tile and checks that the seat's voice calls it out.
 */
using com.priravo.game;
using com.priravo.game.ui;
using com.priravo.game.ui.sound;
using com.priravo.gate.room;
using com.priravo.uicomp;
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
    public class TableSoundTests
    {
        /// <summary>
        /// In each case the expected name ends in 2, the same index passed to getChatData below.
        /// The boy or girl prefix follows the Sex set on the sender's account.
        /// </summary>
        [Theory]
        [InlineData(1, "boy2")]
        [InlineData(0, "girl2")]
        public void ChatPhraseIsSpokenInTheSendersVoiceAndFollowsTheSettings(byte sex, string clip)
        {
            Servers servers = App.LoginToHall();
            // Sex is set on the server-side account before entering the room, so the seat data the
            // client receives already carries it.
            servers.Accounts.Find("u1").Sex = sex;
            GameControler.instance.toRoom(555555, 0);
            // The result of App.Run is asserted, so the test stops here if the pdk scene is never
            // reached.
            Assert.True(App.Run(() => App.InScene("pdk")));
            // Both flags are switched on so that neither the general nor the UI sound setting can
            // block playback.
            GameSetting.instance.soundOn = true;
            GameSetting.instance.uiSoundOn = true;
            SoundPlayer player = SoundPlayer.getInstance();
            // An existing SoundPlayer singleton is reused. One is built, with its private UI
            // source set, only when none exists yet.
            if (player == null)
            {
                player = new GameObject("Sound").AddComponent<AudioSource>().gameObject.AddComponent<SoundPlayer>();
                LoginScene.Set(player, "uiAudioPlayer", Add<AudioSource>("UI", player.gameObject));
            }
            BGMusicSize size = Add<BGMusicSize>("Volume");
            size.McSzie = Add<Slider>("Music", size.gameObject);
            size.UIMcsize = Add<Slider>("Effects", size.gameObject);
            TagSoundPlayer voices = Add<TagSoundPlayer>("Voices");
            // Three tags, matching the three clips given to each voice below, so index 2 exists
            // for both sexes.
            LoginScene.Set(voices, "soundTags", new[] { 0, 1, 2 });
            LoginScene.Set(voices, "hasSexMode", true);
            LoginScene.Set(voices, "uiGirlSounds", new[] { 0, 1, 2 }.Select(i => AudioClip.Create("girl" + i, 1, 1, 8000, false)).ToArray());
            LoginScene.Set(voices, "uiBoySounds", new[] { 0, 1, 2 }.Select(i => AudioClip.Create("boy" + i, 1, 1, 8000, false)).ToArray());
            UITableChatShow chat = Add<UITableChatShow>("TableChat");
            chat.seatChatShows = new[] { Bubble("Seat0"), Bubble("Seat1"), Bubble("Seat2"), Bubble("Seat3") };
            LoginScene.Set(chat, "chatSounds", new AudioClip[0]);
            LoginScene.Set(chat, "soundPlayer", voices);
            SoundSettingBTN soundSwitch = Add<SoundSettingBTN>("SoundSwitch");
            // The app is advanced before the volume is set and the one-shots are cleared, so the
            // new components have started first.
            App.Run(null, 2);
            // The handler is expected to carry 0.4 to the UI source, which the test checks later
            // to three decimal places.
            size.YingxiaoVl(0.4f);
            // The list is cleared under its lock, so any clip played during setup is dropped.
            // Assert.Single below then sees only the chat phrase.
            lock (AudioSource.OneShots) AudioSource.OneShots.Clear();

            GameControler.instance.sendTableMsg(TableChat.instance.getChatData(600, 2));
            Assert.True(App.Run(() => AudioSource.OneShots.Count > 0));
            // Assert.Single fails unless exactly one clip was played, and it returns that clip for
            // the name check.
            Assert.Equal(clip, Assert.Single(AudioSource.OneShots).name);
            // The kept player may be another scene's (the fishing scene builds its own), so its UI source is read, not looked up by name.
            AudioSource ui = (AudioSource)typeof(SoundPlayer).GetField("uiAudioPlayer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(player);
            Assert.Equal(0.4f, ui.volume, 3);

            // The first click turns sound off. The wait below is not asserted and only gives a
            // second clip time to appear before Single checks that none did.
            soundSwitch.onClick();
            GameControler.instance.sendTableMsg(TableChat.instance.getChatData(600, 2));
            App.Run(() => AudioSource.OneShots.Count > 1, 100);
            Assert.Single(AudioSource.OneShots);
            // The second click turns sound back on, so the switch's state does not leak into later
            // tests.
            soundSwitch.onClick();
        }

        [Fact]
        public void APlayedTileIsCalledOutInTheSeatsVoice()
        {
            Servers servers = App.LoginToHall();
            servers.Accounts.Find("u1").Sex = 1;
            // The server is told to answer with table type 400, which is expected to load the
            // majiang scene rather than pdk.
            TableReplies.Of(servers.Game).Type = 400;
            GameControler.instance.toRoom(555555, 0);
            Assert.True(App.Run(() => App.InScene("majiang")));
            GameSetting.instance.soundOn = true;
            GameSetting.instance.uiSoundOn = true;
            if (SoundPlayer.getInstance() == null)
            {
                SoundPlayer player = new GameObject("Sound").AddComponent<AudioSource>().gameObject.AddComponent<SoundPlayer>();
                LoginScene.Set(player, "uiAudioPlayer", Add<AudioSource>("UI", player.gameObject));
            }
            MJChuPaiSoundPlayer voices = Add<MJChuPaiSoundPlayer>("TileVoices");
            LoginScene.Set(voices, "hasSexMode", true);
            // Thirty-six clips per voice give indices 0 to 35. With Sex 1, the pushed tile is
            // expected to select index 13 from the boy array.
            LoginScene.Set(voices, "uiGirlSounds", Enumerable.Range(0, 36).Select(i => AudioClip.Create("girl" + i, 1, 1, 8000, false)).ToArray());
            LoginScene.Set(voices, "uiBoySounds", Enumerable.Range(0, 36).Select(i => AudioClip.Create("boy" + i, 1, 1, 8000, false)).ToArray());
            App.Run(null, 2);
            lock (AudioSource.OneShots) AudioSource.OneShots.Clear();
            // Message 1020 carries a one-element short array holding the tile code, followed by
            // two zero ints.
            servers.Game.Push(1020, new MessageWriter().WriteShortArray(new[] { com.priravo.game.poker.core.Poker.getPokerCode(5, 1) })
                .WriteInt(0).WriteInt(0).ToArray());
            Assert.True(App.Run(() => AudioSource.OneShots.Count > 0));
            Assert.Equal("boy13", AudioSource.OneShots[0].name);
        }
    }
}
