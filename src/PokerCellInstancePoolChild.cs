/*
 * A pooled object that remembers its owning pool and returns itself through backPool, with hooks
 * for subclasses around being handed out and being returned.
 */
using UnityEngine;

public class PokerCellInstancePoolChild : MonoBehaviour
{
    private PokerCellInstancePool pool;

    /// <summary>
    /// clearCellPool also calls this with null, so onAddBefore runs then as well.
    /// </summary>
    public void setPoolInstance(PokerCellInstancePool instancePool)
    {
        pool = instancePool;
        onAddBefore();
    }

    /// <summary>
    /// Returns false and does nothing when no pool is set, for example after clearCellPool.
    /// Otherwise it runs onBackBefore, queues itself, then runs onBack.
    /// </summary>
    public virtual bool backPool()
    {
        if (pool != null)
        {
            onBackBefore();
            pool.backToPool(this);
            onBack();
            return true;
        }
        return false;
    }

    protected virtual void onBack()
    {
    }

    protected virtual void onBackBefore()
    {
    }

    protected virtual void onAddBefore()
    {
    }
}
