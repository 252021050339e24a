/*
 * Tests table devices beyond seating: bet, banker and AI buttons, chip selection, dice, game
 * switching, GPS distances between seats, push to talk voice and the voice codec. Each test either
 * sits at table 555555 through TableTests.AtTable or shapes TableReplies first and enters the
 * table itself. It then adds the components it needs, sets their private fields by name, pushes
 * server messages and reads what the client sent by code. Some static inputs, such as the location
 * failure delay and the microphone source, are put back in finally blocks.
 */
using com.priravo.game;
using com.priravo.game.comp;
using com.priravo.game.poker;
using com.priravo.game.poker.ui;
using com.priravo.game.ui;
using com.priravo.location;
using com.priravo.uicomp;
using Example;
using GameServer;
using MoPhoGames.USpeak.Core;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Table.TableTests;

namespace Tests.Table
{
    public class TableDeviceTests
    {
        [Fact]
        public void BetButtonsSendTheirCodes()
        {
            Servers servers = AtTable();
            // Three calls in a row; their frames are read back below by code.
            Add<UIQiangZhuang>("QiangZhuang").qiangZhuang(3);
            UIDaoBet dao = Add<UIDaoBet>("Dao");
            LoginScene.Set(dao, "daoIndex", 2);
            // The bet frame carries the amount, then the dao index: 5 and 2.
            dao.addBet(5);
            Add<UITuoGuan>("TuoGuan").cancelAI();
            MessageReader banker = servers.Game.WaitFor(1080).Reader();
            Assert.Equal(3, banker.ReadInt());
            MessageReader bet = servers.Game.WaitFor(4100).Reader();
            Assert.Equal(new[] { 5, 2 }, new[] { bet.ReadInt(), bet.ReadInt() });
            // Cancelling the AI sends a single byte 0.
            Assert.Equal(0, servers.Game.WaitFor(1040).Reader().ReadByte());

            UIBetButton zjh = Add<UIBetButton>("BetButtons");
            UIValueSelector chips = Add<UIValueSelector>("Chips", zjh.gameObject);
            LoginScene.Set(zjh, "chipSelector", chips);
            IntListShow list = Add<IntListShow>("List", chips.gameObject);
            Sprite[] pics = { new Sprite(), new Sprite(), new Sprite() };
            // Each list item is built from this prefab: a chip with values 10, 20 and 50, one
            // number sprite per value, one background, and a button bound to the chip.
            LoginScene.Set(list, "listItem", Tests.Hall.Hall.Prefab("Chip", go =>
            {
                UIChips chip = go.AddComponent<UIChips>();
                LoginScene.Set(chip, "chipsNumArr", new[] { 10, 20, 50 });
                LoginScene.Set(chip, "chipsNumPicArr", pics);
                LoginScene.Set(chip, "chipsBgArr", new[] { new Sprite() });
                LoginScene.Set(chip, "numImage", Add<Image>("Num", go));
                LoginScene.Set(chip, "bgImage", Add<Image>("Bg", go));
                LoginScene.Set(go.AddComponent<UIChipsBtn>(), "chips", chip);
            }));
            LoginScene.Set(chips.gameObject.AddComponent<UIAddBetSelector>(), "list", list);
            App.Run(null, 2);
            // No errors may be logged while the 1074 chip values arrive, the follow and add calls
            // run and the list builds its three items.
            Assert.Empty(App.Errors(() =>
            {
                servers.Game.Push(1074, new MessageWriter().WriteIntArray(new[] { 10, 20, 50 }).ToArray());
                zjh.follow();
                zjh.addBet();
                Assert.True(chips.gameObject.activeSelf);
                Assert.True(App.Run(() => list.transform.childCount == 3));
            }));
            // The item at each index shows the number sprite at that index.
            Assert.Equal(pics, Enumerable.Range(0, 3).Select(i => list.transform.GetChild(i).Find("Num").GetComponent<Image>().sprite));
            // Clicking the second item, the 20 chip, closes the selector.
            list.transform.GetChild(1).GetComponent<UIChipsBtn>().onClick();
            Assert.False(chips.gameObject.activeSelf);
            // Two 1062 frames go out: the first carries 0 and 256, the second the chosen value 20
            // and 512.
            Assert.True(App.Run(() => servers.Game.Received.Count(f => f.Code == 1062) == 2));
            Assert.Equal(new[] { 0, 256, 20, 512 }, servers.Game.Received.Where(f => f.Code == 1062)
                .SelectMany(f => { MessageReader r = f.Reader(); return new[] { r.ReadInt(), r.ReadInt() }; }).ToArray());

            SeziPanel dice = Add<SeziPanel>("Dice");
            // No dice are wired in; the panel is only checked for its state and messages.
            LoginScene.Set(dice, "seziArray", new Sezi[0]);
            servers.Game.Push(1100, new MessageWriter().WriteInt(1).WriteInt(7).ToArray());
            // Push 1100 with 1 and 7 sets the data center's UI state to 1 and shows the panel.
            Assert.True(App.Run(() => SeziDataCenter.instance.getUIStat() == 1 && dice.gameObject.activeSelf));
            dice.sendStartThrowSezi(true);
            // The throw request sends back 7, the second value from the 1100 push.
            Assert.Equal(7, servers.Game.WaitFor(1102).Reader().ReadInt());
            servers.Game.Push(1104, new MessageWriter().WriteInt(1).WriteInt(5).ToArray());
            // Push 1104 with 1 and 5 stores 5 under key 1.
            Assert.True(App.Run(() => SeziDataCenter.instance.getData(1) == 5));
        }

