/*
 * Base for score-popup effects. Start marks the component ready and calls onInit, and fly stores
 * the message. OnDestroy runs onClear, which passes this instance to onClearEvent listeners before
 * clear drops the stored message.
 */
using UnityEngine;
using com.priravo.game.message;

public abstract class AbstractGameFlyScoreEffect : MonoBehaviour
{

    public delegate void FlyEvent(AbstractGameFlyScoreEffect obj);
    protected MsgGameFlyScore flyMsg;
    public FlyEvent onClearEvent;

    protected bool isInited;

    void Start()
    {
        // Set before onInit, so subclasses can check inside onInit and afterwards that Start has
        // run.
        isInited = true;
        onInit();
    }

    void OnDestroy()
    {
        onClear();
    }

    protected virtual void onInit()
    {
    }

    protected virtual void onClear()
    {
        if (onClearEvent != null)
        {
            onClearEvent(this);
        }
        clear();
    }

    public MsgGameFlyScore getMsg()
    {
        return flyMsg;
    }

    public virtual void fly(MsgGameFlyScore msg)
    {
        this.flyMsg = msg;
    }

    public virtual void clear()
    {
        this.flyMsg = null;
    }
}
