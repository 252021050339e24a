/*
 * Maps an integer stat to the interactable state of a set of buttons. setData stores the value,
 * and each button is enabled only when every bit of its paired mask in statButtonStats is also set
 * in the value. Subclasses can override setGameObjectAble to change what enabling does, or clear
 * buttonShowMode to disable every button.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.ui
{
    /// <summary>
    /// 状态控制显示工具接口基类
    /// </summary>
   public class UIButtonStatShow: MonoBehaviour
   {
        /// <summary>
        /// 状态按钮集
        /// </summary>
        [SerializeField]
        Button[] statButtons;

        /// <summary>
        /// 状态按钮对应的按钮状态
        /// </summary>
        [SerializeField]
        int[] statButtonStats;

        protected int data;

        public virtual void setData(int value)
        {
            data = value;
            updateShow();
        }

        private void updateShow()
        {
            if (statButtons!=null)
            {
                for (int i = 0, n = statButtons.Length; i < n; i++)
                {

                    GLog.log(data + " <==== data  buttonStat[i]: " + statButtonStats[i]);

                    // Example: data 6 with mask 4 enables the button, and with mask 9 it does not;
                    // a mask of 0 always passes. statButtonStats is indexed alongside statButtons,
                    // so it needs at least as many entries.
                    setGameObjectAble(statButtons[i], buttonShowMode&&(data& statButtonStats[i]) == statButtonStats[i]);

                }
            }
        }

        protected bool buttonShowMode = true;

        protected virtual void setGameObjectAble(Button btn,bool able)
        {
            if (btn!=null)
            {
                btn.interactable =  able;
                
            }
            
        }

    }
}
