/*
 * Shows a full leaderboard list plus the user's own row for one topType. Start subscribes to the
 * shared Top's change and remove events, fills the own row, draws the list from cached data and
 * asks the server for the list. Requests are throttled by lastGetTime, so opening the panel
 * repeatedly sends at most one MsgTopGetList per minQeueryTime. Change events are merged through
 * the nextDoCor coroutine into one redraw at the end of the frame. A redraw sorts the cached array
 * by rank and resizes the scroll view to fit it.
 */
using UnityEngine;
using System.Collections;
using com.priravo.top;
using com.priravo.net;
using com.priravo.top.ui;
using com.priravo.uicomp;
using System.Collections.Generic;
namespace com.game.poker.ddz.ui.top
{
    public class TopUI : MonoBehaviour, IComparer<MsgTopItem>
    {
        [SerializeField]
        private TopItemShow myTopItemShow;
        [SerializeField]
        private VList topList;
        [SerializeField]
        private RectTransform view;
        [SerializeField]
        private short topType;
        /// <summary>
        /// Minimum gap between list requests; it is compared with differences of
        /// RemoteTimer.getRemoteTime values, so it uses the same unit.
        /// </summary>
        [SerializeField]
        private int minQeueryTime = 60000;
        private Top top;
        /// <summary>
        /// Starts at 0, so the first check sends a request as long as the remote time already
        /// exceeds minQeueryTime.
        /// </summary>
        private double lastGetTime;
        private Coroutine nextDoCor;
        void Start()
        {
            top = TopCenter.getTop(topType);
            top.onDataChange += onTopChange;
            top.onDataRemove += onRemoveData;
            if (GameDataCenter.getMyUser() != null)
            {
                myTopItemShow.setData(top.getData(GameDataCenter.getMyUser().userID));
            }
            checkShowList();
            checkGetTopList();
        }
        void OnDestroy()
        {
            if (top != null)
            {
                top.onDataChange -= onTopChange;
                top.onDataRemove -= onRemoveData;
            }
            StopAllCoroutines();
        }
        void OnEnable()
        {
            // On first activation Unity runs OnEnable before Start, so top is still null here and
            // the list is drawn in Start instead. The request still goes out here, and the call in
            // Start is then held back by the throttle.
            if (top != null)
            {
                checkShowList();
            }
            checkGetTopList();
        }
        private void checkGetTopList()
        {
            double now = RemoteTimer.getRemoteTime();
            if (now - this.lastGetTime > minQeueryTime)
            {
                this.lastGetTime = now;
                GameSocket.instance.send(new MsgTopGetList(topType));
            }
        }
        void onTopChange(int id)
        {
            if ((GameDataCenter.getMyUser() != null) && (id == GameDataCenter.getMyUser().userID))
            {
                myTopItemShow.setData(top.getData(id));
            }
            // A coroutine can't be started on an inactive object. Changes skipped here are picked
            // up by checkShowList when OnEnable runs.
            if (!isActiveAndEnabled)
            {
                return;
            }
            // Restarting the coroutine means a burst of changes within one frame leads to a single
            // checkShowList.
            if (nextDoCor != null)
            {
                StopCoroutine(nextDoCor);
            }
            nextDoCor = StartCoroutine(nextFrameDo());
        }
        void onRemoveData(int id)
        {
            if ((GameDataCenter.getMyUser() != null) && (id == GameDataCenter.getMyUser().userID))
            {
                myTopItemShow.setData(top.getData(id));
            }
            if (!isActiveAndEnabled)
            {
                return;
            }
            if (nextDoCor != null)
            {
                StopCoroutine(nextDoCor);
            }
            nextDoCor = StartCoroutine(nextFrameDo());
        }
        private IEnumerator nextFrameDo()
        {
            yield return new WaitForEndOfFrame();
            checkShowList();
        }
        private void checkShowList()
        {
            if (!gameObject.activeSelf)
            {
                return;
            }
            if (topList == null)
            {
                return;
            }
            MsgTopItem[] tops = top.getArray();
            if (tops != null)
            {
                // Sorts the returned array in place, ascending by the top field, using Compare
                // below.
                System.Array.Sort(tops, this);
                topList.setData(tops);
                Vector2 size = view.sizeDelta;
                // Each row gets 100 units of height, so 20 entries make the view 2000 tall.
                size.y = tops.Length * 100;
                view.sizeDelta = size;
            }
        }

        public int Compare(MsgTopItem top1, MsgTopItem top2)
        {
            // Ascending by top; for example, 3 - 7 = -4 puts rank 3 before rank 7.
            return top1.top - top2.top;
        }
    }
}
