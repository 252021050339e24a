/*
 * Builds a cascade of selection lists of PokerType combinations that can be formed from the hand
 * together with chiPoker. Each level lists the combinations ZipaiChiBipaiUtils finds. Picking one
 * removes its cards from the hand. If the remaining cards still hold one the same as the claimed
 * card, a child selector is cloned beside this one, listing combinations for the cards
 * findFirstSame returns. When no further level applies, the chain of picks from the top down is
 * raised through the root's onSelectEvent. Children share the root reference and carry the earlier
 * picks in parents.
 */
using com.priravo.game.poker.core;
using System;
using UnityEngine;

namespace com.priravo.game.poker.zipai
{
    public class UIChiBiSelector : MonoBehaviour
    {
        [SerializeField]
        private PokerTypeSelectionList pokerTypeList;

        /// <summary>
        /// The prefab cloned for the next level; each clone uses its own childSelector for the
        /// level after that.
        /// </summary>
        [SerializeField]
        private UIChiBiSelector childSelector;

        /// <summary>
        /// showSize, space and minSize are layout widths: the width per listed combination, the gap
        /// before a child, and the minimum width.
        /// </summary>
        [SerializeField]
        private int showSize = 35;

        [SerializeField]
        private int space = 50;

        [SerializeField]
        private int minSize = 180;

        private RectTransform thisRT;

        private short[] handPokers;

        private short[] chiPoker;

        private PokerSort ps;

        /// <summary>
        /// The topmost selector in the chain, or null on the root itself.
        /// </summary>
        private UIChiBiSelector root;

        /// <summary>
        /// The combinations already picked at higher levels, in order; null at the root.
        /// </summary>
        private PokerType[] parents;

        private UIChiBiSelector child;

        private int pokerTypeNum;

        public OnSelect onSelectEvent;

        private void Start()
        {
            thisRT = GetComponent<RectTransform>();
            if (pokerTypeList == null)
            {
                pokerTypeList = GetComponent<PokerTypeSelectionList>();
            }
            if (pokerTypeList != null)
            {
                pokerTypeList.onSelect += onSelect;
            }
        }

        private void OnDestroy()
        {
            if (pokerTypeList != null)
            {
                pokerTypeList.onSelect -= onSelect;
            }
        }

        private void onSelect()
        {
            PokerType selectPokerType = pokerTypeList.getSelectPokerType();
            onSelect(selectPokerType);
        }

        private void onSelect(PokerType pType)
        {
            if (pType != null && handPokers != null)
            {
                short[] subPokers = PokerUtils.getSubPokers2(handPokers, pType.pokers);
                PokerType[] array = PokerTypeUtils.merge(parents, new PokerType[1] { pType });
                // When cards remain and one of them matches chiPoker under ps, the cards found for
                // chiPoker[0] become the next level's claimed cards and are removed from the rest.
                // Example: picks A at the root and B at the child give the chain parents plus
                // pick, [A, B].
                if (subPokers != null && PokerUtils.contianerSame(subPokers, chiPoker, ps))
                {
                    short[] pokers = PokerUtils.findFirstSame(subPokers, chiPoker[0], ps);
                    subPokers = PokerUtils.getSubPokers(subPokers, pokers);
                    PokerType[] allChiAblePokerTypes = ZipaiChiBipaiUtils.getAllChiAblePokerTypes(subPokers, pokers, ps);
                    if (allChiAblePokerTypes != null)
                    {
                        makeChildList(array, subPokers, allChiAblePokerTypes, pokers);
                        return;
                    }
                }
                // Children forward the chain to the root, so subscribers only need to listen on
                // the root's onSelectEvent.
                if (root != null)
                {
                    root.dispatchSelectChainEvent(array);
                }
                else
                {
                    dispatchSelectChainEvent(array);
                }
            }
        }

        private void dispatchSelectChainEvent(PokerType[] chain)
        {
            if (onSelectEvent != null)
            {
                onSelectEvent(chain);
            }
        }

