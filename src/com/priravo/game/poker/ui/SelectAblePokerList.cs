/*
 * Card row that lets the player pick cards with the pointer, storing the selection through the
 * inherited getSelectionPokers and setSelectedPokers. Update converts the pointer position into a
 * card index every frame, using the row's spacing and xCenterMode. In the default mode, holding
 * the button and sweeping across cards toggles each card as the index changes. With
 * clickSelectMode, press and release are forwarded to UIPokerSelectCenter through onDownUpPoker,
 * and a card toggles only when it is released over the same card it was pressed on. Toggling goes
 * through onClickPoker, which adds unselected cards and lets onSelectPokerClick handle already
 * selected ones.
 */
using com.priravo.game.poker.core;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using com.priravo.utils;

namespace com.priravo.game.poker.ui
{
    /// <summary>
    /// 可选择牌列表，支持点击选择，支持滑动选择
    /// </summary>
    public class SelectAblePokerList : PokerListAnim
    {
        /// <summary>
        /// Chooses press-and-release on a single card instead of sweep toggling while the button is
        /// held.
        /// </summary>
        [SerializeField]
        bool clickSelectMode = false;

        /// <summary>
        /// 选中牌时播放音效
        /// </summary>
        [SerializeField]
        AudioClip onClickSound;

        /// <summary>
        /// Index under the pointer at the last check, or -1 when the pointer is outside the rect.
        /// </summary>
        int selectIndex=-1;
        /// <summary>
        /// True from a press accepted by this list until the next release.
        /// </summary>
        bool isDown = false;
        Vector2 downPoint;
        float pokersWidth = 0;
        /// <summary>
        /// Card code pressed in clickSelectMode and not yet released, or -1 when there is none.
        /// </summary>
        short lastDownPoker = -1;
        /// <summary>
        /// Pressed state last forwarded; comparing it with isDown reveals a press or release edge.
        /// </summary>
        bool lastDownMode = false;
        int tempIndex = 0;
        private void OnEnable()
        {
            // Drops a press left over from before the object was disabled, so a release missed
            // while inactive does not keep sweeping active.
            isDown = false;
            
        }

        public override void init()
        {
            base.init();
        }

        public override void setPokers(short[] pokers)
        {
            // Clears the held state so a sweep in progress does not carry over onto the new cards.
            isDown = false;
            base.setPokers(pokers);
        }


        /// <summary>
        /// Each code is added separately, so n codes cause up to n setSelectedPokers calls, and
        /// codes already selected are skipped by addSelectPoker.
        /// </summary>
        public void addSelectPokers(short[] pokers)
        {
            for (int i=0,n=pokers.Length;i<n;i++)
            {
                addSelectPoker(pokers[i]);
            }

        }
        /// <summary>
        /// Appends the card to the end of the selection, or creates a one-card selection when there
        /// is none; a card that is already selected is left alone.
        /// </summary>
        protected void addSelectPoker(short poker) {
            if (getSelectionPokers() == null)
            {
                setSelectedPokers(new short[] { poker }, false);
            }
            else
            {
                if (PokerUtils.hasPoker(getSelectionPokers(), poker))
                {
                    return;
                }

                short[] lastSelect = getSelectionPokers();
                short[] newSelect = new short[lastSelect.Length + 1];
                Array.ConstrainedCopy(lastSelect, 0, newSelect, 0, lastSelect.Length);
                newSelect[newSelect.Length - 1] = poker;

                setSelectedPokers(newSelect, false);
            }
        }


        /// <summary>
        /// Builds a new array without the card. Example: selection [3,7,9] and card 7 give [3,9].
        /// Removing the only selected card stores an empty array, not null.
        /// </summary>
        protected void removeSelectPoker(short poker)
        {
            short[] lastSelect = getSelectionPokers();

            if (lastSelect!=null&&PokerUtils.hasPoker(lastSelect, poker))
            {
                short[] newSelect = new short[lastSelect.Length - 1];
                if (newSelect.Length==0)
                {
                    setSelectedPokers(newSelect, false);
                    return;
                }
                int im = 0;
                for (int i = 0, n = lastSelect.Length; i < n; i++)
                {
                    if (lastSelect[i]!=poker)
                    {
                        newSelect[im] = lastSelect[i];
                        im++;
                    }
                }
                setSelectedPokers(newSelect, false);
            }
        }

