/*
 * Keeps two persisted UI switches, for buying and for WeChat login, in one shared object that
 * reads them from PlayerPrefs when created, and raises events when they are set.
 */
using UnityEngine;
using com.priravo.game;

namespace com.priravo.game
{
    public class GameUISetActive
    {
        public static readonly GameUISetActive instance = new GameUISetActive();

        public OnEvent onWeixinLoginModeChange;
        public OnEvent onBuyModeChage;
        /// <summary>
        /// Declared here but not raised by this class.
        /// </summary>
        public OnEvent onGpsModeChage;

        private bool _BuyOn = false;
        private bool _weixinOn = false;

        public GameUISetActive()
        {
            init();
        }

        public void init()
        {
            // Stored as 1 for on, so a missing key means off, the opposite of GameSetting's
            // encoding.
            _BuyOn = PlayerPrefs.GetInt("BuyActive") == 0 ? false : true;
            _weixinOn = PlayerPrefs.GetInt("WeixinActive") == 0 ? false : true;
        }

        public bool buyOnActive
        {
            set {
                // Persists only on a change, but onBuyModeChage fires on every assignment,
                // including the same value.
                if (_BuyOn != value)
                {
                    _BuyOn = value;
                    PlayerPrefs.SetInt("BuyActive", _BuyOn ? 1 : 0);
                }

                if (onBuyModeChage != null)
                    onBuyModeChage();
            }
            get
            {
                return _BuyOn;
            }
        }

        public bool weiXinOnActive
        {
            set {
                // Unlike the buy switch, this event fires only when the value actually changes.
                if (_weixinOn != value)
                {
                    _weixinOn = value;
                    PlayerPrefs.SetInt("WeixinActive", _weixinOn ? 1 : 0);

                    if (onWeixinLoginModeChange != null)
                        onWeixinLoginModeChange();
                }
            }
            get
            {
                return _weixinOn;
            }
        }
    }
}
