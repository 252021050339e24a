/*
 * Drop target: onDrop, when acceptDrop allows it, passes this GameObject to DragMgr, which hands
 * the current drag object and this target to onDropEvent listeners. Subclasses override acceptDrop
 * to filter drops.
 */
using UnityEngine;
using com.priravo.game;

public class UIDrop : MonoBehaviour
{
    void Start()
    {
        init();
    }

    void OnDestroy()
    {
        clear();
    }

    protected virtual void init()
    {
    }

    protected virtual void clear()
    {
    }

    public virtual void onDrop()
    {
        if (acceptDrop())
        {
            DragMgr.onDrop(gameObject);
        }
    }

    public virtual bool acceptDrop()
    {
        return true;
    }
}
