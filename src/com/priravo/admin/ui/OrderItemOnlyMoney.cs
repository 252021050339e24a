/*
 * Compact order list item showing only the user name, the money amount and the buy or exchange
 * button. Like the fuller order item, it forwards clicks to AdminEventCenter.
 */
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
    public class OrderItemOnlyMoney : AbstractListItem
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
            // Null data keeps the previous texts and buttons, and onClick then does nothing.
            item = (MsgAdminOrderItem)data;
            if (item != null)
            {

                name.text = item.username;

                // Both branches show just the formatted money, so goods ID and count do not change
                // the text.
                if (item.goodsID == 0 && item.goodsNum == 0)
                {
                    //直接价格
                    money.text = GameUnitConversion.getMoneyString(item.money);
                }
                else
                {
                    money.text = GameUnitConversion.getMoneyString(item.money);
                }

                // A buy value of 1 shows the buy button alone; any other value shows the exchange
                // button alone.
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
