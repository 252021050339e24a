/*
 * Tests the roulette client. Each test enters roulette through the admin scene harness and pushes
 * server frames such as the table stat, bets, draws and round data. It then runs frames until the
 * client state matches and reads back the frames the client sent. PushStat sets the stat that
 * decides whether betting is allowed. Panel builds a bet panel with three steppers, and Bets
 * decodes the bet or removal frames the client sent into tuples.
 */
using com.priravo.comps;
using com.priravo.game.roulette;
using GameServer;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Admin.AdminScene;

namespace Tests.Admin
{
    public class RouletteTests
    {
        private const short BET = 11004, BET_REMOVE = 11006, OPEN_NUM = 11000, GAME_DATA = 11002, TABLE_GAME_STAT = 206;

        private static void PushStat(Servers servers, byte stat)
        {
            // Only the stat byte after the leading int is checked; the remaining values complete
            // the frame.
            servers.Game.Push(TABLE_GAME_STAT, new MessageWriter().WriteInt(5000).WriteByte(stat).WriteDouble(0)
                .WriteInt(1).WriteInt(1).WriteInt(1).WriteInt(1).WriteInt(0).ToArray());
            // Waits until the client has parsed the frame, so later steps see the new stat.
            Assert.True(App.Run(() => GameTable.instance.getTableGameStat()?.getGameStat() == stat));
        }

        private static NumberStep Step() => Add<NumberStep>("step", "numText", Child<Text>("num"),
            "addBtn", Child<Button>("add"), "subBtn", Child<Button>("sub"));

        private static (BetPanel, NumberStep[], GameObject) Panel()
        {
            // A stepper's index is the colour sent with its bet, and each add is worth 100 money,
            // as the first test shows.
            NumberStep[] steps = { Step(), Step(), Step() };
            GameObject mask = new GameObject("mask");
            BetPanel panel = Add<BetPanel>("betPanel", "numbers", steps, "money", Child<Text>("money"),
                "confirmBtn", Child<Button>("confirm"), "resetBtn", Child<Button>("reset"), "rebetsBtn", Child<Button>("rebets"),
                "toBetsBtn", Child<Button>("toBets"), "btnMask", mask);
            // Lets the new components run two frames before the test drives them.
            App.Run(null, 2);
            return (panel, steps, mask);
        }

        /// <summary>
        /// A BET frame is read as id, money, a flag byte and then a colour int, with -1 when the
        /// flag is not 1. For BET_REMOVE the &amp;&amp; short-circuits, so only the id is read and
        /// the tuple is (id, 0, -1).
        /// </summary>
        private static (int id, int money, int color)[] Bets(Servers servers, short code = BET) =>
            servers.Game.Received.Where(f => f.Code == code).Select(f => f.Reader())
                .Select(r => (r.ReadInt(), code == BET ? r.ReadInt() : 0, code == BET && r.ReadByte() == 1 ? r.ReadInt() : -1)).ToArray();

        [Fact]
        public void SteppersBetPerColourAndTheEchoedBetsSetThem()
        {
            Servers servers = EnterRoulette();
            PushStat(servers, 1);
            var (panel, steps, mask) = Panel();
            // Two adds on stepper 0 and one on stepper 2 give 200 on colour 0 and 100 on colour 2,
            // the two bets asserted below.
            steps[0].add(); steps[0].add(); steps[2].add();
            panel.confirm();
            Assert.True(App.Run(() => RouletteModel.colorBetDic.getCount() == 2));
            Assert.Equal(new[] { (0, 200, 0), (0, 100, 2) }, Bets(servers));
            // Confirming shows the button mask and keeps the stepper values; unConfirm hides the
            // mask again.
            Assert.True(mask.activeSelf);
            Assert.Equal(2f, steps[0].getValue());
            panel.unConfirm();
            Assert.False(mask.activeSelf);

            // Reset sends one removal per colour bet, two here, and empties both the model and the
            // steppers.
            panel.reset();
            Assert.True(App.Run(() => Bets(servers, BET_REMOVE).Length == 2 && RouletteModel.colorBetDic.getCount() == 0));
            Assert.Equal(0f, steps[0].getValue());
        }

        [Fact]
        public void ANumberBetFromTheServerLeavesTheColourBetAlone()
        {
            Servers servers = EnterRoulette();
            PushStat(servers, 1);
            var (panel, steps, _) = Panel();
            steps[0].add();
            panel.confirm();
            Assert.True(App.Run(() => RouletteModel.colorBetDic.getCount() == 1));
            // A bet from the server for id 99 with flag 0 and a number array lands in betDic,
            // while the colour bet stays at 100.
            servers.Game.Push(BET, new MessageWriter().WriteInt(99).WriteInt(300).WriteByte(0).WriteIntArray(new[] { 7 }).ToArray());
            Assert.True(App.Run(() => RouletteModel.betDic.getData(99) != null));
            Assert.Equal(100, RouletteModel.colorBetDic.getData(0).money);
            Assert.Equal(1f, steps[0].getValue());
        }

