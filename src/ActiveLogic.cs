/*
 * Holds one swimming object's data record and tracks whether it is living, dead or leaving. Each
 * fixed step it moves the object by game-clock time, either on a straight line or on a Bezier path
 * through start, two control points and end. It also decides whether a bullet may lock onto the
 * object and which effects and voice play when it is struck. The constructor marks the record
 * living. GLogic.FixedUpdate calls updata, which puts dead or departed objects on
 * GameData.activeList_remove instead of moving them, and GLogic removes them on a later step.
 */
using UnityEngine;

/// <summary>
/// 物体logic管理,命中物体,点击物体 等
/// </summary>
/// 
public class ActiveLogic
{
    private ActiveVO avo;

    private GameData GD;
    public ActiveLogic(ActiveVO _avo)
    {
        avo = _avo;
         GD = ManagerComponent<GameData>.Instance;

        avo.stateType = GameData.ActiveState.living;
    }

    public ActiveVO vo {
        get { return avo; }
    }

    public void die()
    {
        avo.stateType = GameData.ActiveState.dead; 
    }

    public void updata()
    {

        // 如果物体状态是 离开屏幕 或者 死亡 就会想从数据中删除
        if (avo.stateType == GameData.ActiveState.leave
            || avo.stateType == GameData.ActiveState.dead)
        {
            GD.activeList_remove.Add(avo);
            return;
        }

        switch (avo.moveType)
        {

            case GameData.ActiveMoveType.none:
                break;
            case GameData.ActiveMoveType.line:
                UpdataLinePos();
                break;
            case GameData.ActiveMoveType.bezier:
                UpdataBezierPos();
                break;
        }
    }

    public bool lockAble()
    {
        // Only living objects can be locked, so dead or leaving ones are rejected before any
        // config lookup.
        if (avo.stateType != GameData.ActiveState.living)
        {
            return false;
        }

        // Bonus ids at or above BONUS_ALL are always lockable; any other object reads the lockAble
        // flag of its base_id entry, which must exist in activeCfg.dic or the indexer throws.
        if (avo.bonus_id >= ActiveVO.BONUS_ALL)
        {
            return true;
        }

        bool lockAble = ManagerComponent<GameCfg>.Instance.activeCfg.dic[avo.base_id].lockAble;

        return lockAble;

    }


    /// <summary>
    /// The odds argument is the hit multiplier computed by LocalServer.activeHit (score divided by
    /// the player's bet). Odds of 30 or more trigger both the death voice and the bomb effect,
    /// whatever the bonus type.
    /// </summary>
    public void hitEffect(int odds)
    {

        //动画处理
        if (avo.bonus_id == ActiveVO.BONUS_ALL || avo.bonus_id == ActiveVO.BONUS_DOUBLE)
        {
            G.Ins.effectMgr.showCommonEffect(avo.last_pos, "bingjian1");
        }
        else if (avo.bonus_id == ActiveVO.BONUS_TRIPLE || avo.bonus_id == ActiveVO.BONUS_QUADRO)
        {
            G.Ins.effectMgr.showCommonEffect(avo.last_pos, "jingbi1");

        }

        //播放死亡语音
        if (avo.bonus_id >= ActiveVO.BONUS_ALL || odds >= 30)
        {
            // Voices are spread by instance id: with 5 voices, index_id 7 plays voice 2.
            int index = avo.index_id % G.Ins.gameSound.getVoiceMax();
            G.Ins.gameSound.playVoice(index);

        }

        if (avo.bonus_id >= ActiveVO.BONUS_BOSS || odds >= 30)
        {
            G.Ins.effectMgr.showCommonEffect(avo.last_pos, "bomb1");
        }
    }

    void UpdataLinePos()
    {
        // 如果现状不是活动的,就不处理
        if (avo.stateType != GameData.ActiveState.living) return;

        //转化方向向量
        Vector2 dirV = avo.end_pos - avo.start_pos;

        //取得鱼最终的 Postion
        avo.last_time = ServiceLocator<ClockTimer>.Instance.GameMillisecond;
        // Elapsed milliseconds since spawn; base_speed is used as the total travel duration, so
        // per is the fraction of the path covered. For example, start_time 1000, now 3000 and
        // base_speed 4000 give per 0.5, which puts the object halfway between start_pos and
        // end_pos.
        double sendT = avo.last_time - avo.start_time;

        //算出百分比 如果 >= 1 则表示已经超过终得,改变状态位 leave
        double per = sendT / avo.base_speed;
        // Once the fraction reaches 1, the state becomes leave and last_pos keeps its previous
        // value; the next updata queues the object for removal.
        if (per >= 1)
        {
            Debug.Log("leave X");
            avo.stateType = GameData.ActiveState.leave;
            return;
        }

        avo.last_pos = (float)per * dirV + avo.start_pos;


    }

    void UpdataBezierPos()
    {
        if (avo.stateType != GameData.ActiveState.living) return;

        avo.last_time = ServiceLocator<ClockTimer>.Instance.GameMillisecond;
        // This uses the same time fraction as the line path. Here the position is written before
        // the end check, so the point for a fraction at or past 1 is still stored.
        float sendT = (float)((avo.last_time - avo.start_time) / avo.base_speed);

        avo.last_pos = Bezier.CalculateBezierPoint(sendT, avo.start_pos, avo.c1_pos, avo.c2_pos, avo.end_pos);

        if (sendT >= 1)
        {
            avo.stateType = GameData.ActiveState.leave;
            Debug.Log("bezier ok :" + avo.last_pos);
            return;
        }
    }



}
