using com.priravo.game;
using com.priravo.game.majiang.ui;
using com.priravo.game.poker;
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
            short[] hand = Mj("2W 3W 5W 6W 4W 4W 1B 1B 1B 1B 东 南 西");
            MajiangTable.Pokers(servers, 0, 0, hand);
            MajiangTable.Pokers(servers, 0, 11, Mj("4W"));
            Assert.True(App.Run(() => GamePokerData.getCurrent().getCurrentCheckDoPokers() != null
                && GamePokerData.getCurrent().getSeatPokersArray(0)?.Length == 13));
            UIMajiangControler ui = App.Find<UIMajiangControler>();

            ui.chi();
            Assert.DoesNotContain(servers.Game.Received, f => f.Code == 1022);
            ui.chi();
            Assert.Equal("64 1024:2W 3W", MajiangTable.NextCombination(servers));
            ui.peng();
            Assert.Equal("32 2048:4W 4W", MajiangTable.NextCombination(servers));
            ui.hu();
            Assert.Equal("0 16384:", MajiangTable.NextCombination(servers));
        }
    }
}