        /// <summary>
        /// Game stub that counts init calls, so the switch test can tell whether the game was
        /// initialised again.
        /// </summary>
        private sealed class CountingGame : IGameInit
        {
            public int inits;
            public void init() { inits++; }
            public void clear() { }
        }

        [Fact]
        public void ARepeatedSwitchToTheSameGameDoesNotReinitialiseIt()
        {
            Servers servers = AtTable();
            CountingGame game = new CountingGame();
            GameSwitch.getInstance().reg(777, game);
            byte[] body = new MessageWriter().WriteShort(777).ToArray();
            servers.Game.Push(70, body);
            // The first switch to game 777 through code 70 initialises it once.
            Assert.True(App.Run(() => game.inits == 1));
            servers.Game.Push(70, body);
            // A time message and 60 frames give a repeated switch time to act; inits must stay at
            // 1.
            servers.Game.Push(30, Messages.Time(0));
            App.Run(null, 60);
            Assert.Equal(1, game.inits);
        }

        /// <summary>One location seat per seat index, each with its message text.</summary>
        private static Text[] LocationSeats(int total)
        {
            // Each seat gets the table size and its display index, and the returned texts are
            // indexed by display index.
            Text[] mess = new Text[total];
            for (int i = 0; i < total; i++)
            {
                LocationSeat seat = Add<LocationSeat>("Seat" + i);
                LoginScene.Set(seat, "seatTotal", total);
                LoginScene.Set(seat, "seatDisplayIndex", i);
                mess[i] = Add<Text>("Mess", seat.gameObject);
                LoginScene.Set(seat, "mess", mess[i]);
            }
            return mess;
        }

