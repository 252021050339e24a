/*
 * addMatchData pushes 100 record items, with uid 0 to 99 and gameMode 1, into RecordDataCenter.
 */
using UnityEngine;
using com.priravo.record;

public class RecordTest : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void addMatchData(){
		for ( int i = 0; i < 100; i ++ ) {
			MsgRecordItem item = new MsgRecordItem ();
			item.uid = i;
			item.gameMode = 1;
			RecordDataCenter.addMatchData (item);
		}
	}
}
