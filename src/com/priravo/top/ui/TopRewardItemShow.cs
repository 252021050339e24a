/*
 * Reward-table row. It shows a rank or rank range, then the reward amount followed by the goods
 * name from the mall. Null data shows "--" and no reward.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.uicomp;
using com.priravo.game.mall;

namespace com.priravo.top.ui
{
    public class TopRewardItemShow : AbstractListItem
    {
        [SerializeField]
        Text top = null;
        [SerializeField]
        Text reward = null;

        protected TopRewardItemData rewardItemData = null;

        public override void setData(object data)
        {
            // Any failure, such as a wrong data type, is logged, and the row keeps whatever was
            // written before it.
            try
            {
                this.rewardItemData = (TopRewardItemData)data;
                if (this.rewardItemData != null)
                {
                    // Example: ranks 4 to 10 show "4-10", and rank 1 alone shows "1".
                    if (this.rewardItemData.startTop != this.rewardItemData.endTop)
                    {
                        this.top.text = this.rewardItemData.startTop + "-" + this.rewardItemData.endTop;
                    }
                    else
                    {
                        this.top.text = this.rewardItemData.startTop.ToString();
                    }
                    // The amount text comes from getGoodsPrice for the reward type and count, and
                    // the goods name is appended after it.
                    reward.text = GameMall.Instance.getGoodsPrice(this.rewardItemData.rewardType, this.rewardItemData.rewardNum) + GameMall.Instance.getGoodsName(this.rewardItemData.rewardType);
                }
                else
                {
                    reward.text = string.Empty;
                    top.text = "--";
                }
            }
            catch (System.Exception e)
            {
                GLog.error(e.ToString());
            }

        }
    }
}
