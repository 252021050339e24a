/*
 * Plays the fishing game from the client side through the Fishing helpers. Enter logs u1 in and
 * seats it at seat 1, Fish pushes a fish and waits until it is live, Tap presses and releases at a
 * design pixel, and Sent filters the frames the client has sent. Each test pushes server messages,
 * runs frames with App.Run until a condition holds or a frame limit runs out, and then checks
 * scene objects, GameData and the frames sent.
 */
using com.priravo.game;
using com.priravo.game.ui;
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
            // GAME_READY must carry exactly one byte of value 1.
            Assert.Equal(new byte[] { 1 }, Sent(servers, FisherReplies.GAME_READY)[0].Body);
            PlayersManager players = App.Find<PlayersManager>();
            Assert.Equal(MySeat, GD.localPlayerData.index);
            Assert.True(players.GetPlayer(MySeat).gameObject.activeSelf);
            // Enter seats only seat 1, so seat 0's player object stays inactive, and in the next
            // lines seat 0 has no scoreboard.
            Assert.False(players.GetPlayer(0).gameObject.activeSelf);
            Assert.Equal(500, players.GetPlayer(MySeat).betNum.getValue());
            GameObject board = GameObject.Find("scoreboard" + MySeat);
            Assert.True(board.activeSelf);
            // "100000" is Enter's default score.
            Assert.Equal("100000", board.transform.Find("score").GetComponent<Text>().text);
            Assert.Null(GameObject.Find("scoreboard0"));
        }

        [Fact]
        public void LevelEndWavesChangesTheBackgroundAndStopsFiringUntilTheNextStart()
        {
            Servers servers = Enter();
            // The path keeps fish 9 almost still near x 1560 and y 540, so it stays on screen
            // until the wave removes it.
            Fish(servers, 9, 2, 0, new short[] { 1560, 540, 1560, 540, 1561, 540, 1561, 540 });
            servers.Game.Push(FisherReplies.GAME_DATA, FisherReplies.GameData(0, 3));
            Assert.True(App.Run(() => App.Find<SeaWave>() != null));
            Assert.Equal("BG3", G.Ins.stage.bg_under.sprite.name);
            Assert.NotNull(App.Find<FishEntity>());
            // The wave clears the fish within 50 frames, and it must still be present afterwards.
            // That is why the tap below, made while it is present, must send no BULLET_FIRE.
            Assert.True(App.Run(() => App.Find<FishEntity>() == null, 50));
            Assert.NotNull(App.Find<SeaWave>());
            Tap(960, 300);
            Assert.Empty(Sent(servers, FisherReplies.BULLET_FIRE));

            servers.Game.Push(FisherReplies.GAME_DATA, FisherReplies.GameData(1, 3));
            servers.Game.Push(FisherReplies.GAME_DATA, FisherReplies.GameData(2, 5));
            // The pushes with 1 and 2 as first argument must bring levelState to 2 and the BG1
            // background. Only after that may a tap fire again, exactly once.
            Assert.True(App.Run(() => GLogic.Instance.levelState == 2));
            Assert.Equal("BG1", G.Ins.stage.bg.sprite.name);
            Tap(960, 300);
            Assert.True(App.Run(() => Sent(servers, FisherReplies.BULLET_FIRE).Count == 1));
        }

        [Theory]
        [InlineData(0, 1)]
        [InlineData(10000, 1)]
        [InlineData(20000, 2)]
        [InlineData(30000, 3)]
        [InlineData(40000, 4)]
        public void AFishArrivesWithOneToFourSpritesByBonus(int bonus, int sprites)
        {
            Servers servers = Enter();
            // The 20000 row uses fish type 2001 rather than 2. Every other row uses type 2.
            Fish(servers, 7, bonus == 20000 ? 2001 : 2, bonus);
            App.Run(null, 5);
            FishEntity fish = Assert.Single(All<FishEntity>());
            Assert.Equal(sprites, fish.GetComponentsInChildren<ActiveEntity>().Length);
            // A sprite named "bonus_…" must appear only for bonus values of 10000 and above, so
            // the rows with 0 and 10000 both have one sprite but differ here.
            Assert.Equal(bonus >= 10000, All<SpriteRenderer>().Any(r => r.name.StartsWith("bonus_")));
            ActiveVO vo = GLogic.Instance.GetActive(7).vo;
            Assert.Equal(GameData.ActiveMoveType.line, vo.moveType);
            // Fish's default path runs from (0, 540) to (1920, 540). After 5 frames x has left 0
            // while y stays at 540, which is consistent with moveType line.
            Assert.True(vo.last_pos.x > 0 && vo.last_pos.y == 540);
        }

        [Fact]
        public void AFishWithControlPointsFollowsABezierPath()
        {
            Servers servers = Enter();
            // Both end points are at y 100 and both control points at y 1000. A straight line
            // between the end points would stay at 100, so after 20 frames y above 100 shows the
            // curve is followed.
            Fish(servers, 8, 1, 0, new short[] { 0, 100, 600, 1000, 1300, 1000, 1920, 100 });
            App.Run(null, 20);
            ActiveVO vo = GLogic.Instance.GetActive(8).vo;
            Assert.Equal(GameData.ActiveMoveType.bezier, vo.moveType);
            Assert.True(vo.last_pos.y > 100);
        }

        [Fact]
        public void ATapFiresABulletAndTheEchoPairsTheServerID()
        {
            Servers servers = Enter();
            Tap(960, 300);
            Tap(960, 300);
            // Two quick taps at the same point with no fish must still yield only one BULLET_FIRE.
            Assert.True(App.Run(() => Sent(servers, FisherReplies.BULLET_FIRE).Count == 1));
            Frame fire = Sent(servers, FisherReplies.BULLET_FIRE)[0];
            MessageReader r = fire.Reader();
            // A fire frame holds a double time, then the x and y shorts. Tap scales by
            // Configs.stageScale and the stage is unscaled, so x and y come back as 960 and 300.
            double time = r.ReadDouble();
            Assert.Equal((short)960, r.ReadShort());
            Assert.Equal((short)300, r.ReadShort());
            Assert.Single(All<BulletEntity>());
            // The time double is the key under which the client stores the server's echoed bullet
            // ID, which is expected above 500.
            Assert.True(App.Run(() => GD.localPlayerData.bulletIds.ContainsKey(time)));
            Assert.True(GD.localPlayerData.bulletIds[time] > 500);
            Assert.Single(Sent(servers, FisherReplies.BULLET_FIRE));
        }

        [Fact]
        public void AShotNeedsTheBetInScoreAndAtMostElevenLiveBullets()
        {
            // A score of 499 is one below the 500 bet that Enter's seat starts with, so the tap
            // must send nothing and must open the exchange panel.
            Servers servers = Enter(score: 499);
            Tap(960, 300);
            Assert.Empty(Sent(servers, FisherReplies.BULLET_FIRE));
            Assert.True(GameObject.Find("exchange").activeSelf);

            // The live-bullet count is forced one past Configs.sameTimeMaxBullet before the next
            // tap, and that tap must also send nothing.
            GD.localPlayerData.allBulletNum = Configs.sameTimeMaxBullet + 1;
            servers.Game.Push(FisherReplies.SCORE, FisherReplies.Scores(0, 100, 0, 0));
            Assert.True(App.Run(() => GD.players[MySeat].score == 100));
            Tap(960, 300);
            Assert.Empty(Sent(servers, FisherReplies.BULLET_FIRE));
        }

        [Fact]
        public void AHitIsSentWithTheStruckFishAndTheReplyPaysFreezesAndKillsTheBonusGroup()
        {
            Servers servers = Enter();
            // Fish 11 (type 3, bonus 10000) is parked at the screen centre where the tap lands.
            // Fish 12 takes the default line. Fish 13 is parked at (300, 900), away from the shot.
            Fish(servers, 11, 3, 10000, new short[] { 960, 540, 960, 540, 961, 540, 961, 540 });
            Fish(servers, 12, 1);
            Fish(servers, 13, 1, 0, new short[] { 300, 900, 300, 900, 301, 900, 301, 900 });
            Tap(960, 540);
            int echoed = 0;
            // echoed keeps whatever echoed bullet ID has arrived while frames run;
            // FirstOrDefault(echoed) keeps the old value while the map is empty. The BULLET_HIT
            // frame must then carry that same ID.
            Assert.True(App.Run(() => { echoed = GD.localPlayerData.bulletIds.Values.FirstOrDefault(echoed); return Sent(servers, FisherReplies.BULLET_HIT).Count == 1; }));
            MessageReader hit = Sent(servers, FisherReplies.BULLET_HIT)[0].Reader();
            int bulletID = hit.ReadInt();
            Assert.Equal(echoed, bulletID);
            // After the bullet ID comes an int array of struck fish, which must include 11.
            Assert.Contains(11, hit.ReadIntArray());

            // The reply pays 25000 for fish 11 and 3000 for fish 12, for seat 1 with a 1 in the
            // third argument.
            servers.Game.Push(FisherReplies.BULLET_HIT, FisherReplies.BulletHit(bulletID, MySeat, 1, new[] { 11, 12 }, new[] { 25000, 3000 }));
            Assert.True(App.Run(() => App.Find<PointNumber>() != null));
            Assert.Equal(10, All<FlyCoin>().Count(c => c.name.StartsWith("FishGoldCoin")));
            Assert.True(GLogic.Instance.isCDTime());
            Assert.NotNull(App.Find<FrozenEffect>());
            Assert.True(GD.players[MySeat].powerMode);
            PowerScoresNumber gold = App.Find<PlayersManager>().GetPlayer(MySeat).powerNum;
            Assert.True(gold.gameObject.activeSelf);
            // The digit sprites, read from left to right, must spell 28000, which is 25000 + 3000.
            Assert.Equal("28000", string.Concat(gold.GetComponentsInChildren<SpriteRenderer>().OrderBy(r => r.transform.localPosition.x).Select(r => r.sprite.name)));
            Assert.Equal(3, All<FishEntity>().Length);
            // Right after the reply all three fish still exist. Within 40 frames the two killed
            // ones must go, leaving only fish 13, which the reply did not name.
            Assert.True(App.Run(() => All<FishEntity>().Length == 1, 40));
            Assert.Equal(13, All<FishEntity>().Single().GetComponentInChildren<ActiveEntity>().getFishInsId());
            // the two payouts stack up at the seat; the oldest fades out and the next slides into its slot
            PlayerBetCoin stacks = App.Find<PlayersManager>().GetPlayer(MySeat).rewardBet;
            // The run waits until a single payout stack is left and it sits at local x 0.
            Assert.True(App.Run(() => stacks.activeList.Count == 1 && stacks.activeList[0].transform.localPosition.x == 0));
        }

        [Fact]
        public void ANetTakesItsSeatsColour()
        {
            Enter();
            G.Ins.effectMgr.addNewNet(3, Vector3.zero, 1);
            NetEntity net = G.Ins.effectMgr.GetComponentInChildren<NetEntity>();
            // The cast to Color32 compares whole bytes rather than float channels, so the expected
            // values 128, 250, 128, 255 must match exactly.
            Assert.Equal(new Color32(128, 250, 128, 255), (Color32)net.GetComponentInChildren<SpriteRenderer>().color);
        }

        [Fact]
        public void ChangingTheBetSendsAStepAndTheScoresShowTheNewBet()
        {
            Servers servers = Enter();
            G.Ins.fishUI.changeBets(true);
            G.Ins.fishUI.changeBets(false);
            Assert.True(App.Run(() => Sent(servers, FisherReplies.SCORE).Count == 2));
            // Raising and then lowering the bet sends two SCORE frames whose first ints are the
            // steps 1 and -1.
            Assert.Equal(new[] { 1, -1 }, Sent(servers, FisherReplies.SCORE).Select(f => f.Reader().ReadInt()));
            servers.Game.Push(FisherReplies.SCORE, FisherReplies.Scores(0, 900, 0, 0));
            // The displayed bet follows the second value of the pushed scores, here 900.
            Assert.True(App.Run(() => App.Find<PlayersManager>().GetPlayer(MySeat).betNum.getValue() == 900));
        }

        [Theory]
        [InlineData(1001, 1000, 20, 1, 10000)]
        [InlineData(1001, 1000, 500, 1, 50000)]
        [InlineData(1001, 880000, 500, 1, 20000)]
        [InlineData(1001, 900000, 500, 1, 0)]
        [InlineData(1001, 30000, 0, -1, -30000)]
        [InlineData(1300, 1000, 0, 1, 300)]
        public void ExchangingScoreIsCappedByGoodsMoneyAndTheMaximum(int room, int score, int goods2, int sign, int sent)
        {
            // Each row sets the room, score and goods2 for Enter and passes a seat rule list that
            // starts with ProtocalParseCode.TAG_INT. In rows three and four, 880000 + 20000
            // reaches 900000, and a score already at 900000 sends no BUY_SAVE_SCORE at all.
            Servers servers = Enter(room, score, goods2, new[] { com.priravo.pdp.ProtocalParseCode.TAG_INT, 0, 0, 1, 3 });
            G.Ins.fishUI.doExchangeScore(sign);
            App.Run(null, 5);
            // When no frame is expected, any frame satisfies the wait; otherwise it waits for a
            // BUY_SAVE_SCORE.
            servers.Game.WaitFor(f => sent == 0 || f.Code == FisherReplies.BUY_SAVE_SCORE);
            List<Frame> buys = Sent(servers, FisherReplies.BUY_SAVE_SCORE);
            // A -1 sign with score 30000 must send -30000, and room 1300 with no goods must still
            // send 300.
            Assert.Equal(sent == 0 ? new int[0] : new[] { sent }, buys.Select(f => f.Reader().ReadInt()));
        }

        [Theory]
        [InlineData(0, true)]
        [InlineData(100000, false)]
        public void FreeTrialCoinsAreAskedForOnlyBelowAHundredThousand(int goods2, bool asked)
        {
            Servers servers = Enter(goods2: goods2);
            new GameObject("addCoin").AddComponent<FisherAddCoin>().addFreeCoin();
            App.Run(null, 5);
            servers.Game.WaitFor(f => !asked || f.Code == FisherReplies.FULL_FREE);
            // goods2 0 must send one FULL_FREE of 100000; at 100000 nothing is sent. Both rows
            // raise an alert, and all alerts are answered so none are left open.
            Assert.Equal(asked ? new[] { 100000 } : new int[0], Sent(servers, FisherReplies.FULL_FREE).Select(f => f.Reader().ReadInt()));
            Assert.NotEmpty(All<Alert>());
            foreach (Alert a in All<Alert>()) a.yes();
        }

        [Theory]
        [InlineData(0, true)]
        [InlineData(1, false)]
        public void TheLoaderGoesAfterThreeSecondsAndTheLockTipShowsUntilDismissedForGood(int tipsSeen, bool shown)
        {
            Servers servers = App.LoginToHall();
            // The stored doubleClickLockTips value decides the tip: 0 shows ClickTips, 1 does not.
            PlayerPrefs.SetInt("doubleClickLockTips", tipsSeen);
            Example.FisherScene.Register();
            // The seat reply places the user at index 1 of four.
            servers.Game.On(Messages.ROOM_INTO, (s, r) => FisherReplies.SitDown(s, r.ReadInt(), new[] { 0, s.UserID, 0, 0 }));
            GameControler.instance.toRoom(TestRoom);
            Assert.True(App.Run(() => App.InScene("fisher")));
            Assert.NotNull(App.Find<FishLoading>());
            App.Run(null, 140);
            // The loader must still be present 140 frames in, and only afterwards go away.
            Assert.NotNull(App.Find<FishLoading>());
            Assert.True(App.Run(() => App.Find<FishLoading>() == null));
            Assert.Equal(shown, GameObject.Find("ClickTips") != null);
        }

        [Fact]
        public void TheFisherHallSplashHidesAfterTwoSeconds()
        {
            App.LoginToHall();
            GameObject splash = new GameObject("splash");
            FisherLoginHall hall = new GameObject("FisherLoginHall").AddComponent<FisherLoginHall>();
            Example.LoginScene.Set(hall, "splashLoading", splash);
            // The splash starts inactive. FisherLoginHall must turn it on within two frames and
            // later hide it again.
            splash.SetActive(false);
            App.Run(null, 2);
            Assert.True(splash.activeSelf);
            Assert.True(App.Run(() => !splash.activeSelf));
        }

        [Fact]
        public void LeavingTheRoomStopsTheGameAndItsSeatUpdates()
        {
            Servers servers = Enter();
            // The client is sent back to the hall from the one session that has an account.
            servers.Game.SendHall(servers.Game.Sessions.Single(s => s.Account != null));
            Assert.True(App.Run(() => App.InScene("hall")));
            App.Run(null, 2);
            Assert.Null(App.Find<BootUp>());
            // A TABLE_STAT pushed after leaving must raise no errors. The 100-frame wait gives it
            // time to be handled, and its result is ignored.
            Assert.Empty(App.Errors(() =>
            {
                servers.Game.Push(FisherReplies.TABLE_STAT, new MessageWriter().WriteInt(2000).WriteIntArray(new[] { 0, 0, 0, 0 }).WriteInt(0).ToArray());
                App.Run(() => GameTable.instance.getSeatTotal() == 4, 100);
                App.Run(null, 5);
            }));
        }

        [Fact]
        public void ADoubleTapLocksOnAFishATapReleasesAndAutoFireShootsAlone()
        {
            Servers servers = Enter();
            // Fish 21 is parked at (700, 700), under the taps that follow.
            Fish(servers, 21, 2, 0, new short[] { 700, 700, 700, 700, 701, 700, 701, 700 });
            App.Run(null, 3);
            Tap(700, 700);
            Tap(700, 700);
            Assert.True(GD.localPlayerData.lockMode);
            // In lock mode the fire frame's x is Configs.LOCKFISH_NUM and its y is the locked
            // fish's instance ID, 21; Aim reads those two shorts.
            Assert.True(App.Run(() => Sent(servers, FisherReplies.BULLET_FIRE).Any(f => Aim(f)[0] == Configs.LOCKFISH_NUM)));
            Assert.Equal(21, Aim(Sent(servers, FisherReplies.BULLET_FIRE).Last())[1]);

            App.Run(null, 20);
            // A single tap away from the fish releases the lock.
            Tap(200, 900);
            Assert.False(GD.localPlayerData.lockMode);

            G.Ins.fishUI.autoPlay(true);
            int shots = Sent(servers, FisherReplies.BULLET_FIRE).Count;
            // With autoplay on, at least two more shots must go out without any tap.
            Assert.True(App.Run(() => Sent(servers, FisherReplies.BULLET_FIRE).Count >= shots + 2));
        }
    }
}
