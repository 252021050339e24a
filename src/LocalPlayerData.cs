/*
 * State for the local player: auto-play and lock settings, pending hit data keyed by fire time,
 * and the in-flight bullet count. index is read live from GameTable.
 */
using UnityEngine;
using System.Collections.Generic;
using com.priravo.room.message;

public class LocalPlayerData {
	public bool autoPlay;
	public int lockFish = -1;
	public bool lockMode;
	public Dictionary<double,BulletVo> localHitData = new Dictionary<double, BulletVo>();
	public Dictionary<double,int> bulletIds = new Dictionary<double, int>();
	public int allBulletNum;

	public LocalPlayerData()
	{
	}

	public int index
	{
		get{
			return GameTable.instance.getMySeatIndex();
		}
	}
}
