/*
 * Drives the zipai control panel on a live test table and checks what each button sends. Two poker
 * pushes set up seat 0's hand and the tile to act on. The test waits until the table has a
 * check-do tile and eight tiles at seat 0. Each button press is then matched against the next
 * combination message, in the order pressed.
 */
using com.priravo.game;
using com.priravo.game.majiang.ui;
using com.priravo.game.poker;
using com.priravo.net;
using Example;
using GameServer;
using Tests.Harness;
using Xunit;
using static Tests.Majiang.Tiles;

namespace Tests.Majiang
{
    public class ZipaiTableTests
    {
        [Fact]
        public void ZipaiButtonsSendPengGangPassAndHu()
        {
            Servers servers = MajiangTable.Open(root => LoginScene.Child(root, "controls").AddComponent<UIZipaiControler>(),
                GameRoomConfig.ROOM_TYPE_ZIPAI, "zipai");
            // Eight tiles for seat 0, including a 4x triple, so the single 4x pushed next can be
            // both peng'd and gang'd.
            MajiangTable.Pokers(servers, 0, 0, Zi("4x 4x 4x 2D 7D 10D 1x 5D"));
            MajiangTable.Pokers(servers, 0, 11, Zi("4x"));
            Assert.True(App.Run(() => GamePokerData.getCurrent().getCurrentCheckDoPokers() != null
                && GamePokerData.getCurrent().getSeatPokersArray(0)?.Length == 8));
            UIZipaiControler ui = App.Find<UIZipaiControler>();

            // Each result string is the sent type, the second code, then the tiles. Gang sends
            // three 4x and peng sends two.
            ui.gang();
            Assert.Equal("128 4096:4x 4x 4x", MajiangTable.NextCombination(servers, ZiNames));
            ui.peng();
            Assert.Equal("32 2048:4x 4x", MajiangTable.NextCombination(servers, ZiNames));
            ui.pass();
            Assert.Equal("0 256:4x", MajiangTable.NextCombination(servers, ZiNames));
            // Hu sends type 0 with no tiles, so nothing follows the colon.
            ui.hu();
            Assert.Equal("0 16384:", MajiangTable.NextCombination(servers, ZiNames));
        }
    }
}
