/*
 * Builds the reward table for one leaderboard type. On start, and whenever that leaderboard's
 * reward changes, it turns the reward message's cumulative rank boundaries into ranged rows, fills
 * the list, and sizes the view to 70 units per row.
 */
using UnityEngine;

using com.priravo.uicomp;
using System;

namespace com.priravo.top.ui
{
    public class TopRewardListUI : MonoBehaviour
    {
        [SerializeField]
        VList list = null;

        [SerializeField]
        Int16 topType = 0;

        [SerializeField]
        RectTransform view = null;

        /// <summary>
        /// Subscribed in Start and released in OnDestroy. It is null when TopCenter returns no
        /// leaderboard for this type.
        /// </summary>
        private Top top;
        // Use this for initialization
        void Start()
        {
            this.top = TopCenter.getTop(this.topType);
            if (this.top != null)
            {
                this.top.onRewardChange += onRewardChange;
            }

            // Called once directly, so existing reward data shows before any change event.
            onRewardChange();
        }

        void OnDestroy()
        {
            if (this.top != null)
            {
                this.top.onRewardChange -= onRewardChange;
            }
            this.top = null;
        }

        private void onRewardChange()
        {
            if (this.top != null)
            {
                MsgTopReward msg = this.top.getTopReward();

                if (msg != null)
                {
                    TopRewardItemData[] items = new TopRewardItemData[msg.topArr.Length];
                    int num=0;
                    for (int i = 0, l = items.Length; i < l; i++)
                    {
                        // Each row begins one past the previous row's end. Example: topArr [1, 3,
                        // 10] gives the ranges 1, 2-3 and 4-10.
                        int upStartTop = num + 1;
                        int topStartX = msg.topArr[i];
                        num = topStartX;
                        // rewardNumArr is read in step with topArr. When there is no type array,
                        // every row gets type 0.
                        int reNum = msg.rewardNumArr[i];
                        int reType;
                        if(msg.rewardTypeArr!=null){
                            reType = msg.rewardTypeArr[i];
                        }
                        else{
                            reType=0;
                        }
                        TopRewardItemData itemData = new TopRewardItemData(upStartTop, topStartX, reNum,reType);
                        items[i] = itemData;
                    }
                    list.setData(items);

                    Vector2 size = view.sizeDelta;
                    // Height is 70 per row, so 3 rows give 210.
                    size.y = msg.topArr.Length * 70;
                    view.sizeDelta = size;
                }
            }
        }

    }
}
