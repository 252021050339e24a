/*
 * Exercises the mahjong table UI against the game server. Each test opens the table with
 * MajiangTable.Open, optionally adding components through its builder. It pushes tiles with
 * MajiangTable.Pokers or raw frames and waits with App.Run until GamePokerData shows them. It then
 * calls the UI methods as buttons would and checks the frames the client sends (1020, 1022) or
 * what lists and tags now hold. NextCombination reads 1022 frames in arrival order, so the
 * asserted strings must follow the order in which the client sends them.
 */
using com.priravo.game;
using com.priravo.game.majiang.ui;
using com.priravo.game.poker;
using com.priravo.game.poker.ui;
using Example;
using GameServer;
using Tests.Harness;
using Xunit;
using static Tests.Majiang.Tiles;

namespace Tests.Majiang
{
    public class MajiangTableTests
    {
        [Fact]
        public void ClaimButtonsSendTheChosenGroupToTheServer()
        {
            Servers servers = MajiangTable.Open();
            // Thirteen tiles for seat 0 plus 4W under tag 11 give chi, peng and hu a tile to act
            // on.
            short[] hand = Mj("2W 3W 5W 6W 4W 4W 1B 1B 1B 1B 东 南 西");
            MajiangTable.Pokers(servers, 0, 0, hand);
            MajiangTable.Pokers(servers, 0, 11, Mj("4W"));
            Assert.True(App.Run(() => GamePokerData.getCurrent().getCurrentCheckDoPokers() != null
                && GamePokerData.getCurrent().getSeatPokersArray(0)?.Length == 13));
            UIMajiangControler ui = App.Find<UIMajiangControler>();

            // The first chi must not send a 1022, and only the second call sends 2W 3W.
            ui.chi();
            Assert.DoesNotContain(servers.Game.Received, f => f.Code == 1022);
            ui.chi();
            Assert.Equal("64 1024:2W 3W", MajiangTable.NextCombination(servers));
            ui.peng();
            Assert.Equal("32 2048:4W 4W", MajiangTable.NextCombination(servers));
            ui.hu();
            Assert.Equal("0 16384:", MajiangTable.NextCombination(servers));

            // After drawing (stat bit 2) a tile that makes no kong, gang falls back to the concealed kong.
            MajiangTable.Pokers(servers, 0, 4, Mj("南"));
            // The stat array at the end of the 1015 payload sets seat 0's player stat to its first
            // entry, 2, which the wait below checks.
            servers.Game.Push(1015, new MessageWriter().WriteInt(GameDataCenter.getUserID()).WriteInt(0).WriteDouble(0).WriteInt(0)
                .WriteByte(0).WriteInt(1).WriteInt(0).WriteShortArray(null).WriteInt(0).WriteInt(0).WriteIntArray(new[] { 2, 0, 0, 0 }).ToArray());
            Assert.True(App.Run(() => GamePokerData.getCurrent().getSeatPlayerStat(0) == 2));
            ui.gang();
            Assert.Equal("128 4096:1B 1B 1B 1B", MajiangTable.NextCombination(servers));
        }
        [Fact]
        public void DoubleClickingATilePlaysItOnlyWhenTheTableAllowsIt()
        {
            UIChuPaiControler chuPai = null;
            UIDoubleClick tile = null;
            // The builder runs inside OnSceneLoaded, so chuPai and tile are assigned by the time
            // Open returns.
            Servers servers = MajiangTable.Open(root =>
            {
                chuPai = LoginScene.Child(root, "chuPai").AddComponent<UIChuPaiControler>();
                tile = LoginScene.Child(root, "tile").AddComponent<UIDoubleClick>();
            });
            short[] hand = Mj("1W 2W 3W 4T 5T 6T 7B 8B 9B 东 东 5W 5W 南");
            MajiangTable.Pokers(servers, 0, 0, hand);
            servers.Game.Push(1015, new MessageWriter().WriteInt(GameDataCenter.getUserID()).WriteInt(0).WriteDouble(0).WriteInt(0)
                .WriteByte(0).WriteInt(1).WriteInt(0).WriteShortArray(null).WriteInt(0).WriteInt(0).WriteIntArray(new[] { 512, 0, 0, 0 }).ToArray());
            // Seat 0 must be in stat 512 before the clicks, and the cell is given the fourteenth
            // code, 南.
            Assert.True(App.Run(() => GamePokerData.getCurrent().getSeatPlayerStat(0) == 512));
            tile.gameObject.AddComponent<OneImagePokerCell>().setPokerCode(hand[13]);

            // With enableDoubleChuPai false, two clicks send no 1020, and with it true the same
            // two clicks do.
            LoginScene.Set(chuPai, "enableDoubleChuPai", false);
            tile.onClick();
            tile.onClick();
            // A bounded run with no condition gives a 1020 time to arrive before the check that
            // none did.
            App.Run(null, 10);
            Assert.DoesNotContain(servers.Game.Received, f => f.Code == 1020);
            LoginScene.Set(chuPai, "enableDoubleChuPai", true);
            tile.onClick();
            tile.onClick();
            Assert.NotNull(servers.Game.WaitFor(f => f.Code == 1020));
        }
            [Fact]
        public void TingHighlightsTheDiscardsThatLeaveAReadyHandAndSendsThePick()
        {
            PokerList hand = null;
            Servers servers = MajiangTable.Open(root =>
            {
                hand = LoginScene.Child(root, "hand").AddComponent<PokerList>();
                // The ting component is given this PokerList as its handPokerList, and the test
                // reads the highlights from it.
                LoginScene.Set(LoginScene.Child(root, "ting").AddComponent<KDDMaJiangTing>(), "handPokerList", hand);
            });
            short[] tiles = Mj("1W 2W 3W 4T 5T 6T 7B 8B 9B 东 东 5W 5W 南");
            MajiangTable.Pokers(servers, 0, 0, tiles);
            Assert.True(App.Run(() => GamePokerData.getCurrent().getSeatPokersArray(0)?.Length == 14));
            KDDMaJiangTing ting = App.Find<KDDMaJiangTing>();

            // After ting, 南 is active and 1W is not, which matches the discard
            // MajiangKDDDaTingChecker finds for this hand in the rule tests.
            ting.ting();
            Assert.True(hand.isActivePoker(tiles[13]));
            Assert.False(hand.isActivePoker(tiles[0]));
            // Picking 南 sends "8192 8192:南" and makes the other tiles active again.
            Assert.True(ting.checkDaTing(new[] { tiles[13] }));
            Assert.Equal("8192 8192:南", MajiangTable.NextCombination(servers));
            Assert.True(hand.isActivePoker(tiles[0]));
        }

