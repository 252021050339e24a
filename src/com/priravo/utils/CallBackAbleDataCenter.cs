/*
 * Extends DataCenter with callback objects registered per data ID. When the base class dispatches
 * a change or removal for an ID, the ordinary events fire first, then each callback registered
 * under that ID gets onDataChange or onDataRemove. clear removes all data through the base class
 * and then drops every registration.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.priravo.utils
{
/**
 * 可回调的数据中心
 **/
public class CallBackAbleDataCenter<T> : DataCenter<T>
{
    /// <summary>
    /// Maps a data ID to its callbacks. The inner dictionary works as a set, and its value just
    /// repeats the ID.
    /// </summary>
    private Dictionary<int, Dictionary<IDataCenterCallBack, int>> callBacks = new Dictionary<int, Dictionary<IDataCenterCallBack, int>>();

    public CallBackAbleDataCenter()
    {

    }

    public void addCallBack(int id, IDataCenterCallBack callBack)
    {
        lock (callBacks)
        {
            Dictionary<IDataCenterCallBack, int> id_cbs = null;
            if (callBacks.ContainsKey(id))
            {
                id_cbs = callBacks[id];
            }
            if (id_cbs == null)
            {
                id_cbs = new Dictionary<IDataCenterCallBack, int>();
                callBacks.Add(id, id_cbs);
            }
            // Dictionary.Add throws ArgumentException if the same callback is added twice for one
            // ID.
            id_cbs.Add(callBack, id);
        }
    }

    /// <summary>
    /// Returns false when the ID or the callback is not registered; an emptied inner dictionary
    /// stays in place.
    /// </summary>
    public bool removeCallBack(int id, IDataCenterCallBack callBack)
    {
        lock (callBacks)
        {
            Dictionary<IDataCenterCallBack, int> id_cbs = null;
            if (callBacks.ContainsKey(id))
            {
                id_cbs = callBacks[id];
                if (id_cbs != null)
                {
                    if (id_cbs.ContainsKey(callBack))
                    {
                        return id_cbs.Remove(callBack);
                    }
                }
            }
        }
        return false;
    }

    protected override void _onDataChange(int id)
    {
        base._onDataChange(id);
        if (callBacks.ContainsKey(id))
        {
            Dictionary<IDataCenterCallBack, int> id_cbs = callBacks[id];
            if (id_cbs != null)
            {

                // Runs without the lock. A callback must not add or remove registrations for this
                // ID while it is being notified, or the foreach throws InvalidOperationException.
                foreach (KeyValuePair<IDataCenterCallBack, int> cbs in id_cbs)
                {
                    cbs.Key.onDataChange(id);
                }
            }
        }
    }

    protected override void _onDataRemove(int id)
    {
        base._onDataRemove(id);
        if (callBacks.ContainsKey(id))
        {
            Dictionary<IDataCenterCallBack, int> id_cbs = callBacks[id];
            if (id_cbs != null)
            {
                foreach (KeyValuePair<IDataCenterCallBack, int> cbs in id_cbs)
                {
                    cbs.Key.onDataRemove(id);
                }
            }
        }
    }

    public override void clear()
    {
        base.clear();
        lock (callBacks)
        {
            foreach (KeyValuePair<int, Dictionary<IDataCenterCallBack, int>> id_cbs in callBacks)
            {
                id_cbs.Value.Clear();
            }
            callBacks.Clear();
        }
    }
}

}
