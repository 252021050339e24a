/*
 * Mutable state for one bullet, created by PlayerLogic.Fire. start_pos and the normalized
 * target_dir describe a straight flight, and lock_fishid stays -1 unless a lock target is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class BulletVo {
	public int index_id;
	public uint base_id;
	public int owner;
	public GameData.BulletState stateType;
	public double start_time;
	public double local_start_time;
	public double last_time;
	public bool powerMode;
	public List<int> fishIndexs = null ;
	public int lock_fishid = -1;
	public float base_speed = 1.5f;
	public Vector2 start_pos = Vector2.zero;
	public Vector2 target_dir = Vector2.zero;
	public Vector2 last_pos = Vector2.zero;

	public int size = 10;
}
