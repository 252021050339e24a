/*
 * Mutable state for one moving target, filled in by GLogicInit.addNewActive: instance and config
 * ids, timing, line or curve path points, speed and size.
 */
using UnityEngine;

public class ActiveVO{

	public readonly static int BONUS_ALL   = 10000;
	public readonly static int BONUS_DOUBLE = 20000;
	public readonly static int BONUS_TRIPLE = 30000;
	public readonly static int BONUS_QUADRO = 40000;
	public readonly static int BONUS_BOSS = 50000;

	public int index_id;
	public int base_id ;
	public int base_id_2;
	public int bonus_id;
	public int bonus_add;

	public GameData.ActiveState stateType;
	public GameData.ActiveMoveType moveType;

	public double start_time;
	public double last_time;

	public float base_speed = 1;
	public bool autoRemove =true;


	public Vector2 start_pos = Vector2.zero;
	public Vector2 c1_pos = Vector2.zero;
	public Vector2 c2_pos = Vector2.zero;
	/// <summary>
	/// Line moves set only start_pos and end_pos; curve moves also set c1_pos and c2_pos.
	/// </summary>
	public Vector2 end_pos = Vector2.zero;
	public Vector2 last_pos = Vector2.zero;

	public int size = 10;
}
