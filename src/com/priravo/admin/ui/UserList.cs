/*
 * Shows all users from GameDataCenter.userDataCenter in a PageList, newest login first, with the
 * component acting as its own IComparer. It redraws at the end of the frame whenever users change
 * or are removed, and when the list is enabled again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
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

namespace com.priravo.admin.ui
{
    public class UserList : MonoBehaviour, IComparer<MsgUserInfo>
    {

        [SerializeField]
        PageList list;

        void OnDestroy()
        {
            GameDataCenter.userDataCenter.onDataRemove -= onDataRemove;
            GameDataCenter.userDataCenter.onDataChange -= onDataChange;
        }

        void Start()
        {
            GameDataCenter.userDataCenter.onDataRemove += onDataRemove;
            GameDataCenter.userDataCenter.onDataChange += onDataChange;

            // The first draw is deferred to the end of the frame, like every later one.
            StartCoroutine(check());
        }

        void OnEnable()
        {
            toCheckUpdate();
        }

        void onDataRemove(int id)
        {
            Debug.Log(" 用户删除:" + id);
            toCheckUpdate();
        }
        //用户更新
        void onDataChange(int id)
        {
            Debug.Log(" 用户更新:" + id);
            toCheckUpdate();
        }

        void toCheckUpdate()
        {
            // Changes that arrive while the list is hidden are skipped; OnEnable redraws when it
            // is shown again.
            if (gameObject.activeSelf)
            {
                // Restarting the coroutine means many updates in one frame lead to one redraw.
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
            Debug.Log("更新用户列表：");
            MsgUserInfo[] dataArray = GameDataCenter.userDataCenter.getArray();
            Array.Sort(dataArray, this);
            list.setData(dataArray);
        }

        public int Compare(MsgUserInfo a, MsgUserInfo b)
        {
            // Comparing b with a gives descending order, so the latest loginTime sorts first. For
            // login times 200 and 100, the user with 200 comes first.
            return b.loginTime.CompareTo(a.loginTime);
        }
    }
}
