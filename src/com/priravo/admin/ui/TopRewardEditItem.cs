/*
 * Editable row of a leaderboard reward table. Its inputs show a reward's end rank and its value
 * priced for the configured goods type. onInputComplete writes the edited inputs back into the
 * reward data and then redraws the row.
 */
using System;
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
    public class TopRewardEditItem : TopRewardItemShow
    {
        //输入项目
        [SerializeField]
        InputField topInput;
        [SerializeField]
        InputField rewardInput;

        [SerializeField]
        int goodsType;

        void Start()
        {
           
        }

        public void onInputComplete()
        {
            if (rewardItemData!=null)
            {
                if (rewardInput.text.Trim()!=string.Empty)
                {
                    // The typed value is turned into a goods count through GameMall for goodsType.
                    // A blank input leaves the stored value unchanged.
                    rewardItemData.rewardNum = GameMall.Instance.getGoodsNum(goodsType, int.Parse(rewardInput.text.Trim()));
                }
                if (topInput.text.Trim() != string.Empty)
                {
                    rewardItemData.endTop = int.Parse(topInput.text.Trim());
                }
                // Redrawing reformats both inputs from the stored data, so the user sees the
                // converted value.
                setData(rewardItemData);
            }
        }

        public override void setData(object data)
        {
            base.setData(data);
            if (rewardItemData != null)
            {
                topInput.text = rewardItemData.endTop.ToString();
                rewardInput.text = GameMall.Instance.getGoodsPrice(goodsType, rewardItemData.rewardNum);
            }
            else
            { }
        }
    }
}
