/*
 * Drives a card-table client through the CardTable helpers. One test joins game 130, deals a hand,
 * then switches and expects the seat's cards cleared. The other builds a seat and its card list by
 * hand and checks how a pushed card update is drawn.
 */
using com.priravo.game.poker;
using com.priravo.game.poker.ui;
using Example;
using GameServer;
using Tests.Harness;
using UnityEngine;
using Xunit;

namespace Tests.Cards
{
    public class ZjhTests
    {
        [Fact]
        public void GameSwitchStartsZhaJinHuaAndTheNextSwitchClearsIt()
        {
            Servers servers = CardTable.Join(130);
            // Joining 130 must make the current game data a DefaultBetPokerGameData; the later
            // null check reads from that same instance.
            Assert.IsType<DefaultBetPokerGameData>(GamePokerData.getCurrent());
            CardTable.Hand(servers, 4, 8, 12);
            CardTable.Switch(servers, 600);
            Assert.Null(DefaultBetPokerGameData.instance.getSeatPokers(0));
        }

        [Fact]
        public void AnotherSeatsClosedCardsAppearOneByOneAtFullSize()
        {
            Servers servers = CardTable.Join(130);
            // The table hierarchy is built by hand. The cell object is the template PokerListAnim
            // copies for each card, and the one-by-one extension sets the animation style. The
            // seat uses display index 1, not 0, so the update below is drawn for another player's
            // seat.
            GameObject root = new GameObject("table");
            GameObject cell = LoginScene.Child(root, "cell");
            cell.AddComponent<RectTransform>();
            cell.AddComponent<OneImagePokerCell>();
            PokerListAnim cards = LoginScene.Child(root, "cards").AddComponent<PokerListAnim>();
            cards.animMode = true;
            LoginScene.Set(cards, "pokerCell", cell);
            LoginScene.Set(cards, "animExtend", cards.gameObject.AddComponent<PokerListAnimExtendOneByOne>());
            UIPokerSeat seat = LoginScene.Child(root, "seat1").AddComponent<UIPokerSeat>();
            LoginScene.Set(seat, "seatDisplayIndex", 1);
            seat.pokerList = cards;
            App.Run(null, 2);

            // The pushed update carries three zero-valued shorts as the cards, then the ints 1, 0
            // and 3.
            servers.Game.Push(CardTable.UPDATE_POKERS, new MessageWriter().WriteShortArray(new short[3]).WriteInt(1).WriteInt(0).WriteInt(3).ToArray());
            // The run goes on until all three card cells exist and are active. The next assertion
            // needs each of them at scale one, so the one-by-one animation must have finished.
            Assert.True(App.Run(() => cards.transform.childCount == 3 && Enumerable.Range(0, 3).All(i => cards.transform.GetChild(i).gameObject.activeSelf)));
            Assert.All(Enumerable.Range(0, 3), i => Assert.Equal(Vector3.one, cards.transform.GetChild(i).localScale));
            // The root is destroyed so that its objects do not linger into later tests.
            UnityEngine.Object.Destroy(root);
        }
    }
}
