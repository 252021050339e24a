/*
 * Leaderboard row. Ranks from 1 to imageModeTop show a sprite from top3Sprites instead of text,
 * other ranks show the number, and rank 0 shows a dash. The name can carry the user ID in
 * brackets, and the score is written as text.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.uicomp;

namespace com.priravo.top.ui
{
    public class TopItemShow : AbstractListItem
    {
        [SerializeField]
        Text top = null;
        [SerializeField]
        Image topImage = null;
        [SerializeField]
        Text name = null;
        [SerializeField]
        Text score = null;

        [SerializeField]
        Sprite[] top3Sprites = null;

        

        [SerializeField]
        bool showUserID = false;

        /// <summary>
        /// top3Sprites needs at least this many entries, since rank r uses index r - 1.
        /// </summary>
        [SerializeField]
        int imageModeTop = 3;

        // Use this for initialization
        void Start()
        {

        }

        public override void setData(object data)
        {
            // A null item leaves the row unchanged.
            MsgTopItem item = (MsgTopItem)data;
            if (item != null)
            {
                if (item.top > 0 && item.top <= imageModeTop)
                {
                    top.gameObject.SetActive(false);
                    if (topImage != null)
                    {
                        topImage.gameObject.SetActive(true);
                        topImage.sprite = top3Sprites[item.top - 1];
                    }
                }
                else{
                    if (topImage != null)
                    {
                        topImage.gameObject.SetActive(false);
                    }
                    top.gameObject.SetActive(true);
                    // Example with the default threshold of 3: rank 0 shows "-" and rank 7 shows
                    // "7".
                    this.top.text = item.top == 0 ? "-" : item.top.ToString();
                }

                if (name != null)
                {
                    if (showUserID)
                    {
                        // Example: user ID 42 and name "A" give "[42]A".
                        name.text = "[" + item.userID + "]" + item.userName.ToString();
                    }
                    else
                    {
                        name.text = item.userName.ToString();
                    }
                }

                this.score.text = item.score.ToString();
            }
        }
    }
}
