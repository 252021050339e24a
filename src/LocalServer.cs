/*
 * Applies the server messages queued in ServerMsgBuff to the local game once per frame while
 * GLogic is running. Each Update handles at most one bullet-fire, one fish-spawn, one bullet-hit
 * and one level-state message, plus the latest score snapshot. Fire messages spawn bullets for
 * other seats, or only store the server instance id for the local player's own shots. Fish
 * messages create line or Bezier fish through GLogic's creator and the spawner. Hit messages kill
 * fish and drive the number, coin and effect animations. The remaining methods build outgoing
 * messages and send them through GameSocket.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using com.priravo.game.fisher.message;
using com.priravo.gate.message;


public class LocalServer : MonoBehaviour
{

    [SerializeField]
    private GameSpawner gameSpawner;
    //前端game对象 gamePlay
    public GamePlay gamePlay;
    //local game 数据相关
    private GLogic gameLogic;
    //鱼 自动生成 计时
    private double lastFishTime;
    //local 数据
    private GameData GD;
    //本地测试用
    private int indexs;

    /// <summary>
    /// These match the levelState cases in gameData: 1 start, 2 playing, 0 end.
    /// </summary>
    private static short LEVEL_START = 1;
    private static short LEVEL_PLAYING = 2;
    private static short LEVEL_END = 0;

    //缓存数据变量
    public ServerMsgBuff sBuff = new ServerMsgBuff();

    // Use this for initialization
    void Start()
    {
        gameLogic = GLogic.Instance;
        GD = GameData.Instance;
    }

    // Update is called once per frame
    void Update()
    {

        if (!gameLogic.runing)
        {
            return;
        }

        // Each handler consumes only the head of its queue, so a backlog drains one message per
        // frame, in the order fires, spawns, hits, level data, scores.
        playerFire();

        activeIn();

        activeHit();

        gameData();

        scoreData();

    }

    void OnDestroy()
    {
        sBuff = null;
    }



    #region net

    public void playerFire()
    {
        //查询缓存中,未处理的消息
        if (sBuff.bulletFiremsg.Count <= 0)
        {
            return;
        }
        MsgFisherBulletFire bull = sBuff.bulletFiremsg[0];

        // A fire older than 20000 ms on the game clock is dropped without effect; startTimePoint
        // 5000 at time 25000 is discarded.
        if ((bull.startTimePoint + 20000) <= ServiceLocator<ClockTimer>.Instance.GameMillisecond)
        {
            sBuff.bulletFiremsg.RemoveAt(0);
            return;
        }

        Vector2 toward = new Vector2(bull.x, bull.y);
        int playerIndex = bull.seatIndex;
        
        //本地协议返回
        if (playerIndex == GD.localPlayerData.index)
        {
            // The local player's echo does not fire again. Only the mapping from its
            // startTimePoint to the server instanceID is stored, under a lock on bulletIds.
            lock (GD.localPlayerData.bulletIds)
            {
                GD.localPlayerData.bulletIds.Add(bull.startTimePoint, bull.instanceID);
            }
            sBuff.bulletFiremsg.RemoveAt(0);
            return;
        }        

        // An x equal to LOCKFISH_NUM marks a lock shot whose y is a fish instance id, as
        // localLockFireBullet encodes it. Aim goes to that fish's current position if the fish
        // still exists.
        if (Configs.LOCKFISH_NUM == bull.x && gameLogic.activeList.ContainsKey(bull.y))
        {
            toward = gameLogic.activeList[bull.y].vo.last_pos;
        }

        PlayerLogic player = gameLogic.GetPlayer(playerIndex);
        
        //如果其他玩家,没有在玩家列表中,就不做处理
        if (player == null)
        {
            sBuff.bulletFiremsg.RemoveAt(0);
            return;
        }

        // A lock shot records the fish id on both the bullet and the player; any other shot clears
        // the player's lock.
        BulletVo bvo = player.Fire(bull.startTimePoint, toward, bull.instanceID);

        if (Configs.LOCKFISH_NUM == bull.x)
        {
            bvo.lock_fishid = bull.y;
            gameLogic.GetPlayer(playerIndex).lockFish(bvo.lock_fishid);
        }
        else
        {
            gameLogic.GetPlayer(playerIndex).lockFish(-1);
        }

        gameSpawner.addNewBullet(bvo);

        G.Ins.playerMgr.GetPlayer(playerIndex).shot();

        sBuff.bulletFiremsg.RemoveAt(0);
    }


    public void activeIn()
    {
        if (!sBuff.hasFishData())
        {
            return;
        }

        MsgFisherFishData fishData = sBuff.getFishIndex(0);

        // Spawn messages older than 10000 ms are dropped.
        if ((fishData.startTimePoint + 10000) <= ServiceLocator<ClockTimer>.Instance.GameMillisecond)
        {
            sBuff.removeFishAt(0);
            return;
        }

        int fishid = fishData.fishID;
        // For BONUS_DOUBLE, fishID packs two base ids: the thousands part and the remainder. For
        // example, 12034 gives base id 12 here and base_id_2 34 below.
        if (ActiveVO.BONUS_DOUBLE == fishData.bonus)
        {
            fishid = Mathf.FloorToInt(fishid / 1000);
        }

        ActiveVO avo;
        // When the control points coincide with the endpoints (cp1 equals start and cp2 equals
        // end), the path is built as a straight line; otherwise it is a Bezier through both
        // control points.
        if (fishData.startX == fishData.cp1X &&
            fishData.startY == fishData.cp1Y &&
            fishData.endX == fishData.cp2X &&
            fishData.endY == fishData.cp2Y)
        {

            avo = gameLogic.GetCreater().addNewActive(fishData.bonus, fishData.instanceID, fishid, fishData.startTimePoint,
                                      fishData.startX, fishData.startY,
                                      fishData.endX, fishData.endY, GameData.ActiveMoveType.line, fishData.timeLength);
        }
        else
        {
            avo = gameLogic.GetCreater().addNewActive(fishData.bonus, fishData.instanceID, fishid, fishData.startTimePoint,
                                    fishData.startX, fishData.startY,
                                    fishData.endX, fishData.endY,
                                    fishData.cp1X, fishData.cp1Y,
                                    fishData.cp2X, fishData.cp2Y, GameData.ActiveMoveType.bezier, fishData.timeLength);
        }

        if (ActiveVO.BONUS_DOUBLE == fishData.bonus)
        {
            avo.base_id_2 = Mathf.FloorToInt(fishData.fishID % 1000);
        }

        avo.bonus_add = fishData.bonusAdd;

        gameSpawner.addNewActive(avo);

        sBuff.removeFishAt(0);

    }

    public void activeHit()
    {
        if (sBuff.bulletHitmsg.Count <= 0)
        {
            return;
        }

        MsgFisherBulletHit bulletHit = sBuff.bulletHitmsg[0];

        // The message is removed before it is processed, so an exception while handling it does
        // not cause it to be retried.
        sBuff.bulletHitmsg.RemoveAt(0);

        int playerIndex = bulletHit.onwer;
        int totalScore = 0;
        bool showPowerGold = false;

        if (bulletHit.effect == GameCfg.EFF_POWER)
        {
            gameLogic.GetPlayer(playerIndex).startPowerMode(ServiceLocator<ClockTimer>.Instance.GameMillisecond);
        }

        for (int i = 0; i < bulletHit.fishInstanceIDs.Length; i++)
        {
            ActiveLogic active = gameLogic.GetActive(bulletHit.fishInstanceIDs[i]);

            // hitOdds stays 1 unless the fish is known and its score is positive. Otherwise it is
            // the score divided by the player's bet, cast to int. For example, 3000 / 100 gives
            // 30, enough for the voice and bomb in hitEffect but below the 35 needed for power
            // gold.
            int hitOdds = 1;
            if (bulletHit.scores.Length > i)
            {   
                if (active != null
                    && bulletHit.scores[i] > 0)
                {

                    G.Ins.effectMgr.addNewPointNumber(bulletHit.scores[i], active.vo.last_pos);
                    bool lockAble = active.lockAble();
                    G.Ins.effectMgr.addNewFlyCoin(bulletHit.scores[i], active.vo.last_pos, GameData.Instance.players[playerIndex].start_pos, lockAble);

                    hitOdds = (int)(bulletHit.scores[i] / GameData.Instance.players[playerIndex].score);
                    G.Ins.effectMgr.showBetCoin(playerIndex, bulletHit.scores[i], hitOdds);

                    totalScore += bulletHit.scores[i];

                    if (hitOdds >= 35)
                    {
                        showPowerGold = true;
                    }
                }
                
            }

            // The power-gold animation for the whole hit, with the summed score, plays after a
            // bonus of BONUS_ALL or above, a freeze, a big-bang effect, or any fish with odds of
            // 35 or more.
            if (active != null && active.vo.bonus_id >= ActiveVO.BONUS_ALL)
            {
                showPowerGold = true;
            }

            //直接干掉碰撞的类
            ActiveLogic activeLogic = gameLogic.GetActive(bulletHit.fishInstanceIDs[i]);
            if (activeLogic != null)
            {    
                // die only marks the fish dead; it leaves activeList on a later fixed step.
                activeLogic.die();
            }

            //显示特效 
            if (active != null && ManagerComponent<GameCfg>.Instance.activeCfg.dic[active.vo.base_id].effect > 0)
            {
                if (ManagerComponent<GameCfg>.Instance.activeCfg.dic[active.vo.base_id].effect == GameCfg.EFF_CDTIME)
                {        
                    // A freeze fish shifts every fish's timing through cdTimeStart and shows the
                    // frozen effect at the fish's position.
                    gameLogic.cdTimeStart(ServiceLocator<ClockTimer>.Instance.GameMillisecond);
                    G.Ins.effectMgr.showFrozenEffect(active.vo.last_pos);
                    showPowerGold = true;

                }
                else if (ManagerComponent<GameCfg>.Instance.activeCfg.dic[active.vo.base_id].effect == GameCfg.EFF_BIGBANG)
                {
                    showPowerGold = true;
                }
            }

            if (active != null)
            {
                //每条鱼的动画
                active.hitEffect(hitOdds);
            }   

        }

        //整个子弹的动画
        if (showPowerGold)
        {
            G.Ins.effectMgr.showPowerGlod(bulletHit.onwer, totalScore);
        }
    }

    private void scoreData()
    {
        // Only the latest snapshot is applied. Each index present in GameData.players gets its
        // score and a refreshed bet display, and then the snapshot is cleared so it is applied
        // once.
        if (sBuff.playerBets == null)
        {
            return;
        }
        for (int i = 0; i < sBuff.playerBets.allscores.Length; i++)
        {

            if (ManagerComponent<GameData>.Instance.players.ContainsKey(i))
            {
                ManagerComponent<GameData>.Instance.players[i].score = sBuff.playerBets.allscores[i];
                G.Ins.playerMgr.GetPlayer(i).updataBets();
            }
        }

        sBuff.playerBets = null;
    }
    #endregion


    #region send locaclhit bullet

    public void bulletHitFish(BulletVo bvo, List<int> fishIndexs)
    {
        MsgFisherBulletHit hit = new MsgFisherBulletHit();
        hit.bulletInstanceID = bvo.index_id;
        hit.fishInstanceIDs = fishIndexs.ToArray();
        // The hit position is truncated to short.
        hit.hitX = (short)bvo.last_pos.x;
        hit.hitY = (short)bvo.last_pos.y;
        GameSocket.instance.send(hit);
    }

    public void localFireBullet(double now, Vector2 pos)
    {
        GameSocket.instance.send(new MsgFisherBulletFire(now, (short)pos.x, (short)pos.y));
    }

    public void localLockFireBullet(double now, int fishInsId)
    {
        // Encodes LOCKFISH_NUM as x and the fish instance id as y, which matches how playerFire
        // decodes lock shots.
        GameSocket.instance.send(new MsgFisherBulletFire(now, Configs.LOCKFISH_NUM,(short)fishInsId));
    }

    public void changeBulletBets(int score)
    {        
        GameSocket.instance.send(new MsgFisherScores(score));     
    }

    public void exchangeScore(int score)
    {
        GameSocket.instance.send(new MsgBuySaveScore(score));    
        
    }

    /// <summary>
    /// 通知服务器已经可以玩游戏
    /// 开战
    /// </summary>
    public void readyPlayGame()
    {
        GameSocket.instance.send(new com.priravo.game.message.MsgGameReady(true));     
    }

    /// <summary>
    /// test only
    /// </summary>
    public void getFreeGoods2()
    {

        GameSocket.instance.send(new MsgFisherGetFree(100000)); 
    }

    public void updataUserInfo(string nickName,byte sex,int head)
    {

        GameSocket.instance.send(new MsgFisherUpdataUserInfo(nickName,(byte)sex,head));
    }


    /// <summary>
    /// 接受游戏数据
    /// </summary>
    public void gameData()
    {
        if (sBuff.datamsg.Count <= 0)
        {
            return;
        }

        MsgFisherGameData data = sBuff.datamsg[0];

        switch (data.levelState)
        {
            case 0:
                // At level end, every current fish has autoRemove set to false, the wave effect
                // and sound play, and the background changes to the new level.
                GD.activeList.ForEach((ActiveVO avo) => {avo.autoRemove = false;});
                G.Ins.effectMgr.playSeaWave();
                G.Ins.gameSound.playWave();
                G.Ins.stage.changeBgImg(data.currentLevelID);
                gameLogic.levelState = LEVEL_END;
                break;
            case 1:
                gameLogic.levelState = LEVEL_START;
                G.Ins.gameSound.playBGM();
                break;
            case 2:
                gameLogic.levelState = LEVEL_PLAYING;
                G.Ins.stage.initBgImg(data.currentLevelID);
                break;
            default:
                break;
        }

        sBuff.datamsg.RemoveAt(0);

    }

    #endregion//send bullet
}
