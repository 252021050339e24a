/*
 * Shows status flags. setData stores a bit mask and shows or hides the whole object depending on
 * playingBit. Each entry of statObjects is then set active or not by testing its matching statBits
 * entry against the mask. showModes or showMode decides whether a present bit means shown or
 * hidden.
 */
using UnityEngine;
using com.priravo.game.poker.ui;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.ui
{
    /// <summary>
    ///状态显示
    /// </summary>
    /// 
    public class UIStatShow : MonoBehaviour
    {
        [SerializeField]
        protected GameObject[] statObjects;
        [SerializeField]
        protected int[] statBits;
        [SerializeField]
        private bool showMode;
        [SerializeField]
        private bool[] showModes;
        [SerializeField]
        private int playingBit = 4;
        protected bool buttonShowMode = true;
        protected int data;


        public virtual void setData(int value)
        {
            this.data = value;
            // With playingBit 4, data 5 (5 & 4 = 4) shows the object and updates the flags, while
            // data 2 hides it. When this test passes but data is 0 or below, the object keeps its
            // current state.
            if (this.playingBit == 0 || ((data & playingBit) > 0))
            {
                if (data > 0)
                {
                    gameObject.SetActive(true);
                    updateShow();
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        private void updateShow()
        {
            if (this.statObjects != null)
            {
                for (int i = 0, l = statObjects.Length; i < l; i++)
                {
                    // statBits needs an entry for each statObject; a 0 entry matches any mask, and
                    // buttonShowMode false makes every flag count as absent.
                    this.setGameObjectAble(this.statObjects[i], this.buttonShowMode && (this.data & this.statBits[i]) == this.statBits[i], i);
                }
            }
        }

        protected virtual void setGameObjectAble(GameObject gObj, bool able, int index)
        {
            if (gObj != null)
            {
                gObj.SetActive(getShowMode(able, index));
            }
        }
        protected virtual bool getShowMode(bool able, int index)
        {
            if (this.showModes != null && this.showModes.Length > index)
            {
                return this.showModes[index] == able;
            }
            // With the default showMode false, an object is active when its bit is absent; set it
            // to true to show objects whose bit is present.
            return able == this.showMode;
        }
    }
}
