/*
 * List item for one admin order. setData shows the user name and a price line built from the
 * order's money, goods and count. It also shows either the buy button or the exchange button.
 * Clicking the item raises AdminEventCenter.selectOrderItem so a listening panel can act on it.
 */
using System;
using System.Security.Cryptography;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using com.priravo.utils;
using com.priravo.game;
using com.priravo.game.mall;
using com.priravo.top.ui;
using com.priravo.net;
using com.priravo.top;
using com.priravo.gate.message;
using com.priravo.gate.room.ui;
using com.priravo.uicomp;
using com.priravo.room.message;
using com.priravo.admin.message;

namespace com.priravo.admin.ui
{
    public class OrderItem : AbstractListItem
    {
        [SerializeField]
        protected Text name;
        [SerializeField]
        protected Text money;

        [SerializeField]
        private Image buyBtn;
        [SerializeField]
        private Image exchangeBtn;

        MsgAdminOrderItem item;

        public override void setData(object data)
        {
            // The cast throws if data is not a MsgAdminOrderItem. Null is accepted and leaves the
            // display untouched.
            item = (MsgAdminOrderItem)data;
            if (item!=null)
            {

                name.text = item.username;

                if (item.goodsID == 0 && item.goodsNum == 0)
                {
                    //直接价格
                    money.text = GlobalLgConfig.P_PRICE + "：" + GameUnitConversion.getMoneyString(item.money) + " " + GlobalLgConfig.P_MONEY + "[" + GameUnitConversion.getScoreString(item.money) + "] ";
                }
                else
                {
                    // For goodsID 0 with a nonzero goodsNum, the count shown is the money
                    // converted to a score string instead of goodsNum. Other goods show goodsNum
                    // next to the name from GameMall.
                    String goodsNumStr = item.goodsNum.ToString();
                    if (item.goodsID == 0)
                    {
                        goodsNumStr = GameUnitConversion.getScoreString(item.money);
                    }
                    money.text = GlobalLgConfig.P_PRICE + "：" + GameUnitConversion.getMoneyString(item.money) + " " + GameMall.Instance.getGoodsName(item.goodsID) + " X" + goodsNumStr;

                }

                // A buy value of 1 shows only the buy button; any other value shows only the
                // exchange button.
                if (item.buy == 1)
                {
                    buyBtn.gameObject.SetActive(true);
                    exchangeBtn.gameObject.SetActive(false);
                }
                else
                {
                    buyBtn.gameObject.SetActive(false);
                    exchangeBtn.gameObject.SetActive(true);
                }
            }
        }

        public void onClick()
        {
            if (item != null)
            {
                AdminEventCenter.instance.selectOrderItem(item);
            }
        }
    }
}
