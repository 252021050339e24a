/*
 * Shows a stack of chip objects for a count. setBet clamps the count to maxBet and adds or
 * destroys child copies of the bet prefab to match, placing each new chip betHeight above the one
 * below. getMoney and getBetMaxMoney multiply counts by the value of one chip.
 */
using UnityEngine;

namespace com.priravo.comps
{
    public class BetNumberShower : MonoBehaviour
    {
        [SerializeField]
        private GameObject bet;
        [SerializeField]
        private float betHeight = 0.004f;
        [SerializeField]
        private int value;
        [SerializeField]
        private int betMoney = 100;
        [SerializeField]
        private int maxBet = 10;

        private int lastValue;

        void Start()
        {
            // If setBet was already called before Start, the serialized value is not applied over
            // it.
            if (lastValue == 0)  //没有被赋过值
            {
                setBet(value);
            }
        }

        public int getMoney()
        {
            return betMoney * value;
        }

        public int getBetMoney()
        {
            return betMoney;
        }

        public int getMaxBet()
        {
            return maxBet;
        }
        public void setMaxBet(int bet)
        {
            maxBet = bet;
        }

        public int getBetMaxMoney()
        {
            return maxBet * betMoney;
        }

        public int getBet()
        {
            return value;
        }

        public void setBet(int value)
        {
            if (value > maxBet)
            {
                value = maxBet;
            }
            // lastValue is the number of chips currently built, so only the difference is added or
            // removed.
            if (lastValue != value)
            {
                this.value = value;
                int i = lastValue;
                int num = this.value;
                if (this.value > lastValue)
                {
                    for (; i < num; i++)
                    {
                        GameObject bet = Instantiate(this.bet);
                        bet.transform.SetParent(transform);
                        bet.transform.localScale = Vector3.one;
                        Vector3 loc = Vector3.zero;
                        // Chip i sits at height betHeight * i, so chip 0 is at the stack's origin.
                        loc.y = betHeight * i;
                        bet.transform.localPosition = loc;
                    }
                }
                else
                {
                    // Removes children from index lastValue-1 down to the new count. Example:
                    // going from 5 chips to 2 destroys indices 4, 3 and 2. This relies on the
                    // chips being the only children, in build order. Destroy takes effect at the
                    // end of the frame, so indices stay valid during the loop.
                    while ((i--) > num)
                    {
                        Transform child = transform.GetChild(i);
                        if (child != null)
                        {
                            Destroy(child.gameObject);
                        }
                    }
                }
                lastValue = this.value;
            }
        }
    }
}
