/*
 * Wraps a DisplayTagSwitch configured from inspector arrays of objects and tag values plus a
 * default object, and lets subclasses hook in through init and clear. The switch exists only after
 * Start, so showTag records the tag and Start replays it, with -1 meaning none.
 */
using UnityEngine;
using com.priravo.utils;

public class UIDisplayTagSwitch : MonoBehaviour {



	[SerializeField]
	private GameObject[] gameResultShowObjects;


	[SerializeField]
	private int[] gameResults;
	[SerializeField]
	private GameObject defaultDisplay;
	[SerializeField]
	private bool containerTagMode;
    [SerializeField]
    private bool intersectionMode;

    private DisplayTagSwitch tagShowSwitch;


    [SerializeField]
	private int tag = -1;
    [SerializeField]
    private bool showMode = true;

    void Start ()
	{
        tagShowSwitch = new DisplayTagSwitch(containerTagMode, intersectionMode);
		tagShowSwitch.showMode = showMode;
		tagShowSwitch.config (gameResultShowObjects, gameResults, defaultDisplay);
		// Replays a tag set in the inspector or passed to showTag before Start ran.
		if (tag > -1) {
			tagShowSwitch.showTag (tag);
		}
		init();
	}

	void OnDestroy ()
	{

		if (tagShowSwitch != null) {
			tagShowSwitch.clear ();
		}
		clear();
	}

	protected virtual void init(){
	}
	protected virtual void clear()
	{
	}

	public GameObject getGameObjectByIndex(int index){
		// Returns null when the array is unset or the index is past its end.
		if (gameResultShowObjects != null && gameResultShowObjects.Length > index) {
			return gameResultShowObjects[index];
		}
		return null;
	}

	public virtual bool showTag (int tag)
	{
		this.tag = tag;
		// Before Start the call only stores the tag and returns false.
		if (tagShowSwitch != null) {
			return tagShowSwitch.showTag (tag);
		}
		return false;
	}
}