        /// <summary>
        /// Cards rejected by isActivePoker are ignored. A selected card goes to onSelectPokerClick
        /// with true. An unselected card is added first and then reported with false. updateShow
        /// and the optional sound follow every accepted toggle.
        /// </summary>
        private void onClickPoker(short poker)
        {
            if (isActivePoker(poker))
            {
                short[] lastSelect = getSelectionPokers();
                if (lastSelect != null && lastSelect.Length>0 && PokerUtils.hasPoker(lastSelect, poker))
                {
                    onSelectPokerClick(poker, true);
                }
                else
                {
                    addSelectPoker(poker);
                    onSelectPokerClick(poker, false);
                   
                }
                updateShow();

                if (onClickSound!=null)
                {
                    SoundPlayer.getInstance().playUISound(onClickSound);
                }

            }
        }

        /// <summary>
        /// Uses the single-argument setSelectedPokers overload, unlike the add and remove paths,
        /// which pass false.
        /// </summary>
        public void clearSelectPokers()
        {
            setSelectedPokers(null);
        }


        /// <summary>
        /// On press, this remembers the card and notifies UIPokerSelectCenter. On release, it
        /// notifies UIPokerSelectCenter and toggles the card only if it matches the pressed one, so
        /// pressing one card and releasing over another selects nothing. lastDownPoker is cleared
        /// in both release cases.
        /// </summary>
        void onDownUpPoker(short poker,bool down)
        {
            lastDownMode = down;
            if (down)
            {
                lastDownPoker = poker;
                UIPokerSelectCenter.DownPoker(poker);
            }
            else
            {
                UIPokerSelectCenter.UpPoker();
                if (lastDownPoker == poker)
                {
                    lastDownPoker = -1;
                    onClickPoker(poker);
                }
                lastDownPoker = -1;
            }
        }

        /// <summary>
        /// Hook for subclasses; onSelectedClick is true when the card was already selected. The
        /// default treats that as a deselect, so an override that does not call base keeps the card
        /// selected.
        /// </summary>
        protected virtual void onSelectPokerClick(short poker,bool onSelectedClick)
        {
            if (onSelectedClick)
            {
                removeSelectPoker(poker);
            }
        }