        [Fact]
        public void OutsideTheBetStatNothingIsSentAndAnAlertShows()
        {
            Servers servers = EnterRoulette();
            // Stat 2 is not the betting stat, so the send below must be refused.
            PushStat(servers, 2);
            var (panel, steps, _) = Panel();
            steps[1].add();
            panel.sendBet();
            // Ten frames give any bet frame time to appear before asserting none did.
            App.Run(null, 10);
            Assert.Empty(Bets(servers));
            Assert.Contains(GlobalLgConfig.ALERT_CURRENT_STAT_CANT_BET, Alerts());
            // Dismisses the alert so it does not outlive the test.
            Answer(false);
        }

        [Fact]
        public void ClickingAColourPointAddsTheChosenChip()
        {
            Servers servers = EnterRoulette();
            // A camera is needed so the mouse position can be turned into a hit on the box
            // colliders.
            Add<Camera>("camera");
            GameObject Box(string name, float x)
            {
                BoxCollider b = Add<BoxCollider>(name, "size", new Vector3(50, 50, 1));
                b.transform.position = new Vector3(x, 100, 0);
                return b.gameObject;
            }
            // Colour points sit at x 100, 200 and 300 and the chip buttons at 400 and 500, all at
            // y 100.
            GameObject[] points = { Box("green", 100), Box("black", 200), Box("red", 300) };
            GameObject[] sizes = { Box("chip100", 400), Box("chip500", 500) };
            foreach (GameObject s in sizes) s.AddComponent<Animator>();
            // One bet group per colour point, in the same order.
            BetGroup[] groups = points.Select(p => Add<BetGroup>("group", "betGroup", new BetNumberShower[0])).ToArray();
            Add<BetControler>("board", "colorPoints", points, "colorBetGroups", groups, "betSizeBtnGroup", sizes,
                "betSizeMoneyGroup", new[] { 100, 500 });
            App.Run(null, 2);
            void Click(float x)
            {
                Input.mousePosition = new Vector3(x, 100, 0);
                Input.SetMouseButton(0, true);
                App.Run(null, 2);
                Input.SetMouseButton(0, false);
                App.Run(null, 2);
            }
            // Clicking x 500 picks the 500 chip, and x 200 then hits the second point, giving the
            // bet (0, 500, 1).
            Click(500);
            Click(200);
            Assert.True(App.Run(() => groups[1].getMoney() == 500));
            Assert.Equal(new[] { (0, 500, 1) }, Bets(servers));
            Assert.True(sizes[1].GetComponent<Animator>().GetBool("show"));
        }

        [Fact]
        public void ADrawEndsTheRoundAndTheLastBetsCanBeRepeated()
        {
            Servers servers = EnterRoulette();
            PushStat(servers, 1);
            var (panel, steps, mask) = Panel();
            steps[1].add();
            panel.confirm();
            Assert.True(App.Run(() => RouletteModel.colorBetDic.getCount() == 1));

            // A draw of 7 clears the steppers, the mask and the colour bets.
            servers.Game.Push(OPEN_NUM, new MessageWriter().WriteInt(7).ToArray());
            Assert.True(App.Run(() => RouletteModel.openNumMsg?.getNum() == 7 && steps[1].getValue() == 0));
            Assert.False(mask.activeSelf);
            Assert.Equal(0, RouletteModel.colorBetDic.getCount());

            // Clearing the received frames leaves only the rebet for Bets to decode.
            servers.Game.ClearReceived();
            // Rebets repeats the last round's 100 on colour 1.
            panel.rebets();
            Assert.True(App.Run(() => steps[1].getValue() == 1));
            Assert.Equal(new[] { (0, 100, 1) }, Bets(servers));
        }

        [Fact]
        public void TheRoundDataShowsTheColourTotalsWhileTheNoteIsThere()
        {
            Servers servers = EnterRoulette();
            Text[] texts = Enumerable.Range(0, 5).Select(i => Child<Text>("total" + i)).ToArray();
            ColorTotalNote note = Add<ColorTotalNote>("colorTotals", "texts", texts);
            // Only the first colour total varies, which lets the test tell the two pushes apart.
            byte[] Data(int red) => new MessageWriter().WriteInt(9).WriteIntArray(new[] { 7 }).WriteIntArray(new[] { red, 1, 4, 1, 5 })
                .WriteIntArray(new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 0 }).ToArray();
            servers.Game.Push(GAME_DATA, Data(3));
            Assert.True(App.Run(() => texts[0].text == "3"));
            Assert.Equal(new[] { "3", "1", "4", "1", "5" }, texts.Select(t => t.text));

            // Once the note is destroyed, new round data still reaches the model, but the texts
            // keep the old "3".
            UnityEngine.Object.Destroy(note.gameObject);
            Assert.True(App.Run(() => note == null));
            servers.Game.Push(GAME_DATA, Data(8));
            Assert.True(App.Run(() => RouletteModel.gameData.colorOpenTotals[0] == 8));
            Assert.Equal("3", texts[0].text);
        }
    }
}
