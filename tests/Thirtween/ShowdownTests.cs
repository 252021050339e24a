/*
 * Drives the thirteen-card table's showdown from combinations the fake game server pushes, then
 * reads the table's private UI fields to check scores, row-type sprites, hit markers and sounds.
 * Each test seats the player through TableTests.Seat, resets PokerCominationData, builds a table
 * with Table<T> (with panels wired in by reflection), pushes message 1022 once per row or special
 * through Combine, and then calls comparePokerStart. Results come in asynchronously, so assertions
 * that wait poll through App.Run. The base table, the Fujian variant with a score provider, and
 * the WuTong variant are each covered.
 */
using com.priravo.game;
using com.priravo.game.poker;
using com.priravo.game.poker.thirtween.ui;
using com.priravo.game.poker.thirtween.fujian1.ui;
using com.priravo.game.ui;
using com.priravo.game.ui.sound;
using Example;
using GameServer;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Thirtween.ArrangeTests;

namespace Tests.Thirtween
{
    /// <summary>The base table's showdown, from the combinations the server hands on.</summary>
    public class ShowdownTests : IDisposable
    {
        /// <summary>
        /// Cleanup is passed to a new ArrangeTests instance, so these tests share its Dispose.
        /// </summary>
        public void Dispose() => new ArrangeTests().Dispose();

        /// <summary>
        /// Creates a fresh GameObject per call and sets its active state before adding the
        /// component, so panels and images start hidden unless asked otherwise.
        /// </summary>
        internal static T Add<T>(string name, bool active = true) where T : Component
        {
            var go = new GameObject(name);
            go.SetActive(active);
            return go.AddComponent<T>();
        }

        /// <summary>
        /// Assigns each named field in order through LoginScene.Set and returns the same component,
        /// so calls can be nested inside other builders.
        /// </summary>
        internal static T With<T>(T c, params (string field, object value)[] fields)
        {
            foreach (var (field, value) in fields) LoginScene.Set(c, field, value);
            return c;
        }

        /// <summary>
        /// Returns n hidden Images; the tests use them as the hitImg arrays and check whether one
        /// has been switched on.
        /// </summary>
        internal static Image[] Images(int n) => Enumerable.Range(0, n).Select(i => Add<Image>("img" + i, false)).ToArray();

        /// <summary>The table as the scene holds it: four compare panels, four special panels, sounds.</summary>
        static GameThirtweenTableUI Table() => Table<GameThirtweenTableUI>(4);

        /// <summary>
        /// Every seat gets a compare panel and a special panel; pokerShowBgList gets one fewer, for
        /// example 3 for 4 seats. The pairs in more are applied after the defaults, so a test can
        /// replace a default such as pokerSoundPlayer or add fields such as scoreProvider.
        /// </summary>
        static T Table<T>(int seats, params (string, object)[] more) where T : Component
        {
            // Each compare panel gets three row score texts, a total, three hidden type images, 13
            // sprites to choose from, and three hit images.
            var compares = Enumerable.Range(0, seats).Select(i => With(Add<ComparePokerUI>("compare" + i, false),
                ("scoreTxt1", Add<Text>("s1")), ("scoreTxt2", Add<Text>("s2")), ("scoreTxt3", Add<Text>("s3")),
                ("scoreTotalTxt", Add<Text>("total")), ("pokerTypeName1", Add<Image>("t1", false)),
                ("pokerTypeName2", Add<Image>("t2", false)), ("pokerTypeName3", Add<Image>("t3", false)),
                ("pokerTypeImgList", Enumerable.Range(0, 13).Select(_ => new Sprite()).ToArray()), ("hitImg", Images(3)))).ToArray();
            var specials = Enumerable.Range(0, seats).Select(i => With(Add<SpecialPokerUI>("special" + i, false),
                ("pokerList", Add<PokerList>("list")), ("scoretxt", Add<Text>("score")), ("hitImg", Images(3)))).ToArray();
            return With(With(Add<T>("table"), ("compares", compares), ("specials", specials),
                ("pokerShowBgList", Enumerable.Range(0, seats - 1).Select(i => Add<PokerList>("bg" + i)).ToArray()),
                ("gameAccountPanel", Add<UIGameAccountPanel>("account")),
                ("gameSoundPlayer", Add<UISoundPlayer>("sound")), ("pokerSoundPlayer", Add<UISoundPlayer>("pokerSound"))), more);
        }

