/*
 * Keeps a VList showing the messages of GameDataCenter.sysMsgCenter, sorted by ascending order.
 * Start subscribes to the center's remove and change events and OnDestroy unsubscribes. Every
 * event or re-enable restarts one coroutine that waits to the end of the frame and then rebuilds
 * the list, so several changes in one frame cause a single refresh.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using com.priravo.game;
using com.priravo.uicomp;
using com.priravo.utils;
using com.priravo.gate.message;

namespace com.priravo.admin.ui
{
	public class SysMsgList : MonoBehaviour, IComparer<MsgSysMsg>
	{
		[SerializeField]
		private VList list;
		private DataCenter<MsgSysMsg> dc;
		void OnDestroy ()
		{
			if (dc != null) {
				dc.onDataRemove -= onDataRemove;
				dc.onDataChange -= onDataChange;
			}
		}
		void Start ()
		{
			dc = GameDataCenter.sysMsgCenter;
			if (dc != null) {
				dc.onDataRemove += onDataRemove;
				dc.onDataChange += onDataChange;
				StartCoroutine (check ());
			}
		}
		void OnEnable ()
		{
			// On the first enable this runs before Start, so dc is still null and that refresh
			// does nothing; Start then schedules its own.
			toCheckUpdate ();
		}
		private void onDataRemove (int id)
		{
			Debug.Log (" 数据删除:" + id);
			toCheckUpdate ();
		}
		private void onDataChange (int id)
		{
			Debug.Log (" 数据更新:" + id);
			toCheckUpdate ();
		}
		private void toCheckUpdate ()
		{
			// Coroutines cannot start on an inactive object; StopAllCoroutines drops a pending
			// refresh so only the newest one runs.
			if (gameObject.activeSelf) {
				StopAllCoroutines ();
				StartCoroutine (check ());
			}
		}
		IEnumerator check ()
		{
			yield return new WaitForEndOfFrame ();
			updateDataShow ();
		}
		private void updateDataShow ()
		{
			if (dc != null) {
				MsgSysMsg[] msgs = dc.getArray ();
				System.Array.Sort<MsgSysMsg> (msgs, this);
				list.setData (msgs);
			}
		}
		public int Compare (MsgSysMsg x, MsgSysMsg y)
		{
			return x.order - y.order;
		}
	}
}
