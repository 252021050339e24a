/*
 * Recycles instances of one prefab component. getInstance hands out a queued instance or clones
 * poolChild, and backToPool unparents a returned instance and queues it for reuse. Each instance
 * handed out is told which pool owns it through setPoolInstance, which is how
 * PokerCellInstancePoolChild.backPool gets back here. clearCellPool destroys only the queued
 * instances; instances currently handed out are left alone.
 */
using System.Collections.Generic;
using UnityEngine;

public class PokerCellInstancePool : MonoBehaviour
{
    [SerializeField]
    private PokerCellInstancePoolChild poolChild;

    private Queue<PokerCellInstancePoolChild> cellPool = new Queue<PokerCellInstancePoolChild>();

    public PokerCellInstancePoolChild getInstance()
    {
        PokerCellInstancePoolChild pokerCellInstancePoolChild = null;
        if (cellPool.Count > 0)
        {
            // An entry whose object was destroyed compares equal to null under Unity's equality
            // and is dropped. Only one dequeued entry is tried before falling back to a fresh
            // clone.
            pokerCellInstancePoolChild = cellPool.Dequeue();
            if (pokerCellInstancePoolChild != null)
            {
                pokerCellInstancePoolChild.setPoolInstance(this);
                return pokerCellInstancePoolChild;
            }
        }
        pokerCellInstancePoolChild = Object.Instantiate(poolChild);
        pokerCellInstancePoolChild.setPoolInstance(this);
        return pokerCellInstancePoolChild;
    }

    public void backToPool(PokerCellInstancePoolChild cell)
    {
        if (cell != null)
        {
            // Detaching the cell keeps it from being destroyed along with whatever parent it was
            // placed under.
            cell.transform.SetParent(null);
            cellPool.Enqueue(cell);
        }
    }

    public void clearCellPool()
    {
        if (cellPool.Count > 0)
        {
            PokerCellInstancePoolChild pokerCellInstancePoolChild = null;
            while (cellPool.Count > 0)
            {
                pokerCellInstancePoolChild = cellPool.Dequeue();
                if (pokerCellInstancePoolChild != null)
                {
                    // The pool reference is cleared first, so a later backPool on this object
                    // returns false instead of queuing it again.
                    pokerCellInstancePoolChild.setPoolInstance(null);
                    Object.Destroy(pokerCellInstancePoolChild.gameObject);
                }
            }
        }
    }
}
