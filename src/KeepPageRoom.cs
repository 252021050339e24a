/*
 * Keeps server-side monitoring switched on for the rooms shown on the current page of a PageList.
 * On start and on each page change, setNewDatas compares the page's room IDs with keepDic, sends a
 * monitoring-on message for each newly shown room and a monitoring-off message for each room that
 * left, then replaces keepDic with the new set.
 */
using UnityEngine;
using com.priravo.uicomp;
using UnityEngine.UI;
using System.Collections.Generic;
using com.priravo.room.message;
using com.priravo.admin.message;
using com.priravo.net;

public class KeepPageRoom : MonoBehaviour {
	
	[SerializeField]
	private PageList list;

	private object[] lastData;
	private Dictionary<int,bool> keepDic = new Dictionary<int, bool> (); //保持监控状态的房间ID，房间ID=》true

	void Start() {
		list.onPageChange += new OnPageChange (onPageChange);
		setNewDatas (list.getCurrentPageDatas ());
	}

	void OnDestroy() {
		list.onPageChange -= new OnPageChange (onPageChange);
	}
	private void onPageChange(int pageIndex){
		setNewDatas (list.getCurrentPageDatas ());
	}

	private void setNewDatas(object[] newObjects){
		// This is a reference comparison, so passing the same array object again sends nothing.
		if (newObjects != lastData) {
			lastData = newObjects;
		} else {
			return;
		}
		Dictionary<int,bool> newDic = new Dictionary<int, bool>();
		if (newObjects != null) {
			for (int i = 0, realLength = newObjects.Length; i < realLength; i++) {
				// Null entries are skipped; Dictionary.Add throws if one page lists the same room
				// ID twice.
				MsgRoomInfo msg = (MsgRoomInfo)newObjects [i];
				if (msg != null) {
					newDic.Add (msg.roomID,true);
					if(!keepDic.ContainsKey(msg.roomID)){
						//新增加了 开启
						GameSocket.instance.send(new MsgAdminMonitoringRoom(msg.roomID,true));
					}
				}
			}
		}
		foreach (KeyValuePair<int,bool> kv in keepDic){
			if(!newDic.ContainsKey(kv.Key)){
				//去掉 关闭
				GameSocket.instance.send(new MsgAdminMonitoringRoom(kv.Key,false));
			}
		}
		keepDic = newDic;
	}
	
	
}
