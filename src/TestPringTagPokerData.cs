using UnityEngine;
using com.priravo.game.poker.ui;
using com.priravo.game.poker;
/// <summary>
/// Inspector hook that forwards to the tag poker seat's test routine.
/// </summary>
public class TestPringTagPokerData : MonoBehaviour {
	[SerializeField]
	private UITagPokersSeat tagPoker;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void test(){
		tagPoker.test ();
	}
}
