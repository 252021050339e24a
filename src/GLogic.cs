/*
 * Runs the game simulation as a singleton. It holds the player and fish logic maps and the shared
 * GameData and GameCfg. init must run first: it initializes data and config, builds the local
 * player, creator, remover and seat manager, and then tells the server the client is ready. While
 * runing is true, each FixedUpdate drains the removal queues, moves bullets, moves fish unless a
 * freeze is active, and updates the local player. Bullets bounce off the stage edges and steer
 * toward any locked fish. bulletHit queues a bullet for removal. For the local player's bullets,
 * it also records the overlapping fish ids in localHitData, keyed by the bullet's local start
 * time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GLogic : ManagerComponent<GLogic>
{
    //当前游戏状态，判定update是否启动
    private bool m_runing;

    //cd time
    private bool m_cdEffect;
    /// <summary>
    /// Game-clock milliseconds at which the freeze began; FixedUpdate clears m_cdEffect once more
    /// than CDTIMELENGTH has passed.
    /// </summary>
    private double m_cdStartTime;


    //初始化
    private GLogicInit gameInit;
    //移除
    private GLogicRecovery gameRecovery;

    private GameData GD;
    private GameCfg CFG;


    //本地主角
    private LocalPlayerLogic localPlayer;
    //座位管理 网络数据返回 => 解析 => 位置统一分配
    private GameSeatManager seatMgr;

    //玩家
    public Dictionary<int, PlayerLogic> playList = new Dictionary<int, PlayerLogic>();
    //鱼,
    public Dictionary<int, ActiveLogic> activeList = new Dictionary<int, ActiveLogic>();

    /// <summary>
    /// Set by LocalServer.gameData: 0 means level end, 1 level start and 2 playing.
    /// </summary>
    public short levelState = 1;

    public bool runing
    {
        set { m_runing = value; }
        get { return m_runing; }
    }


    public void init()
    {
        GD = ManagerComponent<GameData>.Instance;
        GD.init();
        //初始化cfg
        CFG = ManagerComponent<GameCfg>.Instance;
        CFG.init();
        localPlayer = new LocalPlayerLogic(GD.localPlayerData);

        gameInit = new GLogicInit(this);
        gameRecovery = new GLogicRecovery(this);

        seatMgr = new GameSeatManager(this);

        G.Ins.localServer.readyPlayGame();
    }
   


    /// <summary>
    /// Fish updates are skipped while the freeze lasts. Pushing every fish's start and last time
    /// forward by CDTIMELENGTH makes their path fractions resume from where they stopped, instead
    /// of jumping ahead by the frozen time.
    /// </summary>
    public void cdTimeStart(double startTime)
    {

        m_cdEffect = true;
        m_cdStartTime = startTime;
        //所有鱼的时间向后延迟 ,(解决卡顿问题)

        foreach (KeyValuePair<int, ActiveLogic> kp in activeList)
        {
            kp.Value.vo.start_time += GameCfg.CDTIMELENGTH;
            kp.Value.vo.last_time += GameCfg.CDTIMELENGTH;
        }
    }

    public bool isCDTime()
    {
        return m_cdEffect;
    }
    /// <summary>
    /// 此处定时更新物理,逻辑计算
    /// </summary>
    /// 
    public void FixedUpdate()
    {
        //如果关闭 update功能,就退出
        if (!m_runing) return;

        if (m_cdEffect && ServiceLocator<ClockTimer>.Instance.GameMillisecond - m_cdStartTime > GameCfg.CDTIMELENGTH)
        {
            m_cdEffect = false;
        }

        //哪些鱼需要移除,从 List中移除
        int i = 0;
        //loop ActiveVO
        for (i = 0; i < GD.activeList_remove.Count; i++)
        {
            // Removals run before movement. Anything queued during the previous step (by
            // ActiveLogic.updata or bulletHit) is gone before this step moves anything, and
            // clearing the queues afterwards keeps entries from being removed twice.
            ActiveVO avo = GD.activeList_remove[i];
            gameRecovery.RemoveActive(avo);
        }
        GD.activeList_remove.Clear();

        //哪些子弹需要移除,
        for (i = 0; i < GD.bulletList_remove.Count; i++)
        {
            BulletVo bulletvo = GD.bulletList_remove[i];
            gameRecovery.RemoveBullet(bulletvo);
        }

        GD.bulletList_remove.Clear();

        //  计算所有子弹的位置            
        for (i = 0; i < GD.bulletList.Count; i++)
        {
            BulletVo bvo = GD.bulletList[i];
            UpdataBulletPos(bvo);
        }

        // 计算所有鱼的位置   
        if (!isCDTime())
        {
            // Dead fish are only queued for removal inside updata, so during a freeze killed fish
            // stay in activeList until it ends.
            foreach (KeyValuePair<int, ActiveLogic> kp in activeList)
            {
                kp.Value.updata();
            }
        }

        //计算并复制炮塔位置
        localPlayer.updata();

    }

    void UpdataBulletPos(BulletVo bvo)
    {
        //如子弹是处于非生存状态,就退出
        if (bvo.stateType != GameData.BulletState.living) return;

        // For a locked bullet, the direction is recomputed each step from the bullet's start_pos
        // toward the locked fish's current position and normalized.
        Vector3 pathdir = (Vector3)bvo.target_dir;

        //如果子弹是否是锁定模 式,锁定的对象从 activelist
        if (bvo.lock_fishid > 0)
        {
            if (activeList.ContainsKey(bvo.lock_fishid))
            {
                pathdir = activeList[bvo.lock_fishid].vo.last_pos - bvo.start_pos;
                pathdir.Normalize();
            }
            else
            {
                //没有找到
                bvo.lock_fishid = -1;
                GetPlayer(bvo.owner).lockFish(-1);
            }
        }

        //获取子弹最终的位置( 初始位置 + 路径位移) 
        bvo.last_time = ServiceLocator<ClockTimer>.Instance.GameMillisecond;
        double sendT = bvo.last_time - bvo.start_time;
        // The position is always start_pos plus speed times elapsed milliseconds along the
        // direction. For example, speed 0.5 for 200 ms gives 100 units. A bounce resets start_pos
        // and start_time, so the formula restarts from the wall.
        double dist = bvo.base_speed * sendT;

        Vector2 last_pos = (float)dist * (Vector2)pathdir;
        last_pos += bvo.start_pos;


        //检查子弹是否 撞壁,反弹处理
        Vector2 hit_pos = Vector2.zero;
        if (!Configs.stageRect_.Contains(last_pos))
        {

            // Reaching an edge cancels any lock, and also clears the local player's lockFish when
            // the bullet is theirs.
            if (bvo.lock_fishid > 0)
            {
                bvo.lock_fishid = -1;
                GetPlayer(bvo.owner).lockFish(-1);

                if (bvo.owner == localPlayer.getPlayerVo().index)
                {
                    GameData.Instance.localPlayerData.lockFish = -1;
                }
            }


            // isHit stays true until one wall reflects the bullet. Right, left, top and bottom are
            // checked in that order, so at most one axis flips per step. Each check intersects the
            // segment from the previous last_pos to the predicted point with that edge.
            bool isHit = true;

            //walk right bound
            if (last_pos.x >= Configs.stageRect_.width && LineMath.GetIntersection(bvo.last_pos, last_pos, Configs.rect_TR, Configs.rect_BR, ref hit_pos))
            {

                bvo.start_pos = hit_pos;
                bvo.target_dir.x = -bvo.target_dir.x;
                isHit = false;
            }

            //walk left bound
            if (last_pos.x <= 0 && isHit && LineMath.GetIntersection(bvo.last_pos, last_pos, Configs.rect_TL, Configs.rect_BL, ref hit_pos))
            {

                bvo.start_pos = hit_pos;
                bvo.target_dir.x = -bvo.target_dir.x;
                isHit = false;
            }
            //walk top bound

            if (last_pos.y >= Configs.stageRect_.height && isHit && LineMath.GetIntersection(bvo.last_pos, last_pos, Configs.rect_TL, Configs.rect_TR, ref hit_pos))
            {

                bvo.start_pos = hit_pos;
                bvo.target_dir.y = -bvo.target_dir.y;
                isHit = false;
            }

            //walk bottom bound

            if (last_pos.y <= 0 && isHit && LineMath.GetIntersection(bvo.last_pos, last_pos, Configs.rect_BL, Configs.rect_BR, ref hit_pos))
            {

                bvo.start_pos = hit_pos;
                bvo.target_dir.y = -bvo.target_dir.y;
                isHit = false;
            }


            // The bounce restarts timing from now at the wall point.
            bvo.start_time = bvo.last_time;
            bvo.last_pos = hit_pos;

        }
        else
        {
            bvo.last_pos = last_pos;

        }
    }
    //子弹碰撞后
    public void bulletHit(BulletVo bvo, int hitInsId)
    {
        //本地计算子弹是打到 骷髅
        //本地动画
        bvo.stateType = GameData.BulletState.hit;

        GD.bulletList_remove.Add(bvo);
        //服务端由数据处理
        if (bvo.owner == GD.localPlayerData.index)
        {
            //如果本地的子弹ID存在,就退出
            if (GD.localPlayerData.localHitData.ContainsKey(bvo.local_start_time))
            {
                return;
            }
            //炮塔上的火药 自动增加一个 除非缓存满了
            localPlayer.bulletRemove(bvo);

            //local handle,
            List<int> temp = new List<int>();
            temp.Add(hitInsId);
            foreach (ActiveVO aitem in GD.activeList)
            {
                if (aitem.index_id == hitInsId)
                {
                    continue;
                }
                //碰撞体积范围
                if (Vector2.Distance(bvo.last_pos, aitem.last_pos) <= (bvo.size + aitem.size))
                {
                    temp.Add(aitem.index_id);
                }
            }

            bvo.fishIndexs = temp;
            GD.localPlayerData.localHitData.Add(bvo.local_start_time, bvo);
        }
    }

    public PlayerLogic GetPlayer(int index)
    {
        // Returns null for a seat with no player.
        if (playList.ContainsKey(index))
        {
            return playList[index];
        }
        return null;
    }

    public LocalPlayerLogic GetLocalPlayer()
    {
        return localPlayer;
    }

    public ActiveLogic GetActive(int index_id)
    {
        if (!activeList.ContainsKey(index_id)) return null;

        return activeList[index_id];
    }

    // 获取对象的创建者和销毁者
    public GLogicInit GetCreater()
    {
        return gameInit;
    }
    public GLogicRecovery GetRemover()
    {
        return gameRecovery;
    }

    /// <summary>
    /// Destroys the GameData and GameCfg components, drops the helpers, clears the seat manager,
    /// and then destroys itself.
    /// </summary>
    public void OnDestroy()
    {
        Destroy(ManagerComponent<GameData>.Instance);
        Destroy(ManagerComponent<GameCfg>.Instance);
        localPlayer = null;
        gameInit = null;
        gameRecovery = null;
        if (seatMgr != null)
        {
            seatMgr.OnClear();
            seatMgr = null;
        }
        Destroy(this);
    }
}
