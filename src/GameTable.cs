/*
 * Holds the client's view of the current game table in one shared instance. Incoming table,
 * game-state and chat messages are stored and then announced through events or a delegate.
 * setTableStat also scans the seat array to find the local user's seat and count the occupied
 * seats. It hands its notification to the main thread through LoomRun, while the other setters
 * invoke their handlers at once on the caller's thread. Subscribers read the stored messages back
 * through the getters, which return their initial values until the matching setter has run.
 */
using com.priravo.room.message;

using UnityEngine;

public class GameTable
{
    public static readonly GameTable instance = new GameTable();

    public delegate void OnTableStatChange(MsgTableStat msg);
    public delegate void OnEvent();
    public delegate void OnTableChat(MsgTableChatCode msg);

    public event OnTableStatChange onTableStatChangeHandler;
    /// <summary>
    /// A public delegate field, not an event, so any caller can assign or invoke it as well as add
    /// handlers.
    /// </summary>
    public OnEvent onTableGameStatChange;
    public event OnTableChat onTableChat;
    public event OnEvent onTableChatText;

    private MsgGameTableStat gameStat;
    private MsgTableStat tableStat;

    /// <summary>
    /// Starts at -1 and keeps that value until setTableStat first runs.
    /// </summary>
    private int mySeatIndex = -1;
    private int seatTotal;
    private int playingSeatTotal;

    private MsgTableChatText chatTextMsg;      

    public void reset()
    {

    }

    /// <summary>
    /// Chat codes go straight to the handlers and are not stored, unlike the text overload below.
    /// </summary>
    public void setTableChat(MsgTableChatCode msg)
    {
        if (onTableChat != null)
        {
            onTableChat(msg);
        }
    }
    public MsgTableChatText getChatTextMsg()
    {
        return this.chatTextMsg;
    }
    public void setTableChat(MsgTableChatText msg)
    {
        // Stored before notifying because onTableChatText passes no argument, so handlers fetch
        // the message with getChatTextMsg.
        chatTextMsg = msg;
        if (onTableChatText != null)
        {
            onTableChatText();
        }
    }

    public void setTableGameStat(MsgGameTableStat stat)
    {
        this.gameStat = stat;
        if (onTableGameStatChange != null)
        {
            onTableGameStatChange();
        }
    }

    public MsgGameTableStat getTableGameStat()
    {
        return gameStat;
    }

    public void setTableStat(MsgTableStat msg)
    {
        tableStat = msg;
        mySeatIndex = 0;
        seatTotal = 0;
        int len = 0;
        if (tableStat != null)
        {
            int[] seatArray = tableStat.getSeatArray();
            int tot = seatArray.Length;
            for (int i = 0; i < tot; i++)
            {
                // len counts every occupied seat, mine included.
                // For the array [5,0,9,me,7], len is 4.
                if (seatArray[i] == GameDataCenter.getUserID())
                {
                    mySeatIndex = i;
                    len++;
                }
                else if (seatArray[i] != 0)
                {
                    len++;
                }
            }
            // Counts every seat, empty ones included, so [5,0,9,me,7] gives 5 here against 4
            // occupied.
            seatTotal = seatArray.Length;
            playingSeatTotal = len;
        }

        // Handlers run later on the main thread and read tableStat at that moment, so a newer
        // setTableStat call may already have replaced it.
        LoomRun.QueueOnMainThread(() =>
        {
            dispatchStatChange();
        });
    
    }

    public MsgTableStat getTableStat()
    {
        return tableStat;
    }

    public int getMySeatIndex()
    {
        return mySeatIndex;
    }

    public int getSeatTotal()
    {
        return seatTotal;
    }

    public int getPlayingSeatTotal()
    {
        return playingSeatTotal;
    }

    public int getUserIDBySeatIndex(int seatIndex)
    {
        if (tableStat != null)
        {
            int[] seatArray = tableStat.getSeatArray();
            // Indexes the array directly, so a seatIndex outside it throws
            // IndexOutOfRangeException. The result is 0 when there is no table, and 0 is also the
            // value setTableStat treats as an empty seat.
            return seatArray[seatIndex];
        }

        return 0;
    }

    /**
     * 指定位置的玩家是否已经准备
     * @param seatIndex
     * @return
     */
    public bool isReady(int seatIndex)
    {
        if (tableStat != null)
        {
            int ready = tableStat.getReadyStat();
            // Ready flags are bits of one int, with bit i for seat i. With ready equal to 5
            // (binary 101), seats 0 and 2 are ready and seat 1 is not.
            return (ready & (1 << seatIndex)) > 0;
        }
        return false;
    }

    private void dispatchStatChange()
    {
        if (onTableStatChangeHandler != null)
        {
            onTableStatChangeHandler(tableStat);
        }
    }
}
