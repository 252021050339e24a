/*
 * Per-seat record shared by PlayerLogic, the seat UI and LocalPlayerLogic; lockFishId -1 means no
 * lock target.
 */
using UnityEngine;

public class PlayerVo {
	public int index;
	public int playId;
	public string playName = string.Empty;
	public bool self;
	public long coin = 100;
	public int score = 500;
	public double lastLockTime;
	public double powerStartTime;
	public bool powerMode;

	public Vector2 start_pos = Vector2.zero;
	public Vector2 shot_dir = Vector2.zero;
	public int lockFishId = -1;
}
