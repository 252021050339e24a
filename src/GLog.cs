using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's log: writes to the engine's log and keeps the latest lines for LogInfoShow.
/// </summary>
public class GLog
{
    /// <summary>Logs every network frame when on.</summary>
    public static bool printNetCode = false;

    public static bool testMode = false;

    /// <summary>How much remote error logging the server allows, stored as it sends it.</summary>
    public static int SendErrorRemoteAllows = 0;

    private const int KEEP_LINES = 100;
    private static readonly Queue<string> lines = new Queue<string>();

    public static void log(object info)
    {
        Debug.Log(info);
        keep(info);
    }

    public static void error(object info)
    {
        Debug.LogError(info);
        keep(info);
    }

    private static void keep(object info)
    {
        lock (lines)
        {
            if (lines.Count >= KEEP_LINES)
            {
                lines.Dequeue();
            }
            lines.Enqueue(info == null ? "null" : info.ToString());
        }
    }

    /// <summary>
    /// The oldest line not yet read, or null when there is none.
    /// </summary>
    public static string readLog()
    {
        lock (lines)
        {
            return lines.Count > 0 ? lines.Dequeue() : null;
        }
    }
}
