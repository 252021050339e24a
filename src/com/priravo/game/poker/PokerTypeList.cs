/*
 * Lays out an array of PokerType values as child objects, one per type. updateShow reuses existing
 * children by index, creates more from the cell factory or the pokerTypeShowItem prefab, records
 * which type each child shows and passes the type to its PokerTypeItem or, failing that, its
 * AbstractPokerList. Children beyond the number of types are unmapped and returned to the pool or
 * destroyed. Subclasses hook in through matchChild and setChildPokers.
 */
using com.priravo.game.poker.core;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker
{
    public class PokerTypeList : AbstractPokerTypeList
    {
        [SerializeField]
        PokerCellType pokerCellType;

        /**
         * 新的大牌张逻辑必须要改实例池 每个子物体必须要有这个脚本PokerTypeItem;
         * 用这个属性来接收其他物体 废弃;
         * */
        [SerializeField]
        GameObject pokerTypeShowItem;

        /// <summary>
        /// False shows the types in reverse order.
        /// </summary>
        [SerializeField]
        bool order;

        /// <summary>
        /// When true, matchChild is called for each shown child.
        /// </summary>
        [SerializeField]
        bool autoMatchRect;

        LayoutGroup layoutGroup;

        Vector2 downPoint;

        /// <summary>
        /// Which PokerType each child transform currently shows; read by getPokerTypeByGameObject.
        /// </summary>
        Dictionary<Transform, PokerType> list2PokerType = new Dictionary<Transform, PokerType>();

        protected override void init()
        {
            base.init();
            layoutGroup = GetComponent<LayoutGroup>();
        }

        void setT2P(Transform t,PokerType p)
        {
            if (list2PokerType.ContainsKey(t))
            {
                list2PokerType[t] = p;
            }
            else 
            {
                list2PokerType.Add(t, p);
            }
        }

        void removeT(Transform t)
        {
            list2PokerType.Remove(t);
        }

        protected PokerType getPokerTypeByGameObject(GameObject g)
        {
            // Null when the object's transform has no entry or its entry is null.
            PokerType p = null;
            if (list2PokerType.ContainsKey(g.transform))
            {
                p = list2PokerType[g.transform];
                if (p != null)
                {
                    return p;
                }
            }
            return null;
        }

        public override void setPokerTypes(PokerType[] pokerTypes)
        {
            base.setPokerTypes(pokerTypes);
            updateShow();
        }

        public override void updateShow()
        {
            Transform pokerTransform = null;
            GameObject pokerGameObject = null;
            int i = 0;
            int childCount = transform.childCount;
            // A null array shows nothing, so every existing child is removed below.
            if (pokerTypes != null)
            {
                for (int max_i = pokerTypes.Length; i < max_i; i++)
                {
                    PokerType pokerTypeIdle;
                    if (order)
                    {
                        pokerTypeIdle = pokerTypes[i];
                    }
                    else 
                    {
                        // With three types and order false, children 0, 1 and 2 show types 2, 1
                        // and 0.
                        pokerTypeIdle = pokerTypes[max_i - i - 1];
                    }
                    if (i < childCount)
                    {
                        pokerTransform = transform.GetChild(i);
                        pokerGameObject = pokerTransform.gameObject;
                    }
                    else
                    {
                        // New children are parented here and reset to unit scale.
                        pokerGameObject = getNewChild();
                        pokerTransform = pokerGameObject.transform;
                        pokerTransform.SetParent(transform);
                        pokerTransform.localScale = Vector3.one;
                    }
                    PokerTypeItem pokerTypeItem = pokerGameObject.GetComponent<PokerTypeItem>();
                    // A child with neither component is kept but gets no type and no mapping.
                    if (pokerTypeItem != null)
                    {
                        setT2P(pokerTransform, pokerTypeIdle);
                        setChildPokers(pokerTypeItem, pokerTypeIdle);
                    }
                    else
                    {
                        AbstractPokerList abstractPokerList = pokerGameObject.GetComponent<AbstractPokerList>();
                        if (abstractPokerList != null)
                        {
                            setT2P(pokerTransform, pokerTypeIdle);
                            setChildPokers(abstractPokerList, pokerTypeIdle);
                        }
                    }
                    if (autoMatchRect)
                    {
                        matchChild(pokerGameObject);
                    }
                }
            }
            // i now equals the number of types shown, so 5 children and 3 types remove children 3
            // and 4. All are collected before any is returned, so a child moved by backToPool
            // can't shift the GetChild indices still being read; the leading null slots are
            // ignored by backToPool.
            GameObject[] removes = new GameObject[childCount];
            for (; i < childCount; i++)
            {
                pokerTransform = transform.GetChild(i);
                removeT(pokerTransform);
                removes[i] = pokerTransform.gameObject;
            }
            for (i = 0; i < childCount; i++)
            {
                backToPool(removes[i]);
            }
            if (layoutGroup != null)
            {
                layoutGroup.useGUILayout = true;
            }
        }

        protected virtual void matchChild(GameObject g)
        {
            
        }

        protected virtual void setChildPokers(AbstractPokerList pokerList, PokerType pType)
        {
            pokerList.setPokers(pType.pokers);
        }

        protected virtual void setChildPokers(PokerTypeItem pts, PokerType pType)
        {
            pts.setPokerType(pType);
        }

        GameObject getNewChild()
        {
            // The factory is used only when a cell type is chosen, the factory can build type
            // lists and it returns an instance; otherwise pokerTypeShowItem is cloned.
            if (pokerCellType != PokerCellType.NONE && PokerCellFactory.getTypeListFacAble())
            {
                PokerCellInstancePoolChild child = PokerCellFactory.GetFactory().newTypeListInstance(pokerCellType);
                if (child != null)
                {
                    return child.gameObject;
                }
            }
            return Instantiate(pokerTypeShowItem);
        }

        void backToPool(GameObject cell)
        {
            // Destroys the object unless it has a pool component whose backPool accepts it.
            if (cell != null)
            {
                PokerCellInstancePoolChild instCell = cell.GetComponent<PokerCellInstancePoolChild>();
                if (instCell != null && instCell.backPool())
                {
                    return;
                }
                GameObject.Destroy(cell);
            }
        }


    }
}
