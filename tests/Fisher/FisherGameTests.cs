using com.priravo.game;
using GameServer;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Fisher.Fishing;

namespace Tests.Fisher
{
    public class FisherGameTests
    {
        [Fact]
        public void EnteringAFishingRoomLoadsTheSceneAndSeatsThePlayer()
        {
            Servers servers = Enter();
            Assert.True(App.InScene("fisher"));
            Assert.Equal(new byte[] { 1 }, Sent(servers, FisherReplies.GAME_READY)[0].Body);
            PlayersManager players = App.Find<PlayersManager>();
            Assert.True(players.GetPlayer(0).gameObject.activeSelf);
            Assert.False(players.GetPlayer(1).gameObject.activeSelf);
            Assert.Equal(500, players.GetPlayer(0).betNum.getValue());
            GameObject board = GameObject.Find("scoreboard0");
            Assert.True(board.activeSelf);
            Assert.Equal("100000", board.transform.Find("score").GetComponent<Text>().text);
            Assert.Null(GameObject.Find("scoreboard1"));
        }
    }
}
