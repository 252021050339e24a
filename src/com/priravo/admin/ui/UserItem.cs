/*
 * Row of the admin user list, filled from a MsgUserInfo. It shows name, ID, money, bank, IP data,
 * login time, goods counts, friend ID, online status, and an icon loaded through WWWImage. Each
 * field is written only if it is assigned in the scene, so a prefab can show any subset. setData
 * stores the user and calls the virtual updateShow, which clears every field when the data is
 * null.
 */
using System;
using System.Security.Cryptography;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using com.priravo.utils;
using com.priravo.game;
using com.priravo.game.mall;
using com.priravo.top.ui;
using com.priravo.net;
using com.priravo.top;
using com.priravo.gate.message;
using com.priravo.gate.room.ui;
using com.priravo.uicomp;
using com.priravo.room.message;
using com.priravo.admin.message;

namespace com.priravo.admin.ui
{
    public class UserItem : AbstractListItem
    {
        [SerializeField]
        protected Text nameTF;
        [SerializeField]
        protected Text money;
        [SerializeField]
        protected Text bank;
        [SerializeField]
        protected Image head;
        [SerializeField]
        protected Text ipLocation;
        [SerializeField]
        protected Text ip;
        [SerializeField]
        protected Image onLineStat;
        [SerializeField]
        protected Text loginTime;
        [SerializeField]
        protected Text idTxt;
        [SerializeField]
        protected Text goods1;
        [SerializeField]
        protected Text goods2;
        [SerializeField]
        protected Text friendIDTF;

        [SerializeField]
        protected WWWImage wwwImage;

        /// <summary>
        /// User currently shown; null after setData(null).
        /// </summary>
        MsgUserInfo user;

        void Start()
        {
            // Falls back to a WWWImage on the head image's object when none is assigned.
            if (wwwImage==null && head!=null)
            {
                wwwImage = head.gameObject.GetComponent<WWWImage>();
            }

        }

        void OnDestroy()
        {
            if (wwwImage != null)
            {
                // Releases the loaded icon when the row is destroyed.
                wwwImage.unload();
            }
        }

        public override void setData(object data)
        {
            this.user = (MsgUserInfo)data;
            updateShow();
        }

        /// <summary>
        /// Empties every assigned text, hides the online dot by disabling its Image, and unloads
        /// the icon.
        /// </summary>
        void reset()
        {
            if (idTxt != null)
            {
                idTxt.text = String.Empty;
            }
            if (nameTF != null)
            {
                nameTF.text = String.Empty;
            }
            if (money!= null)
            {
                money.text = String.Empty;
            }
            if (bank != null)
            {
                bank.text = String.Empty;
            }
            if (ipLocation != null)
            {
                ipLocation.text = String.Empty;
            }
            if (ip != null)
            {
                ip.text = String.Empty;
            }
            if (onLineStat != null)
            {
                onLineStat.enabled = false;
            }
            if (loginTime != null)
            {
                loginTime.text = String.Empty;
            }
            // The icon is unloaded only when both the head image and the loader exist.
            if (head != null && wwwImage != null)
            {
                wwwImage.unload();
            }
            if (goods1 != null)
            {
                goods1.text = String.Empty;
            }
            if (goods2 != null)
            {
                goods2.text = String.Empty;
            }
            if (friendIDTF != null)
            {
                friendIDTF.text = String.Empty;
            }
        }

        protected virtual void updateShow()
        {
            // A null user clears the row, and the separate check below keeps the fill from
            // running.
            if (user == null)
            {
                reset();
            }
            if (user != null)
            {
                if (nameTF != null)
                {
                    // A null nickname falls back to the account name. An empty nickname is shown
                    // as it is.
                    if(user.nickname!=null)
                    {
                        nameTF.text = user.nickname;
                    }
                    else
                    {
                        nameTF.text = user.name;
                    }
                }
                if (idTxt != null)
                {
                    idTxt.text = user.userID.ToString();
                }
                if (money != null)
                {
                    // Money and bank are formatted with GameUnitConversion.getMoneyString, the
                    // same formatting the order items use for prices.
                    money.text = GameUnitConversion.getMoneyString(user.money);
                }
                if (bank != null)
                {
                    bank.text = GameUnitConversion.getMoneyString(user.bank);
                }
                if (ipLocation != null)
                {
                    ipLocation.text = user.ipLocation;
                }
                if (ip != null)
                {
                    ip.text = user.ip;
                }
                if (loginTime != null)
                {
                    // loginTime is in milliseconds, so dividing by 1000 gives Unix seconds; for
                    // example, 1500000000000 becomes 1500000000. Parts are not zero-padded, so
                    // 9:05:03 shows as 9:5:3.
                    DateTime date = TimeUtils.UnixTimestampToDateTime((long)(user.loginTime / 1000d));
                    loginTime.text = date.Year+"/"+date.Month+"/"+date.Day+" "+date.Hour+":"+date.Minute+":"+date.Second;
                }
                // The literal text "null" is treated like a missing URL, so no load starts for it.
                if (wwwImage != null && user.iconURL != null && !user.iconURL.Equals(String.Empty) && !user.iconURL.Equals("null"))
                {
                    wwwImage.load(user.iconURL);
                }
                if (goods1 != null)
                {
                    goods1.text = user.goods1.ToString();
                }
                if (goods2 != null)
                {
                    goods2.text = user.goods2.ToString();
                }
                if (friendIDTF != null)
                {
                    friendIDTF.text = user.friendID.ToString();
                }
                if (onLineStat != null)
                {
                    // An onlineStat of 1 shows a green dot; any other value shows red.
                    onLineStat.enabled = true;
                    if (user.onlineStat == 1)
                    {
                        onLineStat.color = Color.green;
                    }
                    else
                    {
                        onLineStat.color = Color.red;
                    }
                }
            }
        }
    }
}
