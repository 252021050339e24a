/*
 * Keeps the client's process-wide game state in static fields. These hold keyed stores for
 * settings, rooms, users, system messages and room players, plus the local player's login record,
 * profile and current room. Setters write the field first. Changes to the room, the room list and
 * the login data then queue listener calls or a PlayerPrefs write onto the main thread through
 * LoomRun. init creates a placeholder login when none exists, and logout clears it. userIntoRoom
 * reads login.userID directly, so init or setLoginData has to run before it.
 */
using com.priravo.gate;
using com.priravo.gate.message;
using com.priravo.gate.user.message;
using com.priravo.game;
using com.priravo.net;
using com.priravo.room.message;
using com.priravo.spread;
using com.priravo.utils;
using System;
using UnityEngine;

public class GameDataCenter
{
    public static string ip = "192.168.8.100";
    public static int port = 9999;

    //用于快速查询服务器系统设定
    public static CallBackAbleDataCenter<int> playerData = new CallBackAbleDataCenter<int>();
    public static CallBackAbleDataCenter<int> gameSetting = new CallBackAbleDataCenter<int>();
    public static CallBackAbleDataCenter<long> gameSettingLong = new CallBackAbleDataCenter<long>();

    public static DataCenter<MsgRoomInfo> roomDataCenter = new DataCenter<MsgRoomInfo>();

    public static DataCenter<MsgUserInfo> userDataCenter = new DataCenter<MsgUserInfo>();

    public static CallBackAbleDataCenter<MsgSysMsg> sysMsgCenter = new CallBackAbleDataCenter<MsgSysMsg>();

    /// <summary>
    /// The declared type is DataCenter, so callers going through this field see only DataCenter
    /// members, even though the instance is a CallBackAbleDataCenter.
    /// </summary>
    public static DataCenter<MsgSpreadInfo> spreadDataCenter = new CallBackAbleDataCenter<MsgSpreadInfo>();

    public static DataCenter<MsgRoomShareInfo> shareInfoCenter = new DataCenter<MsgRoomShareInfo>();

    public static CallBackAbleDataCenter<MsgKVIntArray> roomPlayers = new CallBackAbleDataCenter<MsgKVIntArray>();

    public static CallBackAbleDataCenter<int> testConnectDic = new CallBackAbleDataCenter<int>();

    public static CallBackAbleDataCenter<int> dynamicRewardDic = new CallBackAbleDataCenter<int>();


    public static CallBackAbleDataCenter<int> userLeaveStat = new CallBackAbleDataCenter<int>();

    private static MsgLogin login;

    /// <summary>
    /// 登录界面用来显示玩家的名称等数据
    /// </summary>
    private static MsgLoginInfo loginInfo;

    /// <summary>
    /// 0 means no room; logout resets it to 0.
    /// </summary>
    private static int currentRoomID = 0;

    /// <summary>
    /// 自己创建的房间列表
    /// </summary>
    private static int[] myCreateRoomList = null;

    public static OnEvent onLoginInfoChange;
    public static OnEvent onMyRoomChange;
    public static OnEvent onMyRoomListChange;

    public static void logout()
    {
        login = null;
        loginInfo = null;
        currentRoomID = 0;
    }

    public static int[] getMyRoomList()
    {
        return myCreateRoomList;
    }

    /// <summary>
    /// The array is stored at once, so getMyRoomList returns it immediately. onMyRoomListChange
    /// runs later, on the main thread.
    /// </summary>
    public static void setMyRoomList(int[] rooms)
    {
        GameDataCenter.myCreateRoomList = rooms;
        LoomRun.QueueOnMainThread(() =>
        {
            if (onMyRoomListChange != null)
            {
                onMyRoomListChange();
            }
        });
    }

    /// <summary>
    /// Each id in the array is added to dynamicRewardDic with the value 1. A null array changes
    /// nothing.
    /// </summary>
    public static void addDynamicReward(int[] drArr)
    {
        if (drArr != null)
        {
            for (int i = 0, m = drArr.Length; i < m; i++)
            {
                dynamicRewardDic.addData(drArr[i], 1);
            }
        }
    }

