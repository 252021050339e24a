/*
 * Shop list item. Start shows the configured goods text, and a click opens an input prompt with
 * that text. A confirmed non-empty entry either sends a buy request to the server and alerts the
 * player for kefu, or for weixin starts WXPay with the user id, goods type, price and text.
 */
using UnityEngine;
using com.priravo.gate.message;
using UnityEngine.UI;

namespace com.priravo.game.ui
{
    public class UIGoodsBuyItem : com.priravo.uicomp.AbstractListItem
    {
        [SerializeField]
        private int goodsType;
        [SerializeField]
        private int goodsNum;
        [SerializeField]
        private int money;
        [SerializeField]
        private string goodsInfo;
        [SerializeField]
        private Text goodsInfoText;
        [SerializeField]
        private PayType payType;

        void Start()
        {
            if (goodsInfoText != null)
            {
                goodsInfoText.text = goodsInfo;
            }
        }


        /// <summary>
        /// Ignores list data; the item is configured only through serialized fields.
        /// </summary>
        public override void setData(object data)
        {

        }

        public override void setData(int data)
        {
            base.setData(data);
        }

        public void onClick()
        {
            if (goodsInfoText != null)
            {
                // Re-reads the label so the prompt and the order carry the text currently
                // displayed, which may have changed since Start.
                goodsInfo = goodsInfoText.text;
            }
            AlertInput.alert(GlobalLgConfig.ALERT_INPUT_ACCOUNTS_INFO, GlobalLgConfig.T_PAY, goodsInfo, onInput);
        }

        private void onInput(int code, string str)
        {
            if (code == AlertInput.YES)
            {
                // An empty or whitespace-only entry shows an alert asking for it and sends
                // nothing.
                if (str == null || str.Trim() == string.Empty)
                {
                    Alert.alert(GlobalLgConfig.ALERT_INPUT_ACCOUNTS);
                    return;
                }
                // Any other payType does nothing after validation.
                if (payType == PayType.kefu)
                {
                    MsgBuyGoods msg = new MsgBuyGoods(goodsType, goodsNum, str, goodsInfo);
                    GameSocket.instance.send(msg);
                    Alert.alert(GlobalLgConfig.ALERT_BUY_COMPLETE_PLEASE_CONNECT_KEFU);
                }
                else if (payType == PayType.weixin)
                {
                    // The entered string is not passed on this path; only the kefu order includes
                    // it.
                    WXPay.pay(GameDataCenter.getUserID(), goodsType, money, goodsInfo);
                }
            }
        }
    }
}