        /// <summary>
        /// Writes a 1022 frame with a leading 0, the cards through S, then type, tag, card count,
        /// the room id 3150 used by Seat, and the seat last.
        /// </summary>
        static void Combine(Servers servers, int seat, int tag, int type, params int[] cards) =>
            servers.Game.Push(1022, new MessageWriter().WriteInt(0).WriteShortArray(S(cards)).WriteInt(type).WriteInt(tag)
                .WriteInt(cards.Length).WriteInt(3150).WriteInt(seat).ToArray());

        /// <summary>Seats 0 and 1 each set their three rows; seat 0 (mine) wins all three.</summary>
        static void CombineThreeRows(Servers servers)
        {
            // Seat 0 sends rows with tags 1, 2 and 3, holding 3, 5 and 5 cards; seat 1 then sends
            // its three rows the same way.
            Combine(servers, 0, 1, 64, 48, 49, 50);
            Combine(servers, 0, 2, 4096, 52, 53, 54, 36, 37);
            Combine(servers, 0, 3, 8192, 20, 21, 22, 23, 12);
            Combine(servers, 1, 1, 8, 8, 9, 30);
            Combine(servers, 1, 2, 32, 32, 33, 26, 27, 16);
            Combine(servers, 1, 3, 512, 55, 51, 46, 43, 39);
            // Waits until seat 1, the last seat pushed, has three combinations, so no row is
            // missing when the comparison starts.
            Assert.True(App.Run(() => PokerCominationData.instance.getSeatPokerCombinations(1)?.Length == 3));
        }

