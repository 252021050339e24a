/*
 * Shows the admin order list in a PageList. It requests the orders from the server on Start and
 * listens to AdminDataCenter.adminOrderDic for changes and removals. Each redraw reads the
 * dictionary's array at the end of the frame. Selecting an order through AdminEventCenter opens
 * the buy/exchange panel with that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using com.priravo.game;
using com.priravo.game.mall;
using com.priravo.top.ui;
using com.priravo.net;
using com.priravo.top;
using com.priravo.gate.message;
using com.priravo.gate.room.ui;
using com.priravo.room.message;
using com.priravo.uicomp;
using com.priravo.admin.ui;
using com.priravo.admin.message;
using com.priravo.utils;
using com.priravo.game.ddz.ui;

namespace com.priravo.admin.ui
{
    public class AdminOrderList : MonoBehaviour {

        [SerializeField]
        PageList list;
        [SerializeField]
        AdminBuyExchangePanel buyExchangePanel;

        /// <summary>
        /// False shows orders in the reverse of the dictionary's array order; true keeps that
        /// order.
        /// </summary>
        [SerializeField]
        bool orderMode;

        void OnDestroy()
        {
            // These removals match the subscriptions made in Start, so the shared dictionary and
            // event center stop calling into this component once it is destroyed.
            AdminDataCenter.adminOrderDic.onDataRemove -= onDataChange;
            AdminDataCenter.adminOrderDic.onDataChange -= onDataChange;
            AdminEventCenter.instance.onSelectOrderItem -= onSelectOrderItem;
            StopAllCoroutines();
        }

        void Start()
        {
            AdminDataCenter.adminOrderDic.onDataRemove += onDataChange;
            AdminDataCenter.adminOrderDic.onDataChange += onDataChange;
            AdminEventCenter.instance.onSelectOrderItem += onSelectOrderItem;

            StartCoroutine(check());
            getOrderList();
        }

        void OnEnable()
        {
            // Refreshes when the panel is shown again, because onDataChange ignores changes that
            // arrive while the panel is inactive.
            onDataChange(0);
        }

        public void getOrderList()
        {
            MsgAdminOrderItem msg = new MsgAdminOrderItem();
            GameSocket.instance.send(msg);
        }

        void onSelectOrderItem(MsgAdminOrderItem item)
        {
            if (item != null)
            {
                buyExchangePanel.gameObject.SetActive(true);
                buyExchangePanel.setOrderItem(item);
            }
        }

        void onDataChange(int id)
        {
            if (gameObject.activeSelf)
            {
                Debug.Log(" adminOrderChange:" + id);
                // Restarting the coroutine means several changes within one frame produce a single
                // redraw.
                StopAllCoroutines();
                StartCoroutine(check());
            }
        }

        IEnumerator check()
        {
            yield return new WaitForEndOfFrame();
            updateDataShow();
        }

        void updateDataShow()
        {
            Debug.Log("更新兑换列表：");
            MsgAdminOrderItem[] dataArray = AdminDataCenter.adminOrderDic.getArray();
            if (!orderMode)
            {
                Array.Reverse(dataArray);
            }
            list.setData(dataArray); 
        }
    }
}
