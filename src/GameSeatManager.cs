/*
 * Keeps seat records in step with the table. The constructor registers for table-state changes and
 * sets up the local player's seat. Each later change creates or removes other players and
 * refreshes their score boards. OnClear must run to unregister the handler.
 */
using UnityEngine;
using com.priravo.room.message;

public class GameSeatManager  {

	private GLogic gameLogic;
	private GameData GD;

	private MsgTableStat tableStat ;

	public GameSeatManager (GLogic gl)
	{
		this.gameLogic = gl;
		this.GD = ManagerComponent<GameData>.Instance;
		GameTable.instance.onTableStatChangeHandler += new GameTable.OnTableStatChange(onTableStatChange);
		localInitSeat ();
	}

	private void onTableStatChange(MsgTableStat msg){
		tableStat = msg;
		// Array position is the seat index and each value is a user id, with 0 meaning empty.
		int[] seatArr = tableStat.getSeatArray ();
		for (int i = 0; i < seatArr.Length; i++) {
			int uid = seatArr [i];
			if (uid == 0) {
				if(ManagerComponent<GameData>.Instance.players.ContainsKey(i)){
					//删除数据
					this.gameLogic.GetRemover().RemovePlayer(i);
					G.Ins.playerMgr.GetPlayer(i).CheckOut();
				}
				G.Ins.fishUI.seatInfo(i,uid);
				continue;
			}

			// Only seats without a record are set up; occupied seats that are already known are
			// left as they are.
			if(!ManagerComponent<GameData>.Instance.players.ContainsKey(i)){
				//初始化数据
				this.gameLogic.GetCreater().initNewPlayer(i,uid,"other");
				PlayerVo pvo = ManagerComponent<GameData>.Instance.players[i];
				G.Ins.playerMgr.GetPlayer(i).Setup(pvo);
				G.Ins.fishUI.seatInfo(i,uid);
			}
		}

	}

	private void localInitSeat(){
		int location = GameTable.instance.getMySeatIndex ();
		int uid = GameTable.instance.getUserIDBySeatIndex(location);
		this.gameLogic.GetCreater ().initNewPlayer (location, uid, "self");
		PlayerVo pvo = ManagerComponent<GameData>.Instance.players [location];
		pvo.self = true;
		G.Ins.playerMgr.GetPlayer(location).Setup(pvo);
		GLog.log("local player index: "+GameTable.instance.getMySeatIndex());
		G.Ins.fishUI.setAddCutPos (location);
		G.Ins.fishUI.seatInfo (location, uid);
	}


	public void OnClear(){
		this.gameLogic = null;
		this.GD = null;
		// Removing a new delegate built from the same method detaches the earlier one, since
		// delegate equality compares target and method.
		GameTable.instance.onTableStatChangeHandler -= new GameTable.OnTableStatChange(onTableStatChange);
	}
}
