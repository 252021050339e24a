/*
 * A generic store from int ID to T that notifies listeners. addData and removeData change the
 * dictionary under a lock and queue the notification through LoomRun.QueueOnMainThread. When a
 * notification runs, the public event fires first, then the virtual _onDataChange/_onDataRemove
 * hook that subclasses override. getData, hasData and getCount read without locking, while
 * getArray and getIdArray copy under the lock. clear removes entries one ID at a time, so each
 * removal is notified.
 */
using System.Collections.Generic;
using UnityEngine;

/**
 * 数据中心
 **/
namespace com.priravo.utils
{
    public class DataCenter<T>
    {
        public delegate void OnDataEvent(int id);
        public event OnDataEvent onDataChange;
        public event OnDataEvent onDataRemove;

        /// <summary>
        /// Event listeners run before the subclass hook, so CallBackAbleDataCenter callbacks see
        /// the change after ordinary subscribers do.
        /// </summary>
        private void dispatchOnDataChange(int id) {
            if (onDataChange != null) {
                onDataChange(id);
            }
            _onDataChange(id);
        }

        protected virtual void _onDataChange(int id)
        {

        }

        private void dispatchDataRemove(int id) {
            if (onDataRemove != null) {
                onDataRemove(id);
            }
            _onDataRemove(id);
        }

        protected virtual void _onDataRemove(int id)
        {

        }

        private Dictionary<int, T> dataBuf = new Dictionary<int, T>();

        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="id"></param>
        /// <param name="data"></param>
        public void addData(int id, T data)
        {
            lock (dataBuf)
            {
                // Adding under an existing ID replaces the value and raises the same change event;
                // there is no separate "added" event.
                if (dataBuf.ContainsKey(id))
                {
                    dataBuf[id] = data;
                }
                else
                {
                    dataBuf.Add(id, data);
                }

                // The queued action carries only the id, so a listener that calls getData sees the
                // value stored when the notification runs, which may be newer.
                LoomRun.QueueOnMainThread(() => {
                    dispatchOnDataChange(id);
                });
            }
        }

        /// <summary>
        /// 根据ID删除数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public T removeData(int id)
        {
            // A missing ID returns default(T) and raises no event, so a missing entry cannot be
            // told apart from a stored default value.
            lock (dataBuf)
            {
                if (dataBuf.ContainsKey(id))
                {
                    T data = dataBuf[id];
                    dataBuf.Remove(id);
                    LoomRun.QueueOnMainThread(() => {
                        dispatchDataRemove(id);
                    });
                    return data;
                }
                else
                {
                    return default(T);
                }
            }
        }

        /// <summary>
        /// 根据ID获取数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public T getData(int id)
        {
            if (dataBuf.ContainsKey(id))
            {
                return dataBuf[id];
            }
            return default(T);
        }

        /// <summary>
        /// 根据多个ID获取数据
        /// </summary>
        /// <param name="idArr"></param>
        /// <returns></returns>
        public T[] getDatas(int[] idArr)
        {
            // Null or empty input returns null rather than an empty array. IDs not found become
            // default(T) at their position; for example, [3, 7] with only 3 stored gives [data3,
            // default].
            if (idArr == null)
            {
                return null;
            }
            if (idArr.Length == 0)
            {
                return null;
            }
            int index = 0;
            int len = idArr.Length;
            T[] datas = new T[len];
            for (; index < len; index++)
            {
                datas[index] = getData(idArr[index]);
            }
            return datas;
        }

        /// <summary>
        /// 中心中是否存在这个ID的数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool hasData(int id)
        {
            return dataBuf.ContainsKey(id);
        }

        /// <summary>
        /// 获取数据总数
        /// </summary>
        /// <returns></returns>
        public int getCount()
        {
            return dataBuf.Count;
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <returns></returns>
        public T[] getArray()
        {
            // Snapshot in the dictionary's enumeration order, which is not guaranteed to be
            // insertion order.
            lock (dataBuf)
            {
                int idx = 0;
                int len = dataBuf.Count;
                T[] datas = new T[len];
                foreach (KeyValuePair<int, T> pair in dataBuf)
                {
                    datas[idx] = pair.Value;
                    idx++;
                }
                return datas;
            }
        }

        /// <summary>
        /// 获取Data Id
        /// </summary>
        /// <returns></returns>
        public int[] getIdArray()
        {
            lock (dataBuf)
            {
                int idx = 0;
                int len = dataBuf.Count;
                int[] datas = new int[len];
                foreach (KeyValuePair<int, T> pair in dataBuf)
                {
                    datas[idx] = pair.Key;
                    idx++;
                }
                return datas;
            }
        }
        
        public virtual void clear()
        {
            // Takes a snapshot of the IDs first so the dictionary is not changed while it is being
            // enumerated. The lock is re-entrant, so removeData can take it again inside the loop,
            // and each removal queues its own remove notification.
            int[] idArr = getIdArray();
            int idx = 0;
            int len = idArr.Length;
            lock (dataBuf)
            {
                for (; idx < len; idx++)
                {
                    removeData(idArr[idx]);
                }
            }
        }
    }
}