        /// <summary>
        /// Searches both public and non-public instance fields, unlike Field, which only searches
        /// non-public ones.
        /// </summary>
        static ComparePokerUI[] Compares(object t) => (ComparePokerUI[])t.GetType().GetField("compares",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(t);

        internal static T Field<T>(object c, string name) => (T)c.GetType()
            .GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(c);

        [Fact]
        public void RowsAreScoredWithTheirBonusKeysAndASweepFires()
        {
            // The hand from Fapai is dealt at seat 0, and the shared combination store is cleared
            // so earlier tests leave nothing behind.
            Servers servers = TableTests.Seat(Fapai);
            PokerCominationData.instance.reset();
            GameSetting.instance.uiSoundOn = true;
            // A SoundPlayer with a UI AudioSource is created only when none exists, so repeated
            // runs reuse the first one.
            if (SoundPlayer.getInstance() == null)
            {
                SoundPlayer player = Add<AudioSource>("Sound").gameObject.AddComponent<SoundPlayer>();
                LoginScene.Set(player, "uiAudioPlayer", Add<AudioSource>("UI"));
            }
            // Row sounds are keyed by tag values 64 and 128, each with a one-sample clip named
            // after its tag, so the clip names show which sound played.
            var rowSounds = With(Add<UISoundPlayer>("rowSounds"), ("soundTags", new[] { 64, 128 }),
                ("uiGirlSounds", new[] { AudioClip.Create("64", 1, 1, 8000, false), AudioClip.Create("128", 1, 1, 8000, false) }));
            var table = Table<GameThirtweenTableUI>(4, ("pokerSoundPlayer", rowSounds));
            App.Run(null, 2);
            // Clears the one-shots recorded so far, under the same lock the recorder uses, so only
            // sounds from this showdown are counted.
            lock (AudioSource.OneShots) AudioSource.OneShots.Clear();
            CombineThreeRows(servers);
            table.comparePokerStart();
            var me = Compares(table)[0];
            var other = Compares(table)[1];
            // Waits until the first hit marker on seat 1's panel turns on, which the test takes as
            // the end of the sweep.
            Assert.True(App.Run(() => Field<Image[]>(other, "hitImg")[0].gameObject.activeSelf));
            // Row scores 3, 2 and 4 add up to the total 9, and the losing seat shows the opposite,
            // -9.
            Assert.Equal(new[] { "3", "2", "4", "9" }, new[] { "scoreTxt1", "scoreTxt2", "scoreTxt3", "scoreTotalTxt" }.Select(f => Field<Text>(me, f).text));
            Assert.Equal("-9", Field<Text>(other, "scoreTotalTxt").text);
            // The type image for each row is chosen from pokerTypeImgList: indexes 9, 10 and 7 for
            // rows 1 to 3.
            Assert.Same(Field<Sprite[]>(me, "pokerTypeImgList")[9], Field<Image>(me, "pokerTypeName1").sprite);
            Assert.Same(Field<Sprite[]>(me, "pokerTypeImgList")[10], Field<Image>(me, "pokerTypeName2").sprite);
            Assert.Same(Field<Sprite[]>(me, "pokerTypeImgList")[7], Field<Image>(me, "pokerTypeName3").sprite);
            // Only the clip tagged 64 plays, even though a clip tagged 128 is also set up.
            Assert.Equal(new[] { "64" }, AudioSource.OneShots.Select(c => c.name));
        }

        [Fact]
        public void TwoWholeHandSpecialsTieWithNoKill()
        {
            Servers servers = TableTests.Seat(Fapai);
            PokerCominationData.instance.reset();
            var table = Table();
            // Each seat sends one tag-0 combination of all 13 cards, so the showdown has only
            // specials to compare.
            Combine(servers, 0, 0, 524288, 8, 9, 16, 17, 24, 25, 32, 33, 40, 41, 48, 49, 7);
            Combine(servers, 1, 0, 131072, 4, 9, 14, 19, 20, 25, 30, 35, 36, 41, 46, 51, 52);
            Assert.True(App.Run(() => PokerCominationData.instance.getSeatPokerCombinations(1)?.Length == 1));
            table.comparePokerStart();
            // Waits until the table's state field is back to 0, meaning the comparison is over.
            Assert.True(App.Run(() => Field<int>(table, "state") == 0));
            var specials = Field<SpecialPokerUI[]>(table, "specials");
            // Both special panels show a score of 0, and seat 1's hit marker stays off, so neither
            // seat scores against the other.
            Assert.Equal(new[] { "0", "0" }, specials.Take(2).Select(s => Field<Text>(s, "scoretxt").text));
            Assert.False(Field<Image[]>(specials[1], "hitImg")[0].gameObject.activeSelf);
        }
    
        [Fact]
        public void FujianTableScoresWithItsScoreProvider()
        {
            Servers servers = TableTests.Seat(Fapai);
            PokerCominationData.instance.reset();
            // Sets up a provider with one entry, pokerType 65 mapped to score 7.
            var provider = With(Add<ThirtweenPokerTypeScoreProvider>("scores"), ("pokerTypes", new[] { 65 }), ("scores", new[] { 7 }));
            var table = Table<GameThirtweenTableUIFJ>(5, ("scoreProvider", provider));
            CombineThreeRows(servers);
            table.comparePokerStart();
            var me = Compares(table)[0];
            Assert.True(App.Run(() => Field<Text>(me, "scoreTxt3").text != ""));
            // Same rows as the base test, but the first row now reads 7 instead of 3, while rows 2
            // and 3 keep 2 and 4.
            Assert.Equal(new[] { "7", "2", "4" }, new[] { "scoreTxt1", "scoreTxt2", "scoreTxt3" }.Select(f => Field<Text>(me, f).text));
        }

        [Fact]
        public void WuTongShowdownComparesOnlyTheSeatsThatHaveCards()
        {
            Servers servers = TableTests.Seat(Fapai);
            PokerCominationData.instance.reset();
            // Five seats are built, but only seats 0 and 1 receive rows.
            var table = Table<GameThirtweenTableUIWuTong>(5);
            CombineThreeRows(servers);
            table.comparePokerStart();
            var me = Compares(table)[0];
            Assert.True(App.Run(() => Field<Text>(me, "scoreTxt3").text != ""));
            // The scores match the base table's 3, 2 and 4, so the three empty seats have no
            // effect on seat 0.
            Assert.Equal(new[] { "3", "2", "4" }, new[] { "scoreTxt1", "scoreTxt2", "scoreTxt3" }.Select(f => Field<Text>(me, f).text));
        }
    }
}
