/*
 * Shows the diZhu money, formatted by GameUnitConversion, and the current bei multiplier from
 * GameDdz, refreshed once at Start and again on every onDdzDataChange event.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.ddz.ui
{
    public class JiFenBanUI : MonoBehaviour
    {
        [SerializeField] private Text dizhuText;
        [SerializeField] private Text beishuText;
        public JiFenBanUI()
        {
        }
        // Use this for initialization
        void Start()
        {
            GameDdz.instance.onDdzDataChange += ddzDataChange;
            ddzDataChange();
        }

        void OnDestroy()
        {
            GameDdz.instance.onDdzDataChange -= ddzDataChange;
        }

        private void ddzDataChange()
        {
            dizhuText.text = GameUnitConversion.getMoneyString(GameDdz.instance.getDizhuMoney());
            beishuText.text = GameDdz.instance.getCurrentBeiShu() + "";
        }
    }
}
