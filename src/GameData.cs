/*
 * Singleton store of live game records: moving targets, bullets, players by seat index, and the
 * local player's state. init must run before any add call, because the collections are null until
 * then. Calling it again replaces them with empty ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameData: ManagerComponent<GameData>
{
	public enum ActiveMoveType{none,line,bezier};

	public enum ActiveState{none,living,leave,dead,cdtime}
	public enum BulletState{none,living,hit}

	//游戏数据
	public List<ActiveVO> activeList;
	public List<ActiveVO> activeList_remove;

	public Dictionary<int,PlayerVo> players;
	public List<BulletVo> bulletList;
	public List<BulletVo> bulletList_remove;


	//自己
	public LocalPlayerData localPlayerData;

	public GameData(){

	}

	public void init(){
		this.activeList = new List<ActiveVO>();
		this.activeList_remove = new List<ActiveVO>();
		this.players = new Dictionary<int, PlayerVo>();
		this.bulletList = new List<BulletVo>();
		this.bulletList_remove = new List<BulletVo>();
		this.localPlayerData = new LocalPlayerData ();
	}



	public void addNewActive(ActiveVO avo){
		this.activeList.Add (avo);
	}

	public void initNewPlayer(int index,PlayerVo pvo){
		// Uses indexer assignment, so a seat that already has a player is replaced, not rejected.
		this.players [index] = pvo;
	}

	public void addNewBullet(BulletVo bvo){
		this.bulletList.Add (bvo);
	}

}
