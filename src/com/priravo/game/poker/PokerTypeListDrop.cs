/*
 * Lets the player move single cards between the groups of a PokerTypeList by drag and drop. On
 * each drop reported by DragMgr it checks that a card cell was dragged out of a PokerTypeItem
 * inside pokerTypeList, removes the card from that group and either inserts it into the group
 * under the drop target, placed by pointer position, or, when dropped on this object, adds it as a
 * new one-card group. Emptied groups are removed and the list reset; otherwise only the two items
 * are redrawn.
 */
using com.priravo.game.poker.core;
using UnityEngine;

namespace com.priravo.game.poker
{
    public class PokerTypeListDrop : MonoBehaviour
    {
        [SerializeField]
        AbstractPokerTypeList pokerTypeList;

        void Start () 
        {
            if (pokerTypeList == null) 
            {
                pokerTypeList = GetComponent<AbstractPokerTypeList>();
            }
            // The handler is removed in OnDestroy, so the event no longer calls this component
            // after it is destroyed.
            DragMgr.onDropEvent += onDrop;	
		}

        private void OnDestroy()
        {
            DragMgr.onDropEvent -= onDrop;
        }

        void onDrop(GameObject dragObject, GameObject dropToObject) 
        {
            if (dragObject == null || dropToObject == null) 
            {
                return;
            }
            if (pokerTypeList != null)
            {
                PokerTypeItem dragOwnPokerTypeShowItem = null;
                PokerTypeItem dropOwnPokerTypeShowItem = null;
                // Drops on inactive objects are ignored.
                if (!dropToObject.activeSelf)
                {
                    return;
                }
                AbstractPokerCell dragCell = dragObject.GetComponent<AbstractPokerCell>();
                if (dragCell == null)
                {
                    return;
                }
                // The dragged cell's direct parent must be a PokerTypeItem inside pokerTypeList's
                // hierarchy; drags from elsewhere are ignored.
                dragOwnPokerTypeShowItem = dragObject.transform.parent.gameObject.GetComponent<PokerTypeItem>();
                if (dragOwnPokerTypeShowItem == null || !dragOwnPokerTypeShowItem.transform.IsChildOf(pokerTypeList.transform))
                {
                    return;
                }
                // Dropped on a card, the target is that card's parent item; otherwise the drop
                // object itself must be an item.
                AbstractPokerCell chd = dropToObject.GetComponent<AbstractPokerCell>();
                if (chd != null)
                {
                    dropOwnPokerTypeShowItem = dropToObject.transform.parent.gameObject.GetComponent<PokerTypeItem>();
                }
                else
                {
                    dropOwnPokerTypeShowItem = dropToObject.gameObject.GetComponent<PokerTypeItem>();
                }
                PokerType dragPokerType = dragOwnPokerTypeShowItem.getPokerType();
                short[] dragPokers = new short[] { dragCell.getPokerCode() };
                if (dropOwnPokerTypeShowItem != null)
                {
                    PokerType dropPokerType = dropOwnPokerTypeShowItem.getPokerType();
                    bool front;
                    Vector3 mouseLocalPoint = dropToObject.transform.InverseTransformPoint(Input.mousePosition);
                    RectTransform dropToRectTransform = (RectTransform)dropToObject.transform;
                    // front is true when the pointer, in the target's local space, lies below the
                    // centre of the target's rect.
                    front = dropToRectTransform.rect.center.y > mouseLocalPoint.y;
                    GLog.log(" dropMousePoint:" + mouseLocalPoint +" rect:" + dropToRectTransform.rect +" before:" + front);
                    // The card leaves the source group's array before it is added elsewhere, so it
                    // is never in two groups.
                    dragPokerType.pokers = PokerUtils.getSubPokers(dragPokerType.pokers, dragPokers);
                    bool lastIsEmpty = (dragPokerType.pokers == null || dragPokerType.pokers.Length == 0);
                    if (chd != null)
                    {
                        // Dropped on a card: inserted next to that card's code, on the side chosen
                        // by front.
                        dropPokerType.pokers = PokerUtils.insertPokers(dropPokerType.pokers, dragPokers, chd.getPokerCode(),front);
                    }
                    else
                    {
                        // Dropped on an item: appended when the pointer is at or above the centre,
                        // prepended when below.
                        if (!front)
                        {
                            dropPokerType.pokers = PokerUtils.mergePokers(dropPokerType.pokers, dragPokers);
                        }
                        else 
                        {
                            dropPokerType.pokers = PokerUtils.mergePokers(dragPokers, dropPokerType.pokers);
                        }
                    }
                    bool resetShow = false;
                    PokerType[] currentTypes = pokerTypeList.getPokerTypes();
                    // If the source group emptied and removeEmpty returns a different array, the
                    // whole list is reset; otherwise the two items are redrawn in place.
                    if (lastIsEmpty && currentTypes != null) 
                    {
                        PokerType[] nonEmptyTypes = PokerTypeUtils.removeEmpty(currentTypes);
                        if (nonEmptyTypes != currentTypes) 
                        {
                            pokerTypeList.setPokerTypes(nonEmptyTypes);
                            resetShow = true;
                        }
                    }
                    if (!resetShow)
                    {
                        dragOwnPokerTypeShowItem.updateShow();
                        dropOwnPokerTypeShowItem.updateShow();
                    }
                }
                else if (dropToObject == this.gameObject)
                {
                    // Dropped on this object: the card becomes a new one-card group merged onto
                    // the list, and an emptied source group is removed before the list is reset.
                    dragPokerType.pokers = PokerUtils.getSubPokers(dragPokerType.pokers, dragPokers);
                    bool lastIsEmpty = (dragPokerType.pokers == null || dragPokerType.pokers.Length == 0);

                    PokerType[] types = pokerTypeList.getPokerTypes();
                    PokerType newType = new PokerType();
                    newType.pokers = dragPokers;
                    types = PokerTypeUtils.merge(types, new PokerType[] { newType });
                    if (lastIsEmpty)
                    {
                        PokerType[] nonEmptyTypes = PokerTypeUtils.removeEmpty(types);
                        pokerTypeList.setPokerTypes(nonEmptyTypes);
                    }
                    else
                    {
                        pokerTypeList.setPokerTypes(types);
                    }
                }
            }
        }
    }
}