    /// <summary>
    /// Unlike the room setters, this calls onLoginInfoChange at once on the calling thread instead
    /// of queueing it.
    /// </summary>
    public static void setLoginInfo(MsgLoginInfo loginInfo)
    {
        GameDataCenter.loginInfo = loginInfo;
        if (onLoginInfoChange != null)
        {
            onLoginInfoChange();
        }
    }

    public static MsgLoginInfo getLoginInfo()
    {
        return loginInfo;
    }

    /// <summary>
    /// The user id is saved under "userID" on the main thread, and init reads that key back to
    /// reuse the id. The lambda captures the parameter, not the field.
    /// </summary>
    public static void setLoginData(MsgLogin login)
    {
        GameDataCenter.login = login;
        LoomRun.QueueOnMainThread(() =>
        {
            PlayerPrefs.SetInt("userID", login.userID);
        });
    }

    /// <summary>
    /// The previous room is read from the cached user record and stays 0 when the user is not
    /// cached. For the local player moving from room 12 to 30: lastRoomID becomes 12, currentRoomID
    /// 30, onMyRoomChange is queued, and the change event gets (30, userID, 12). The change event
    /// is queued for every call, even when the room is unchanged.
    /// </summary>
    public static void userIntoRoom(int roomID, int userID)
    {
        var user = userDataCenter.getData(userID);
        int oldRoomID = 0;
        if (user != null)
        {
            oldRoomID = user.currentRoomID;
            user.currentRoomID = roomID;
        }
        if (userID == login.userID && currentRoomID != roomID)
        {
            GameModel.lastRoomID = currentRoomID;
            currentRoomID = roomID;
            LoomRun.QueueOnMainThread(() =>
            {
                if (onMyRoomChange != null)
                {
                    onMyRoomChange();
                }
            });
        }
        LoomRun.QueueOnMainThread(() =>
        {
            GateEventCenter.instance.dispatchOnChangeRoom(roomID, userID, oldRoomID);
        });
    }

    /// <summary>
    /// Returns false and dispatches nothing when the user is not in userDataCenter.
    /// </summary>
    public static bool setUserOnlineStat(int userID, byte stat)
    {
        var user = userDataCenter.getData(userID);
        if (user != null)
        {
            user.onlineStat = stat;
            LoomRun.QueueOnMainThread(() =>
            {
                GateEventCenter.instance.dispatchOnUserOnlineStatChange(userID, stat);
            });
            return true;
        }
        return false;
    }


    /// <summary>
    /// Returns 0 when there is no login record.
    /// </summary>
    public static int getUserID()
    {
        if (login != null)
        {
            return login.userID;
        }
        return 0;
    }

    /// <summary>
    /// Returns null when there is no login or its id is 0; otherwise it returns whatever
    /// userDataCenter holds for that id.
    /// </summary>
    public static MsgUserInfo getMyUser()
    {
        int userID = getUserID();
        if (userID != 0)
        {
            return GameDataCenter.userDataCenter.getData(userID);
        }
        return null;
    }

    /// <summary>
    /// 设置当前所在的房间号
    /// </summary>
    /// <param name="roomID">设置当前所在的房间号</param>
    public static void setCurrentRoomID(int roomID)
    {
        // Only sets the field. Unlike userIntoRoom, it neither updates GameModel.lastRoomID nor
        // raises onMyRoomChange.
        currentRoomID = roomID;
    }
    /// <summary>
    /// 获取当前所在的房间号
    /// </summary>
    /// <returns></returns>
    public static int getCurrentRoomID()
    {
        return currentRoomID;
    }

    /// <summary>
    /// Acts only when no login exists. PlayerPrefs.GetInt returns 0 for a missing key, and in that
    /// case a random id in [0, 9999999) is drawn. The name is a placeholder until the server sends
    /// login data.
    /// </summary>
    public static void init()
    {
        if (login == null)
        {
            int userID = PlayerPrefs.GetInt("userID");
            if (userID == 0)
            {
                System.Random rand = new System.Random();
                userID = rand.Next(9999999);
            }
            login = new MsgLogin();
            login.userID = userID;
            login.name = "未返回";
        }

    }
}
