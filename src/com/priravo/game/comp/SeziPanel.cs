/*
 * Keeps a row of Sezi dice in step with SeziDataCenter. Start subscribes to its events and applies
 * the current UI state. State changes show or hide the panel, and a throw event rolls as many dice
 * as the data center's total. Each per-die data change shows that die's value or hides it.
 * sendStartThrowSezi can start the roll locally and asks the server for a throw; OnDestroy removes
 * the subscriptions.
 */
using UnityEngine;
using com.priravo.net;
using com.priravo.utils;
using com.priravo.game.poker;
using com.priravo.game.poker.message;

namespace com.priravo.game.comp
{
    public class SeziPanel : MonoBehaviour
    {
        [SerializeField]
        private Sezi[] seziArray;
        [SerializeField]
        private UIDisplayTagSwitch tagSwitch;

        void Start()
        {
            init();
            onUIStatChange();
        }
        void OnDestroy()
        {
            clear();
        }

        private void init()
        {
            // onDataRemove shares the change handler, which hides a die whose value is no longer
            // positive.
            SeziDataCenter.instance.onUIStatChange += onUIStatChange;
            SeziDataCenter.instance.onThrow += onThrow;
            SeziDataCenter.instance.onDataChange += onSeziDataChange;
            SeziDataCenter.instance.onDataRemove += onSeziDataChange;
        }

        private void clear()
        {
            SeziDataCenter.instance.onUIStatChange -= onUIStatChange;
            SeziDataCenter.instance.onThrow -= onThrow;
            SeziDataCenter.instance.onDataChange -= onSeziDataChange;
            SeziDataCenter.instance.onDataRemove -= onSeziDataChange;
        }

        private void onUIStatChange()
        {
            int stat = SeziDataCenter.instance.getUIStat();
            if (tagSwitch != null)
            {
                tagSwitch.showTag(stat);
            }
            // Deactivating does not call OnDestroy, so the subscriptions stay and a later non-zero
            // state can reactivate the panel.
            if (stat != 0)
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        private void onThrow()
        {
            int num = SeziDataCenter.instance.getThrowTotal();
            throwSeZi(num);
        }

        private void onSeziDataChange(int id)
        {
            try
            {
                // Die ids are 1-based: id 1 maps to seziArray[0]. Errors are caught and logged so
                // one bad update does not break the event dispatch.
                if (seziArray != null && id <= seziArray.Length)
                {
                    int num = SeziDataCenter.instance.getData(id);
                    // A positive value opens the die on that face; zero or below resets it to its
                    // ready look.
                    if (num > 0)
                    {
                        seziArray[id - 1].openSeZi(num);
                    }
                    else
                    {
                        seziArray[id - 1].hide();
                    }
                }
            }
            catch (System.Exception e)
            {
                GLog.error(e.ToString());
            }
        }

        public void sendStartThrowSezi(bool play)
        {
            if (play)
            {
                // Passing -1 rolls every die at once, before the server answers.
                throwSeZi(-1);
            }
            GameSocket.instance.send(new MsgOneInt(PokerProtocalCode.SEZI_THROW, SeziDataCenter.instance.getSendTag()));
        }

        public void throwSeZi(int seziTotalNum)
        {
            int i = 0;
            int endLen = seziArray.Length;

            // A positive total limits how many dice roll, counting from the start of the array.
            // Example: with 5 dice, a total of 3 rolls dice 0 to 2, and zero or a negative total
            // rolls all 5.
            if (seziTotalNum > 0)
            {
                endLen = Mathf.Min(endLen, seziTotalNum);
            }

            for (; i < endLen; i++)
            {
                seziArray[i].gameObject.SetActive(true);
                seziArray[i].throwSeZi();
            }
        }

        public void clearSezi()
        {
            // Resets and hides every die, whereas throwSeZi touches only the first endLen.
            for (int i = 0, num = seziArray.Length; i < num; i++)
            {
                seziArray[i].ready();
                seziArray[i].gameObject.SetActive(false);
            }
        }
    }
}