        void Update()
        {
            // Unity's overloaded equality reports a destroyed component as null, so this stops the
            // per-frame work after destruction.
            if (this == null)
            {
                return;
            }
            if (pokers == null || pokers.Length == 0)
            {
                return;
            }
            // Example: 5 cards, space 30 and cellWidth 80 give (5-1)*30+80 = 200.
            pokersWidth = (pokers.Length - 1) * space + cellWidth;
            // A press counts for this list only if the EventSystem has no selected object or the
            // selected object lies under this list; otherwise the rest of the frame is skipped.
            if (Input.GetMouseButtonDown(0))
            {
                if (EventSystem.current.currentSelectedGameObject != null)
                {
                    GameObject eventObject
                        = EventSystem.current.currentSelectedGameObject;
                    if (!GameObjectUtils.isChildren(gameObject, eventObject))
                    {
                        return;
                    }
                }
                isDown = true;
                // Resetting to -1 makes the card under the press count as new, so it is toggled in
                // sweep mode or forwarded in clickSelectMode within this same frame.
                selectIndex = -1;
            }
            else if(Input.GetMouseButtonUp(0))
            {
                // The rest of this frame is skipped, so in clickSelectMode the release edge is
                // forwarded on a later frame, using the pointer position at that time.
                isDown = false;
                checkDispatchEvent();
                return;
            }

            if (clickSelectMode)
            {
                downPoint = this.rectTransform.InverseTransformPoint(Input.mousePosition);
                float fdownx = (float)downPoint.x;
                int sindex = -1;

                // Outside the rect the index stays -1, and the card logic below ignores it.
                if (rectTransform.rect.Contains(downPoint))
                {
                    tempIndex++;
                    // The local x is shifted by an amount chosen by xCenterMode before dividing by
                    // space: 1 adds nothing, -1 adds the whole row width, and any other value adds
                    // half of it, because the two extra terms sum to pokersWidth/2.
                    if (xCenterMode == 1)
                    {
                        fdownx = fdownx;
                    }
                    else if (xCenterMode == -1)
                    {
                        fdownx += pokersWidth;
                    }
                    else
                    {
                        fdownx = fdownx + (pokersWidth - (cellWidth - space)) / 2f + (cellWidth - space) / 2f;
                    }
                    // Example: space 30 and a shifted x of 70 give floor(70/30) = 2, the third
                    // card. Past the last card's left edge the index is clamped to the last card,
                    // and a negative shifted x gives a negative index that is ignored.
                    sindex = (int)(Math.Floor(fdownx / space));
                    if (sindex >= pokers.Length)
                    {
                        sindex = pokers.Length - 1;
                    }
                }

                // Acts when the pointer moves onto another card or the pressed state differs from
                // the state last forwarded; both values are stored before anything is dispatched.
                if (sindex != selectIndex||isDown!= lastDownMode)
                {
                    bool downChanged = isDown != lastDownMode;
                    selectIndex = sindex;
                    lastDownMode = isDown;
                    // While DragMgr reports a drag, nothing is forwarded, but the index and state
                    // are still recorded, so that press or release is not replayed afterwards.
                    if (!DragMgr.isDragging())
                    {
                        Debug.Log("clickSelectMode 当前选择牌索引：" + selectIndex);
                        // While held, only the card under the initial press is recorded.
                        if (selectIndex >= 0 && (!isDown || downChanged))
                        {
                            // When getOrderMode returns false, the index counts from the end of
                            // pokers, so index 0 maps to the last code.
                            if (getOrderMode())
                            {
                                onDownUpPoker(pokers[selectIndex], isDown);
                            }
                            else
                            {
                                onDownUpPoker(pokers[pokers.Length - selectIndex - 1], isDown);
                            }

                        }
                    }
                }
            }
            else 
            {
                // Sweep mode works only while the button is held. Each time the pointer reaches a
                // different card, that card is toggled once, so moving back onto a card already
                // passed toggles it again.
                if (isDown)
                {
                    downPoint = this.rectTransform.InverseTransformPoint(Input.mousePosition);
                    float fdownx = (float)downPoint.x;
                    int sindex = -1;
                    if (rectTransform.rect.Contains(downPoint))
                    {
                        tempIndex++;
                        if (xCenterMode == 1)
                        {
                            fdownx = fdownx;
                        }
                        else if (xCenterMode == -1)
                        {
                            fdownx += pokersWidth;
                        } else
                        { fdownx = fdownx + (pokersWidth - (cellWidth - space)) / 2f + (cellWidth - space) / 2f; }
                        sindex = (int)(Math.Floor(fdownx / space));
                        if (sindex >= pokers.Length)
                        {
                            sindex = pokers.Length - 1;
                        }
                    }

                    if (sindex != selectIndex)
                    {
                        selectIndex = sindex;
                        Debug.Log("当前选择牌索引：" + selectIndex);
                        if (selectIndex >= 0)
                        {
                            if (getOrderMode())
                            {
                                // Uses the same index-to-card mapping as clickSelectMode, but
                                // toggles directly instead of going through UIPokerSelectCenter.
                                onClickPoker(pokers[selectIndex]);
                            }
                            else
                            {
                                onClickPoker(pokers[pokers.Length - selectIndex - 1]);
                            }

                        }
                    }

                }
            }
        }
    }
}
