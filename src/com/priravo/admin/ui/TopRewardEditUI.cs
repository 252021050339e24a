/*
 * Edits the reward table of one leaderboard. Awake requests the list for topType. checkData
 * validates the rows held by the VList and, when saving, sends them in a MsgTopReward.
 */
using System.Security.Cryptography;

using UnityEngine;
using UnityEngine.UI;

using com.priravo.utils;
using com.priravo.game;
using com.priravo.game.mall;
using com.priravo.top.ui;
using com.priravo.net;
using com.priravo.gate.message;
using com.priravo.gate.room.ui;
using com.priravo.uicomp;
using com.priravo.top;

namespace com.priravo.admin.ui
{
    public class TopRewardEditUI : MonoBehaviour
    {
        [SerializeField]
        VList list;

        [SerializeField]
        short topType = 120;

        void Awake()
        {
            int count = TopCenter.getTop(topType).getCount();
            GameSocket.instance.send(new MsgTopGetList(topType));
        }
         
        public void saveData()
        {
            checkData(true);
        }

        public void onEditComplete()
        {
            checkData(false);
        }

        void checkData(bool save)
        {
            TopRewardItemData[] timpData = (TopRewardItemData[])list.getData();
            if (timpData!=null)
            {
                int i = 0;
                int len = timpData.Length;
                int[] ends = new int[len];
                int[] vals = new int[len];
                int[] pets = new int[len];
                // Starts at 0, so every endTop must be at least 0 and no smaller than the one
                // before. For 3, 10, 10, 50 the check passes; for 10 then 5 it alerts and stops
                // without sending.
                int tem = 0;
                for (; i < len; i++)
                {
                    if (tem > timpData[i].endTop)
                    {
                        Alert.alert("排行数值必须从小到大！");
                        return;
                    }
                    tem = timpData[i].endTop;
                    ends[i] = timpData[i].endTop;
                    vals[i] = timpData[i].rewardNum;
                }

                if (save)
                {
                    // tem now holds the last row's endTop, which is sent alongside the arrays.
                    GameSocket.instance.send(new MsgTopReward(topType, tem, ends, vals, pets));
                }
            }
        }
    }
}
