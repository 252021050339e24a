/*
 * Edits per-colour roulette bets through NumberStep controls, one per colour index. The total
 * stake, betMoney, is the sum of all steppers times GameUnitConversion.moneyScale. It sets each
 * stepper's maximum, kept within the user's balance, and decides which action buttons show.
 * Changes in RouletteModel.colorBetDic push values back into the steppers, and sendBet turns each
 * stepper into a send or remove request through RouletteGameControler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game.roulette.message;
using com.priravo.gate.message;
using com.priravo.room.message;
using System.Collections;

namespace com.priravo.game.roulette
{
    public class BetPanel : MonoBehaviour
    {

        [SerializeField]
        private NumberStep[] numbers;
        [SerializeField]
        private Text money;
        [SerializeField]
        private Button confirmBtn;
        [SerializeField]
        private Button resetBtn;
        [SerializeField]
        private Button rebetsBtn;

        [SerializeField]
        private Button toBetsBtn;

        [SerializeField]
        private GameObject btnMask;

        /// <summary>
        /// When true, every manual stepper change is sent immediately instead of waiting for
        /// confirm.
        /// </summary>
        [SerializeField]
        private Boolean autoSend;
       

        /// <summary>
        /// Total stake in money units, recomputed from scratch on each stepper change.
        /// </summary>
        private float betMoney;

        void Start()
        {
            initEvnet(true);
            // Computes the starting total from the steppers without sending; initData then loads
            // the bets the model already holds.
            onValueChange(0, false);
            checkSetBtnStat();
            initData();
        }

        void OnDestroy()
        {
            initEvnet(false);
        }


        private void initData()
        {
            // Each bet's colour is passed as the key, because onColorBetDataChange uses one number
            // as both the dictionary key and the stepper index.
            MsgRouletteBet[] betInfoArr = RouletteModel.colorBetDic.getArray();
            if (betInfoArr != null)
            {
                if (betInfoArr.Length > 0)
                {
                    for (int i = 0, len = betInfoArr.Length; i < len; i++)
                    {
                        onColorBetDataChange(betInfoArr[i].color);
                    }
                }

            }

        }

        /// <summary>
        /// The same switch adds or removes every handler, so OnDestroy undoes exactly what Start
        /// set up.
        /// </summary>
        private void initEvnet(Boolean add)
        {
            for (int i = 0, len = numbers.Length; i < len; i++)
            {
                if (add)
                {
                    numbers[i].onChange += onValueChange;
                }
                else
                {
                    numbers[i].onChange -= onValueChange;
                }
            }

            if (add)
            {
                RouletteModel.colorBetDic.onDataChange += onColorBetDataChange;
                RouletteModel.colorBetDic.onDataRemove += onColorBetDataChange;
                RouletteGameControler.Instance.onConfirm += onConfirm;
                GameDataCenter.userDataCenter.onDataChange += onUserDataChange;
            }
            else
            {
                RouletteModel.colorBetDic.onDataChange -= onColorBetDataChange;
                RouletteModel.colorBetDic.onDataRemove -= onColorBetDataChange;
                RouletteGameControler.Instance.onConfirm -= onConfirm;
                GameDataCenter.userDataCenter.onDataChange -= onUserDataChange;
            }


        }

        private void onUserDataChange(int id)
        {
            // Only the current user's balance limits how much can still be staked, so other users'
            // changes are ignored.
            if (id == GameDataCenter.getUserID())
            {
                checkSetMaxMoney();
            }
        }

        private void onConfirm()
        {
            checkSetBtnStat();
        }

        private void onColorBetDataChange(int id)
        {
            // Ids past the stepper array are ignored, but the buttons are refreshed in every case.
            // Money is shown divided by moneyScale, e.g. with a scale of 100 a bet of 500 shows as
            // 5.
            if (id < numbers.Length)
            {
                MsgRouletteBet colorBet = RouletteModel.colorBetDic.getData(id);
                if (colorBet == null)
                {
                    numbers[id].foceSetValue(0);
                }
                else
                {
                    numbers[id].foceSetValue(colorBet.money / GameUnitConversion.moneyScale);
                }
            }
            checkSetBtnStat();
        }


        /// <summary>
        /// The mask covers the buttons while bets are confirmed. With nothing staked, only rebet
        /// can show, and only if lastBetDic has entries. A confirmed stake offers reset and toBets;
        /// an unconfirmed stake offers reset and confirm.
        /// </summary>
        private void checkSetBtnStat()
        {
            btnMask.SetActive(RouletteModel.isConfirm);
            if (betMoney == 0)
            {
                rebetsBtn.gameObject.SetActive(RouletteModel.lastBetDic.getCount() > 0);
                resetBtn.gameObject.SetActive(false);
                confirmBtn.gameObject.SetActive(false);
                toBetsBtn.gameObject.SetActive(false);
            }
            else if (RouletteModel.isConfirm)
            {
                rebetsBtn.gameObject.SetActive(false);
                resetBtn.gameObject.SetActive(true);
                confirmBtn.gameObject.SetActive(false);
                toBetsBtn.gameObject.SetActive(true);
            }
            else
            {
                rebetsBtn.gameObject.SetActive(false);
                resetBtn.gameObject.SetActive(true);
                confirmBtn.gameObject.SetActive(true);
                toBetsBtn.gameObject.SetActive(false);
            }
        }

        private IEnumerator recheck()
        {
            yield return new WaitForSeconds(1.0f);
            checkSetBtnStat();
        }

        /// <summary>
        /// Each stepper may rise by what the balance still covers. With a balance of 1000, a stake
        /// of 300 and a scale of 100 the remainder is 7, so a stepper at 2 gets a maximum of 9. If
        /// the stake already exceeds the balance, the remainder is negative and Mathf.Max keeps the
        /// maximum at the current value.
        /// </summary>
        private void checkSetMaxMoney()
        {
            MsgUserInfo mUser = GameDataCenter.getMyUser();
            if(mUser != null)
            {
                int i = 0, len = numbers.Length;
                float remainMoney = mUser.money - betMoney;
                float remanumMoney = remainMoney / GameUnitConversion.moneyScale;
                for ( ; i < len; i++)
                {
                    numbers[i].setMaxValue(Mathf.Max( numbers[i].getValue(), remanumMoney + numbers[i].getValue()));
                }
            }
        }

        private void onValueChange(float v, bool isMunal)
        {
            betMoney = 0;
            for (int i = 0, len = numbers.Length; i < len; i++)
            {
                betMoney += numbers[i].getValue() * GameUnitConversion.moneyScale;
            }
            checkSetMaxMoney();
            // isMunal separates user input from calls made in code, such as the one in Start.
            if (isMunal && autoSend)
            {
                sendBet();
            }
            checkSetBtnStat();
        }

        public void rebets()
        {
            RouletteGameControler.Instance.rebets();
        }

        public void confirm()
        {
            sendBet();
            RouletteGameControler.Instance.confirmBets();
        }

        public void unConfirm()
        {
            RouletteGameControler.Instance.unConfirmBets();
        }

        public void reset()
        {
            // Steppers are zeroed locally first, then the controller is asked to reset the bets.
            for (int i = 0, len = numbers.Length; i < len; i++)
            {
                numbers[i].foceSetValue(0);
            }
            RouletteGameControler.Instance.resetBets();
        }

        /// <summary>
        /// Runs the same balance and table-state checks as BetControler.sendBet, but stakes are
        /// absolute. Each positive stepper sets its colour's bet to value times moneyScale,
        /// truncated to int, and creates the bet if it is missing. A zero stepper removes an
        /// existing bet by its id. Only state 1 sends.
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
            }else
            {
               return;
            }

            MsgGameTableStat gameStat = GameTable.instance.getTableGameStat();
            if (gameStat != null)
            {
                if (gameStat.getGameStat() == 1)
                {
                    for (int i = 0, len = numbers.Length; i < len; i++)
                    {
                        float value = numbers[i].getValue() * GameUnitConversion.moneyScale;
                        if (value > 0)
                        {
                            MsgRouletteBet bet = RouletteModel.colorBetDic.getData(i);
                            if (bet == null)
                            {
                                bet = new MsgRouletteBet((int)(value), i);
                            }
                            else
                            {
                                bet.money = (int)(value);
                            }

                            RouletteGameControler.Instance.sendBet(bet);
                        }
                        else if (value == 0)
                        {
                            MsgRouletteBet bet = RouletteModel.colorBetDic.getData(i);
                            if (bet != null)
                            {
                                RouletteGameControler.Instance.removeBetSend(bet.id);
                            }
                        }
                    }
                    return;
                } else
                {
                    Alert.alert(GlobalLgConfig.ALERT_CURRENT_STAT_CANT_BET);
                }
            }

        }
    }
}
