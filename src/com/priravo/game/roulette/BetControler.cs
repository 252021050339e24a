/*
 * Places roulette bets by clicking 3D objects. Each left click is raycast from the main camera: a
 * hit on a colour point adds the chosen chip amount to that colour's bet and sends it, and a hit
 * on a chip button selects a new amount. The chip buttons' Animators highlight the chosen amount,
 * and changes in RouletteModel.colorBetDic refresh the matching BetGroup totals. initEvnet adds
 * the subscriptions in Start and removes them in OnDestroy.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game.roulette.message;
using com.priravo.comps;
using com.priravo.gate.message;
using com.priravo.room.message;

namespace com.priravo.game.roulette
{
    public class BetControler : MonoBehaviour
    {

        [SerializeField]
        private Transform zhumaContianer;

        /// <summary>
        /// A point's array position is the colour number used for bets and for the BetGroup
        /// display.
        /// </summary>
        [SerializeField]
        private GameObject[] colorPoints;
        [SerializeField]
        private BetGroup[] colorBetGroups;

        /// <summary>
        /// Parallel to betSizeMoneyGroup: each button selects the amount at the same index, so the
        /// money array needs at least as many entries.
        /// </summary>
        [SerializeField]
        private GameObject[] betSizeBtnGroup;

        [SerializeField]
        private int[] betSizeMoneyGroup;

        /// <summary>
        /// Amount added per colour click; the button whose amount equals it is highlighted.
        /// </summary>
        private int betMoney = 100;


        void Start()
        {
            initEvnet(true);
            checkBetBtnStat();
        }

        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                Ray m_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit m_raycastHit;
                // Only objects with 3D physics colliders are reported by this raycast.
                if (Physics.Raycast(m_ray, out m_raycastHit))
                {
                    GameObject go = m_raycastHit.collider.gameObject;
                    GLog.log(m_raycastHit.collider.ToString());
                    int i = 0, ilen = colorPoints.Length;
                    GameObject colorPoint = null;
                    int color = -1;
                    for (; i < ilen; i++)
                    {
                        if (colorPoints[i] == go)
                        {
                            colorPoint = go;
                            color = i;
                            break;
                        }
                    }

                    // After the break, i equals color, so the lookup reads this colour's existing
                    // bet. An existing 300 with a chosen 100 is sent as 400; a first bet starts
                    // from 0 and is sent as 100.
                    if (colorPoint != null)
                    {
                        MsgRouletteBet bet = RouletteModel.colorBetDic.getData(i);
                        if (bet == null)
                        {
                            bet = new MsgRouletteBet(0, color);
                        }
                        bet.money += betMoney;
                        RouletteGameControler.Instance.sendBet(bet);

                        GLog.log("下注" + bet.money + " color:" + color );

                    }
                    else
                    {
                        // A hit on neither a colour nor a chip button leaves betMoney as it is,
                        // but the highlights are still refreshed.
                        i = 0;
                        ilen = betSizeBtnGroup.Length;
                        for (; i < ilen; i++)
                        {
                            if (go == betSizeBtnGroup[i])
                            {
                                betMoney = betSizeMoneyGroup[i];
                                break;
                            }
                        }
                        checkBetBtnStat();
                    }
                }
            }
        }

        /// <summary>
        /// If no entry matches betMoney, every button's Animator is set to not shown.
        /// </summary>
        private void checkBetBtnStat()
        {
            
            for (int i = 0, len = betSizeBtnGroup.Length; i < len; i++)
            {
                if (betMoney == betSizeMoneyGroup[i])
                {

                    betSizeBtnGroup[i].GetComponent<Animator>().SetBool("show", true);
                }
                else
                {
                    betSizeBtnGroup[i].GetComponent<Animator>().SetBool("show", false);
                }
            }
        }

        void OnDestroy()
        {
            initEvnet(false);
        }

        private void initEvnet(Boolean add)
        {
            if (add)
            {
                RouletteModel.colorBetDic.onDataChange += onColorBetDataChange;
                RouletteModel.colorBetDic.onDataRemove += onColorBetDataChange;
            }
            else
            {
                RouletteModel.colorBetDic.onDataChange -= onColorBetDataChange;
                RouletteModel.colorBetDic.onDataRemove -= onColorBetDataChange;
            }
        }


        private void onColorBetDataChange(int id)
        {
            // Only the upper bound is checked; a removed entry reads as null and shows 0.
            if (id < colorBetGroups.Length)
            {
                MsgRouletteBet colorBet = RouletteModel.colorBetDic.getData(id);
                if (colorBet == null)
                {
                    colorBetGroups[id].setMoney(0);
                }
                else
                {
                    colorBetGroups[id].setMoney(colorBet.money);
                }
            }
        }



        /// <summary>
        /// Returns without an alert when there is no user data, and alerts if the chosen amount
        /// exceeds the balance. It then checks the table state: state 1 passes, any other state
        /// raises the cannot-bet alert, and a missing state does nothing.
        /// </summary>
        public void sendBet()
        {

            MsgUserInfo mUser = GameDataCenter.getMyUser();
            if (mUser != null)
            {
                if (betMoney > mUser.money)
                {
                    Alert.alert(GlobalLgConfig.ALERT_NO_BET_MONEY);
                    return;
                }
            }
            else
            {
                return;
            }

            MsgGameTableStat gameStat = GameTable.instance.getTableGameStat();
            if (gameStat != null)
            {
                if (gameStat.getGameStat() == 1)
                {
                    return;
                }
                else
                {
                    Alert.alert(GlobalLgConfig.ALERT_CURRENT_STAT_CANT_BET);
                }
               
            }

        }
    }

  
}
