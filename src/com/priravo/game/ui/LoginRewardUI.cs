/*
 * Builds a seven-day login reward strip from the continuous login day count and the rewards in
 * RewardDataCenter. onLoginRewardChange rebuilds all seven LoginRewardItemData entries on Start
 * and on every reward change or removal. It then fills ids and taken flags from rewards whose
 * fromMoudle is 100, and shows the list only if at least one reward can still be taken; otherwise
 * the panel hides itself. LoginRewardItemShow draws one entry and sends a claim through
 * GameControler.getReward.
 */
using com.priravo.game.reward;
using com.priravo.gate.user.message;
using com.priravo.uicomp;
using UnityEngine;
using UnityEngine.UI;
namespace com.priravo.game.ui
{
    /// <summary>
    /// One day's entry; id stays 0 until a matching reward record is found, and onClick refuses
    /// entries with id 0.
    /// </summary>
    public class LoginRewardItemData
    {
        public int id = 0;
        public int day = 0;
        public int score = 0;
        public bool getted = false;
        public bool canGet = false;
    }
    public class LoginRewardItemShow : AbstractListItem
    {
        [SerializeField]
        private Text score;
        [SerializeField]
        private Button btn;
        [SerializeField]
        private Image lingStat;
        [SerializeField]
        private Sprite[] lingSprites;
        private LoginRewardItemData itemData;
        void Start()
        {

        }
        public override void setData(object data)
        {
            itemData = (LoginRewardItemData)data;
            score.text = itemData.score.ToString();
            btn.interactable = itemData.canGet;
            // A claimed entry hides its button; an unclaimed one shows it, clickable only when
            // canGet is set.
            btn.gameObject.SetActive(!itemData.getted);
            if (itemData.getted)
            {
                // lingSprites needs at least two sprites: index 1 for claimed entries, index 0
                // otherwise.
                lingStat.sprite = lingSprites[1];
            }
            else
            {
                lingStat.sprite = lingSprites[0];
            }
        }
        public void onClick()
        {
            if (itemData != null && itemData.id != 0 && itemData.canGet)
            {
                GameControler.instance.getReward(itemData.id);
            }
        }
    }
    public class LoginRewardUI : MonoBehaviour
    {
        [SerializeField]
        private VList list;
        void Start()
        {
            RewardDataCenter.instance.onDataChange += onLoginRewardChange;
            RewardDataCenter.instance.onDataRemove += onLoginRewardChange;
            // The handler ignores its id argument, so 0 just triggers the first full build.
            onLoginRewardChange(0);

        }
        void OnDestroy()
        {
            RewardDataCenter.instance.onDataChange -= onLoginRewardChange;
            RewardDataCenter.instance.onDataRemove -= onLoginRewardChange;
        }
        void onLoginRewardChange(int id)
        {
            int getNum = 0;
            MsgLoginInfo loginInfo = GameDataCenter.getLoginInfo();
            if (loginInfo != null)
            {
                int days = loginInfo.continuousLoginDays;
                LoginRewardItemData[] items = new LoginRewardItemData[7];
                for (int i = 0, n = items.Length; i < n; )
                {
                    LoginRewardItemData itemData = new LoginRewardItemData();
                    items[i] = itemData;
                    // Day index i is reachable when i < days; for example, 3 continuous days make
                    // indexes 0 to 2 reachable.
                    itemData.canGet = i < days;
                    if (itemData.canGet)
                    {
                        //如果可以领取详情，表示已经领取过
                        itemData.getted = true;
                    }
                    // Incremented before the score is set, so day index 0 gets 100 and index 6
                    // gets 700.
                    i++;
                    itemData.score = (i) * 100;
                }

                MsgReward[] rewats = RewardDataCenter.instance.getArray();
                for (int i = 0, n = rewats.Length; i < n; i++)
                {
                    MsgReward reward = rewats[i];
                    if (reward.fromMoudle == 100)
                    {
                        int item = reward.moudleID - 1;//第几天，对应数组位置
                        // Days beyond seven are dropped; moudleID 8 gives index 7, which fails
                        // this check.
                        if (items.Length > item)
                        {
                            items[item].id = reward.id;
                            // The record's flag replaces the provisional getted value set in the
                            // loop above.
                            items[item].getted = reward.getted;
                            if ((!reward.getted) && items[item].canGet)
                            {
                                // Only rewards that are reachable and not yet taken count toward
                                // showing the list.
                                getNum++;
                            }
                        }
                    }
                }
                if (getNum > 0)
                {
                    list.setData(items);
                }
            }
            // Also reached when there is no login info; this class never reactivates the object
            // afterwards.
            if (getNum == 0)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