        [Fact]
        public void GpsFixIsSentAndOtherPlayersShowTheirDistance()
        {
            // The local fix is set before login, so the client's own position exists when seats
            // fill.
            Input.location.SetFix(30f, 120f);
            Servers servers = App.LoginToHall();
            TableReplies.Tables tables = TableReplies.Of(servers.Game);
            tables.Seats = 3;
            tables.Others.Add((901, "p2", 30.0, 120.0));
            tables.Others.Add((902, "p3", 30.05, 120.0));
            // Three seats: p2 at the same point as the client, p3 at latitude 30.05.
            GameControler.instance.toRoom(555555, 0);
            Assert.True(App.Run(() => App.InScene("pdk")));
            GPSManager gps = Add<GPSManager>("GPS");
            gps.maxSeatNum = 3;
            Text[] mess = LocationSeats(3);
            Assert.True(App.Run(() => mess[1].text.StartsWith("p3")));
            // Display index 1 shows p3 and index 2 shows p2, so the others do not appear in the
            // order they were added.
            Assert.Equal("p3 -5", mess[1].text);
            Assert.Equal("p2 -5", mess[2].text);
            // The client sends its own fix on code 330 as two doubles, 30 then 120, the values
            // given to SetFix.
            MessageReader fix = servers.Game.WaitFor(330).Reader();
            Assert.Equal(30.0, fix.ReadDouble(), 3);
            Assert.Equal(120.0, fix.ReadDouble(), 3);
        }

        [Fact]
        public void AFailedFixSendsTheErrorMarkAndASeatWithoutALocationIsLeftOutOfTheDistances()
        {
            Input.location.ClearFix();
            // A failure delay of zero makes the location request fail at once.
            Input.location.FailAfterSeconds = 0f;
            try
            {
                Servers servers = App.LoginToHall();
                TableReplies.Tables tables = TableReplies.Of(servers.Game);
                tables.Others.Add((901, "p2", 30.0, 120.0));
                // p3 reports GPS_ERR as its position.
                tables.Others.Add((902, "p3", GPSManager.GPS_ERR, GPSManager.GPS_ERR));
                tables.Others.Add((903, "p4", 30.05, 120.0));
                GameControler.instance.toRoom(555555, 0);
                Assert.True(App.Run(() => App.InScene("pdk")));
                Add<GPSManager>("GPS");
                Text[] mess = LocationSeats(4);
                Assert.True(App.Run(() => mess[1].text.StartsWith("p4")));
                // With no fix, the client sends GPS_ERR in place of its position.
                Assert.Equal(GPSManager.GPS_ERR, servers.Game.WaitFor(330).Reader().ReadDouble());
                Assert.Equal("p4 -5", mess[1].text);
                Assert.Equal("p2 -5", mess[3].text);
                // Index 2, p3 without a location, and index 0 both show the no-location text
                // rather than a distance.
                Assert.Equal("无法获取位置", mess[2].text);
                Assert.Equal("无法获取位置", mess[0].text);
            }
            finally
            {
                // Puts the failure delay back to 20 seconds for other tests.
                Input.location.FailAfterSeconds = 20f;
            }
        }

