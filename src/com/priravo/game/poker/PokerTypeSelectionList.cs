/*
 * Tracks one selected poker type among the child objects of this PokerTypeList and moves an
 * optional marker onto the chosen child. In each frame with a left-mouse press, Update takes the
 * EventSystem's selected object and passes it to GameObjectUtils.getChildren with this object. If
 * that returns an object, Update routes it through onClick. External code selects through
 * setPokerTypeSelection instead. Both paths go through _setSection, which fires onSelect only when
 * the stored type actually changes, including the clear that loopMode allows when the current type
 * is chosen again.
 */
using UnityEngine;
using com.priravo.game.poker.core;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using com.priravo.utils;

namespace com.priravo.game.poker
{
    /// <summary>
    /// 牌型选择器，支持单选或多选
    /// </summary>
    public class PokerTypeSelectionList : PokerTypeList, IPokerTypeListSelection
    {

        [SerializeField]
        bool loopMode = false;

        [SerializeField]
        GameObject selectIcon;

        public OnEvent onSelect;

        PokerType currentSelectionPokerType;
        GameObject currentSelectonGameObject;

        void onClick(GameObject g)
        {
            // The clicked object is stored before _setSection, so updateSelectIcon moves the
            // marker to it even when loopMode has just cleared the type; the marker is then
            // hidden.
            currentSelectonGameObject = g;
            PokerType pType = getPokerTypeByGameObject(g);
            _setSection(pType);
            
            updateSelectIcon();
        }

        void updateSelectIcon()
        {
            if (selectIcon != null)
            {
                if (currentSelectonGameObject != null)
                {
                    selectIcon.transform.localPosition = currentSelectonGameObject.transform.localPosition;
                }
                selectIcon.SetActive(currentSelectionPokerType != null);
            }
        }

        /// <summary>
        /// Compares by reference. A different type replaces the current one and raises onSelect.
        /// The same type again does nothing unless loopMode is on, in which case it becomes null
        /// and onSelect still fires. Passing null while nothing is selected does nothing.
        /// </summary>
        void _setSection(PokerType pType)
        {
            if (currentSelectionPokerType != pType)
            {
                currentSelectionPokerType = pType;
               
                if (onSelect != null)
                {
                    onSelect();
                }
            }
            else
            {
                if (loopMode)
                {
                    currentSelectionPokerType = null;
                   
                    if (onSelect != null)
                    {
                        onSelect();
                    }

                }
            }

        }

        public void setPokerTypeSelection(PokerType selection)
        {
            _setSection(selection);
            // Only while a type remains selected, the first child whose type matches by reference
            // becomes the marker anchor; if no child matches, the previous anchor object is kept.
            if (currentSelectionPokerType != null)
            {
                foreach (Transform child in transform)
                {
                    if (getPokerTypeByGameObject(child.gameObject) == currentSelectionPokerType)
                    {
                        currentSelectonGameObject = child.gameObject;
                        break;
                    }
                }
            }
            updateSelectIcon();
        }

        public PokerType getSelectPokerType()
        {
            return currentSelectionPokerType;
        }

        public override void setPokerTypes(PokerType[] pokerTypes)
        {
            base.setPokerTypes(pokerTypes);

            // A null list drops the selection without raising onSelect; a non-null list keeps the
            // current type even if it is not among the new types.
            if (pokerTypes == null)
            {
                currentSelectionPokerType = null;
                updateSelectIcon();
            }
        }

        void Update()
        {
            if (pokerTypes == null||pokerTypes.Length==0)
            {
                return;
            }
            // Only the frame of the press counts, and only when the EventSystem currently has a
            // selected object.
            if (Input.GetMouseButtonDown(0)
                && EventSystem.current.currentSelectedGameObject != null
                )
            {
                GameObject eventObject
                    = EventSystem.current.currentSelectedGameObject;
                GameObject g = GameObjectUtils.getChildren(gameObject, eventObject);
                if (g != null)
                {
                    onClick(g);
                }
            }

        }

    }
}
