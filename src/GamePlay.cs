/*
 * Turns local mouse and touch input into firing and fish locking for the local player. Update
 * fires every frame while autoPlay or lockMode is on, and also while a press is held, after
 * converting the pointer into stage coordinates. Two releases within 0.5 seconds call doubleClick,
 * which locks a lockable fish under the pointer. fire does nothing when there is no logic or local
 * player or the level state is 0; in lock mode it picks a new target when the current one is gone.
 * FixedUpdate forwards to GLogic.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

//自己的玩家，用来控制玩家发射子弹的地方
public class GamePlay : MonoBehaviour
{
	[SerializeField]
	private GameSpawner gameSpawner;
	public PlayersManager playerMgr;


	private GLogic gameLogic;
	private Vector2 pos;
	void Start ()
	{    
		gameLogic = ManagerComponent<GLogic>.Instance;
	}
	private float doubleClickStart;
	private float startDoubleClick = 0;
	void Update ()
	{
		if (!gameLogic.runing) {
			return;
		}
		if (ManagerComponent<GameData>.Instance.localPlayerData.autoPlay
			|| ManagerComponent<GameData>.Instance.localPlayerData.lockMode) {
			this.fire ();
		}
		// Presses are ignored while a UI element is selected, but the automatic firing above has
		// already run.
		if (EventSystem.current.currentSelectedGameObject != null) {
			return;
		}
		if (Input.GetMouseButton (0) || Input.touchCount > 0) {
			//if cancel lock mode
			if (ManagerComponent<GameData>.Instance.localPlayerData.lockMode && (Time.time - startDoubleClick) > 0.3f) {
				gameLogic.GetLocalPlayer ().cancelLockFish ();
			}
			// When reversed, both axes are mirrored: a pointer at stage (100, 50) becomes
			// (screenWidth_ - 100, screenHeight_ - 50).
			if (Configs.Reverse) {
				pos = new Vector2 (Configs.screenWidth_ - (Input.mousePosition.x / Configs.stageScale.x), 
					Configs.screenHeight_ - (Input.mousePosition.y / Configs.stageScale.y));
			} else {
				pos = new Vector2 ((Input.mousePosition.x / Configs.stageScale.x), 
					(Input.mousePosition.y / Configs.stageScale.y));
			}
			this.fire ();            
		}
		if (Input.GetMouseButtonUp (0)
			|| (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Ended)) {
			if ((Time.time - doubleClickStart) <= .5f ) {
				doubleClick();
				// Resetting to -1 makes the next release start a new pair instead of counting as a
				// third click.
				doubleClickStart = -1;
			} else {
				doubleClickStart = Time.time;
			}
		}



	}
	public void doubleClick ()
	{
		//world mouse
		Vector3 vec = Input.mousePosition;
		// The z value is the distance from the camera that ScreenToWorldPoint uses.
		vec.z = 5;
		Vector2 point = Camera.main.ScreenToWorldPoint (vec);
		//lock the fish
		Collider2D[] colliders = Physics2D.OverlapPointAll (point);
		if (colliders.Length > 0) {
			foreach (var item in colliders) {
				Debug.Log ("Collided with: " + item.gameObject.name);
				ActiveEntity ae = item.gameObject.GetComponent<ActiveEntity> ();
				if (ae) {

					ActiveLogic al = gameLogic.GetActive (ae.getFishInsId ());
					if (al == null || !(al.lockAble ())) {
						continue;
					}
					gameLogic.GetLocalPlayer ().startLockFish (ae.getFishInsId ());
					startDoubleClick = Time.time;
				}
			}
		}


	}
	private void fire ()
	{
		
		if (this.gameLogic == null) {
			return;
		}
		if (this.gameLogic.GetLocalPlayer () == null) {
			return;
		}
		if (this.gameLogic.levelState == 0) {

			return;
		}
		if (ManagerComponent<GameData>.Instance.localPlayerData.lockMode) { 
			int lockFish = ManagerComponent<GameData>.Instance.localPlayerData.lockFish;
			ActiveLogic al = gameLogic.GetActive (lockFish);
			if (al == null || !(al.lockAble ())) {
				// -1 marks no target; it is set when the locked fish is missing or no longer
				// lockable.
				ManagerComponent<GameData>.Instance.localPlayerData.lockFish = -1; 
			}
			if (ManagerComponent<GameData>.Instance.localPlayerData.lockFish == -1) {
				// Every non-leaving lockable fish overwrites lockFish in turn, so the last such
				// entry in activeList becomes the target.
				ManagerComponent<GameData>.Instance.activeList.ForEach (delegate(ActiveVO avo) {
					if (avo.stateType != GameData.ActiveState.leave) {
						al = gameLogic.GetActive (avo.index_id);
						if (al.lockAble ()) {
							ManagerComponent<GameData>.Instance.localPlayerData.lockFish = avo.index_id;
						}         
					}
				});  
			}
		}
		// pos holds the last pressed pointer position; automatic firing reuses it between presses.
		this.gameLogic.GetLocalPlayer ().fire (pos);
	}
	private void FixedUpdate ()
	{
		gameLogic.FixedUpdate ();
	}
}
