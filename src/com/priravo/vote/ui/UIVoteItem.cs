/*
 * One row in a vote list, bound to a user ID through setData. It shows the user's profile through
 * UserInfo and a text for how that user voted in the vote of voteType. It refreshes whenever
 * VoteCenter.voteDataCenter reports a change for that vote type.
 */
using com.priravo.net;
using com.priravo.room.message;
using com.priravo.uicomp;
using com.priravo.utils;
using com.priravo.vote.ui;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.vote.ui
{
    public class UIVoteItem : AbstractListItem
    {
        [SerializeField]
        private UserInfo userInfo;

        [SerializeField]
        private int voteType;

        [SerializeField]
        private Text voteStat;

        [SerializeField]
        private string noVoteName = "未投票";

        /// <summary>
        /// Indexed by the tag from VoteCenter.getUserVoteTag: with these defaults tag 0 shows the
        /// first text and tag 1 the second, while -1 shows noVoteName.
        /// </summary>
        [SerializeField]
        private string[] voteNames = new string[2] { "不同意", "同意" };

        private int userID;

        private void Start()
        {
            VoteCenter.voteDataCenter.onDataChange += onDataChange;
        }

        private void OnDestroy()
        {
            VoteCenter.voteDataCenter.onDataChange -= onDataChange;
        }

        private void onDataChange(int vote)
        {
            if (vote == voteType)
            {
                updateShow();
            }
        }

        public override void setData(int data)
        {
            base.setData(data);
            userID = data;
            if (userInfo != null)
            {
                userInfo.setUserID(userID);
            }
            updateShow();
        }

        /// <summary>
        /// Data that is not an int is ignored, leaving the previous user in place.
        /// </summary>
        public override void setData(object data)
        {
            if (data is int) setData((int)data);
        }

        private void updateShow()
        {
            // A user ID of 0 counts as unset and leaves the text unchanged.
            if (userID != 0)
            {
                MsgVote data = VoteCenter.voteDataCenter.getData(voteType);
                if (data != null)
                {
                    int userVoteTag = VoteCenter.getUserVoteTag(data, userID);
                    string text = string.Empty;
                    // A tag at or beyond voteNames.Length shows an empty string.
                    if (userVoteTag == -1)
                    {
                        text = noVoteName;
                    }
                    else if (userVoteTag < voteNames.Length)
                    {
                        text = voteNames[userVoteTag];
                    }
                    voteStat.text = text;
                }
                else
                {
                    // When no vote of this type is stored, the text is cleared.
                    voteStat.text = string.Empty;
                }
            }
        }
    }
}