        [Fact]
        public void APressedTileShowsTheWinningTilesTheServerSentForIt()
        {
            PokerList shown = null;
            Servers servers = MajiangTable.Open(root =>
            {
                shown = LoginScene.Child(root, "tingList").AddComponent<PokerList>();
                LoginScene.Child(root, "tingShow").AddComponent<UIMajiangDaTingListShow>().pokerList = shown;
            });
            short nan = Mj("南")[0];
            // The frame stores the waits 5W 东 for seat 0 under the key 1000000 plus 南's code, the
            // key getSeatPokerTypes is then asked for.
            servers.Game.Push(1023, new MessageWriter().WriteInt(1).WriteShortArray(Mj("5W 东")).WriteInt(1024)
                .WriteInt(1000000 + nan).WriteInt(2).WriteInt(MajiangTable.RoomID).WriteInt(0).ToArray());
            Assert.True(App.Run(() => PokerCominationData.uiNoteInstance.getSeatPokerTypes(0, 1000000 + nan) != null));

            // Pressing 南 shows the stored waits in the list, and releasing it empties the list to
            // null.
            UIPokerSelectCenter.DownPoker(nan);
            Assert.Equal("5W 东", Names(shown.getPokers()));
            UIPokerSelectCenter.UpPoker();
            Assert.Null(shown.getPokers());
        }
            [Fact]
        public void K5xLiangOffersOnlyTriplesThatKeepAReadyHand()
        {
            PokerList hand = null;
            UnityEngine.GameObject panel = null;
            Servers servers = MajiangTable.Open(root =>
            {
                // A single cell object serves as pokerCell for both lists, and MajiangCell gets an
                // Image and 34 empty sprites to draw the cells with.
                UnityEngine.GameObject cell = LoginScene.Child(root, "cell");
                MajiangCell face = cell.AddComponent<MajiangCell>();
                LoginScene.Set(face, "cell", cell.AddComponent<UnityEngine.UI.Image>());
                LoginScene.Set(face, "pockers", new UnityEngine.Sprite[34]);
                hand = LoginScene.Child(root, "hand").AddComponent<PokerList>();
                LoginScene.Set(hand, "pokerCell", cell);
                panel = LoginScene.Child(root, "liangPanel");
                panel.SetActive(false);
                K5XMaJiangTing k5x = LoginScene.Child(root, "liang").AddComponent<K5XMaJiangTing>();
                LoginScene.Set(k5x, "handPokerList", hand);
                PokerList mo = LoginScene.Child(root, "mo").AddComponent<PokerList>();
                LoginScene.Set(mo, "pokerCell", cell);
                LoginScene.Set(k5x, "moPokerList", mo);
                LoginScene.Set(k5x, "liangPaiPanel", panel);
            });
            // After liang, the 1B of the triple is active, while 9T and 中 are not.
            short[] tiles = Mj("1B 1B 1B 7B 8B 9B 2T 3T 4T 中 中 4T 6T 9T");
            MajiangTable.Pokers(servers, 0, 0, tiles);
            Assert.True(App.Run(() => GamePokerData.getCurrent().getSeatPokersArray(0)?.Length == 14));

            App.Find<K5XMaJiangTing>().liang();
            Assert.True(panel.activeSelf);
            Assert.True(hand.isActivePoker(tiles[0]));
            Assert.False(hand.isActivePoker(tiles[13]));
            Assert.False(hand.isActivePoker(tiles[9]));
        }
            [Fact]
        public void TheHandsWinningTilesArePublishedUnderTheCanPlayTag()
        {
            Servers servers = MajiangTable.Open(root =>
                LoginScene.Set(LoginScene.Child(root, "huPai").AddComponent<com.priravo.game.poker.ui.UIAllMajiangHuPaiChecker>(), "seatTotal", 4));
            MajiangTable.Pokers(servers, 0, 0, Mj("1W 2W 3W 4T 5T 6T 7B 8B 9B 东 东 5W 5W"));
            // For this thirteen-tile hand the tag holds 5W and 东, the same waits the pinhu wait
            // list gives in the rule tests.
            Assert.True(App.Run(() => TagPokersDataCenter.instance.getSeatPokerByTag(0, TagPokersDataCenter.TAG_CAN_PLAY_PACKS) != null));
            Assert.Equal("5W 东", Names(Sorted(TagPokersDataCenter.instance.getSeatPokerByTag(0, TagPokersDataCenter.TAG_CAN_PLAY_PACKS))));
        }
    }
}
