using com.priravo.game.poker;
using GameServer;
using Xunit;

namespace Tests.Cards
{
    public class ZjhTests
    {
        [Fact]
        public void GameSwitchStartsZhaJinHuaAndTheNextSwitchClearsIt()
        {
            Servers servers = CardTable.Join(130);
            Assert.IsType<DefaultBetPokerGameData>(GamePokerData.getCurrent());
            CardTable.Hand(servers, 4, 8, 12);
            CardTable.Switch(servers, 600);
            Assert.Null(DefaultBetPokerGameData.instance.getSeatPokers(0));
        }
    }
}
