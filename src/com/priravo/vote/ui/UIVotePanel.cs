/*
 * Shows the active vote of voteType and lets the local player cast a ballot. It listens to
 * VoteCenter.voteDataCenter for both changes and removals, and for its own type it reads the
 * stored vote again. A stored vote fills the countdown, voter list and info text and shows the
 * panel, while a missing vote hides it. Start runs this once as well, so the panel hides itself at
 * once when no vote is stored.
 */
using com.priravo.net;
using com.priravo.room.message;
using com.priravo.uicomp;
using com.priravo.utils;
using com.priravo.utils.ui;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.vote.ui
{
    public class UIVotePanel : MonoBehaviour
    {
        [SerializeField]
        private GameObject buttons;

        [SerializeField]
        private int voteType;

        [SerializeField]
        private IntListShow list;

        [SerializeField]
        private TimeCount timeCount;

        [SerializeField]
        private Text voteInfo;

        private void Start()
        {
            VoteCenter.voteDataCenter.onDataChange += onDataChange;
            // Removal goes through the same handler, which reads the store again, so the panel
            // follows whatever getData returns after the removal.
            VoteCenter.voteDataCenter.onDataRemove += onDataChange;
            onDataChange(voteType);
        }

        private void OnDestroy()
        {
            VoteCenter.voteDataCenter.onDataChange -= onDataChange;
            VoteCenter.voteDataCenter.onDataRemove -= onDataChange;
        }

        private void onDataChange(int vType)
        {
            if (vType == voteType)
            {
                setVote(VoteCenter.voteDataCenter.getData(voteType));
            }
        }

        public void setVote(MsgVote msg)
        {
            if (msg != null)
            {
                base.gameObject.SetActive(true);
                if (timeCount != null)
                {
                    timeCount.setEndTimePoint(msg.endTimePoint);
                }
                if (list != null)
                {
                    list.setData(msg.allVotePlayers);
                }
                if (voteInfo != null)
                {
                    if (msg.voteInfo != null)
                    {
                        voteInfo.text = msg.voteInfo;
                    }
                    else
                    {
                        voteInfo.text = string.Empty;
                    }
                }
                // The ballot buttons show only while the local user's tag is -1, and they are
                // hidden once an updated vote records a tag for this user.
                int userVoteTag = VoteCenter.getUserVoteTag(msg, GameDataCenter.getUserID());
                if (userVoteTag == -1)
                {
                    buttons.SetActive(true);
                }
                else
                {
                    buttons.SetActive(false);
                }
            }
            else
            {
                base.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Sends the ballot for voteType; the buttons stay visible until an updated vote for this
        /// type arrives through onDataChange.
        /// </summary>
        public void onVote(int voteTag)
        {
            GameSocket.instance.send(new MsgVote(voteType, voteTag));
        }
    }
}