        [Fact]
        public void PushToTalkSendsAClipAndAClipFromAnotherSeatPlaysThere()
        {
            Servers servers = AtTable();
            // The microphone yields a sine wave at half amplitude, so the recorder gets samples
            // that are not silent.
            Microphone.SampleSource = n => Enumerable.Range(0, n).Select(i => (float)Math.Sin(i * 0.3) * 0.5f).ToArray();
            try
            {
                GameObject voice = new GameObject("Voice");
                voice.AddComponent<USpeaker>();
                voice.AddComponent<VoiceChat>();
                voice.AddComponent<VoiceChatUSpeakSender>();
                VoiceChatTalkController talk = voice.AddComponent<VoiceChatTalkController>();
                talk.btn = TableTests.Add<Button>("Talk", voice);
                talk.cancelAble = true;
                UISpeakVoiceIcon icon = Add<UISpeakVoiceIcon>("Seat1Voice");
                LoginScene.Set(icon, "seatTotal", 4);
                LoginScene.Set(icon, "seatDisplayIndex", 1);
                GameObject lit = new GameObject("Icon");
                lit.transform.SetParent(icon.transform);
                LoginScene.Set(icon, "icon", lit);
                // Voice config frame for code 225: the on flag, the voice server host and port,
                // table 555555, then 1 and 0.
                byte[] Config(bool on) => new MessageWriter().WriteBool(on).WriteString("127.0.0.1").WriteInt(servers.Voice.Port)
                    .WriteInt(555555).WriteInt(1).WriteInt(0).ToArray();
                servers.Game.Push(225, Config(true));
                // Turning voice on makes the client enter the table on the voice server.
                Assert.True(App.Run(() => servers.Voice.Received.Any(f => f.Code == Messages.CHAT_ENTER_TABLE)));
                App.Run(null, 10);

                EventTriggerListener button = talk.btn.GetComponent<EventTriggerListener>();
                button.OnPointerDown(null);
                // The button is held until more than 1.5 seconds have been recorded.
                App.Run(() => talk.getTimeLength() > 1.5f);
                button.OnPointerUp(null);
                Assert.True(App.Run(() => servers.Voice.Received.Any(f => f.Code == Messages.CHAT_VOICE_DATA)));
                Frame clip = servers.Voice.WaitFor(Messages.CHAT_VOICE_DATA);
                MessageReader sent = clip.Reader();
                // The clip frame holds its length in seconds, above 1, then 0, then the audio
                // bytes, more than 8000 of them.
                Assert.True(sent.ReadFloat() > 1f);
                Assert.Equal(0, sent.ReadInt());
                Assert.True(sent.ReadByteArray().Length > 8000);

                // A clip frame with 901, 1 and 2 seconds lights the icon at display index 1 and
                // plays through the voice object's AudioSource.
                servers.Voice.Push(Messages.CHAT_VOICE_DATA, new MessageWriter().WriteInt(901).WriteInt(1).WriteFloat(2f)
                    .WriteByteArray(new byte[16000]).ToArray());
                Assert.True(App.Run(() => lit.activeSelf));
                Assert.True(voice.GetComponent<AudioSource>().isPlaying);

                // dragged off the button before release: the recording ends and nothing is sent
                servers.Voice.ClearReceived();
                button.OnPointerDown(null);
                App.Run(() => talk.getTimeLength() > 1.5f);
                button.OnPointerExit(null);
                button.OnPointerUp(null);
                Assert.True(App.Run(() => !voice.GetComponent<USpeaker>().isRecodeing(), 10));
                // App.Run with a condition gives false when it is not met within the frame count,
                // so no clip may go out in 50 frames.
                Assert.False(App.Run(() => servers.Voice.Received.Any(f => f.Code == Messages.CHAT_VOICE_DATA), 50));

                // voice turned off by the config and on again enters the table anew
                servers.Game.Push(225, Config(false));
                App.Run(null, 10);
                servers.Voice.ClearReceived();
                servers.Game.Push(225, Config(true));
                Assert.True(App.Run(() => servers.Voice.Received.Any(f => f.Code == Messages.CHAT_ENTER_TABLE)));
            }
            finally
            {
                // SampleSource is static, so it is cleared even when an assertion fails.
                Microphone.SampleSource = null;
            }
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1000)]
        [InlineData(-1000)]
        [InlineData(32767)]
        [InlineData(-32768)]
        public void VoiceCodecKeepsSamplesWithinMuLawPrecision(short sample)
        {
            var codec = new MoPhoGames.USpeak.Codec.MuLawCodec();
            // One sample in narrow band encodes to exactly one byte.
            byte[] coded = codec.Encode(new[] { sample }, BandMode.Narrow);
            short back = codec.Decode(coded, BandMode.Narrow)[0];
            Assert.Single(coded);
            // The tolerance is the larger of 8 and a sixteenth of the sample's size: 1000 allows
            // 62 and 32767 allows 2047. The int cast matters for -32768, because Math.Abs on that
            // short value would throw.
            Assert.True(Math.Abs(back - sample) <= Math.Max(8, Math.Abs((int)sample) / 16), sample + " -> " + back);
        }
    }
}
