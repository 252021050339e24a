/*
 * Splits an amount across a row of chip stacks greedily. Each BetNumberShower, in array order,
 * takes as many chips of its own value as fit in the remainder, capped at its maximum. Every stack
 * after the remainder reaches zero is emptied.
 */
using UnityEngine;
using com.priravo.game;

namespace com.priravo.comps
{
    public class BetGroup : MonoBehaviour
    {

        [SerializeField]
        private BetNumberShower[] betGroup;
        [SerializeField]
        private int money;
        private int lastMoney;

        void Start()
        {
            setMoney(money);
        }

        public void setMoney(int money)
        {
            // lastMoney starts at 0, so setMoney(0) from Start does nothing and the stacks keep
            // their own initial values.
            if (lastMoney != money)
            {
                this.money = money;
                int len = betGroup.Length;
                int remainMoney = money;

                for (int i = 0, num = len; i < num; i++)
                {
                    if (remainMoney > 0)
                    {
                        // Example with stacks worth 1000, 100 and 10, each capped at 10: 1250
                        // gives 1 chip, then 2 from the 250 left, then 5 from the 50 left. Any
                        // remainder smaller than the last stack's value stays unshown.
                        int betMoney = betGroup[i].getBetMoney();
                        int bet = remainMoney / betMoney;
                        bet = System.Math.Min(bet, betGroup[i].getMaxBet());

                        betGroup[i].setBet(bet);
                        remainMoney -= bet * betMoney;
                    }
                    else
                    {
                        betGroup[i].setBet(0);
                    }
                }
                lastMoney = money;
            }
        }

        public int getMoney()
        {
            return money;
        }
    }
}
