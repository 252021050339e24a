using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs work handed over by socket threads on the main thread, in the order it was queued.
/// </summary>
public class LoomRun : MonoBehaviour
{
    private static LoomRun current;
    private static readonly List<Action> queued = new List<Action>();
    private readonly List<Action> running = new List<Action>();

    /// <summary>
    /// Created on first use, which must be on the main thread.
    /// </summary>
    public static LoomRun Current
    {
        get
        {
            if (current == null)
            {
                GameObject go = new GameObject("LoomRun");
                DontDestroyOnLoad(go);
                current = go.AddComponent<LoomRun>();
            }
            return current;
        }
    }

    public static void QueueOnMainThread(Action action)
    {
        lock (queued)
        {
            queued.Add(action);
        }
    }

    void Update()
    {
        lock (queued)
        {
            running.AddRange(queued);
            queued.Clear();
        }
        foreach (Action action in running)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                GLog.error(e.ToString());
            }
        }
        running.Clear();
    }
}