        private void tryGetRT()
        {
            if (thisRT == null)
            {
                thisRT = GetComponent<RectTransform>();
            }
        }

        private void makeChildList(PokerType[] chain, short[] pokers, PokerType[] cTypes, short[] samePoker)
        {
            tryGetRT();
            clearChild();
            // The clone is parented to this selector, so destroying the direct child also removes
            // every level nested below it.
            child = UnityEngine.Object.Instantiate(childSelector);
            child.name = "child";
            if (child != null)
            {
                child.transform.SetParent(base.transform);
                child.transform.localScale = Vector3.one;
                // Example: pivot x 1, showSize 35, 4 combinations, minSize 180 and space 50 give
                // max(140, 180) + 50 = 230, times -1, so the child sits at x = -230.
                child.transform.localPosition = getChildLoc();
            }
            child.setPokers(pokers, samePoker, ps, chain, (root != null) ? root : this, cTypes);
        }

        private Vector3 getChildLoc()
        {
            int num = 0;
            // A pivot other than 0, 0.5 or 1 leaves the multiplier at 0, which places the child on
            // top of this selector.
            if (thisRT.pivot.x == 0.5)
            {
                num = 0;
            }
            else if (thisRT.pivot.x == 1.0)
            {
                num = -1;
            }
            else if (thisRT.pivot.x == 0.0)
            {
                num = 1;
            }
            return new Vector3((float)((Mathf.Max(showSize * pokerTypeNum, minSize) + space) * num), 0f, 0f);
        }

        private void resize()
        {
            // Example: 6 combinations give 35 * 6 + 50 = 260, above the 180 minimum, while 2
            // combinations give 120, which is raised to 180.
            int num = Mathf.Max(showSize * pokerTypeNum + 50, minSize);
            thisRT.sizeDelta = new Vector2(num, thisRT.sizeDelta.y);
        }

        private void clearChild()
        {
            if (child != null)
            {
                UnityEngine.Object.Destroy(child.gameObject);
                child = null;
            }
        }

        /// <summary>
        /// Called by UIZipaiChiBiReset when it is disabled and by the controller after a selection.
        /// </summary>
        public void close()
        {
            clearChild();
            pokerTypeList.setPokerTypes(null);
            base.gameObject.SetActive(false);
        }

        /// <summary>
        /// The entry point for the root: it strips the cards removeTi and removeKan take out, then
        /// starts with no parents and no root.
        /// </summary>
        public void setPokers(short[] handPokers, short[] chiPoker, PokerSort ps)
        {
            handPokers = ZipaiChiBipaiUtils.removeTi(handPokers, ps);
            handPokers = ZipaiChiBipaiUtils.removeKan(handPokers, ps);
            setPokers(handPokers, chiPoker, ps, null, null);
        }

        private void setPokers(short[] handPokers, short[] chiPoker, PokerSort ps, PokerType[] parents, UIChiBiSelector root)
        {
            setPokers(handPokers, chiPoker, ps, parents, root, ZipaiChiBipaiUtils.getAllChiAblePokerTypes(handPokers, chiPoker, ps));
        }

        /// <summary>
        /// Stores this level's state and clears any existing child. The selector hides itself when
        /// pTypes is null, so callers can open it without checking first.
        /// </summary>
        private void setPokers(short[] handPokers, short[] chiPoker, PokerSort ps, PokerType[] parents, UIChiBiSelector root, PokerType[] pTypes)
        {
            this.handPokers = handPokers;
            this.chiPoker = chiPoker;
            this.ps = ps;
            this.parents = parents;
            this.root = root;
            pokerTypeNum = ((pTypes != null) ? pTypes.Length : 0);
            pokerTypeList.setPokerTypes(pTypes);
            clearChild();
            if (pTypes == null)
            {
                base.gameObject.SetActive(false);
                return;
            }
            tryGetRT();
            resize();
            base.gameObject.SetActive(true);
        }
    }
}
