/*
 * Scales the stage to the screen's aspect ratio, records the input scale that GamePlay uses, and
 * changes background images with a timed wipe.
 */
using UnityEngine;

public class Stage : MonoBehaviour
{
	public RectTransform gameui;
	public SpriteRenderer bg;
	public SpriteRenderer bg_under;
	private int _idx;
	private double bgTime;
	private bool startChange;
	void Start ()
	{
		Vector3 sv3 = new Vector3 ();

		// The width is stretched to the real aspect ratio: a 4:3 screen with a 1280x720 config
		// gives w 960 and an x scale of 0.75.
		float w = Configs.screenHeight_ * Screen.width / Screen.height;
		sv3.x = w / Configs.screenWidth_;
		sv3.y = 1;
		sv3.z = 1;
		this.transform.localScale = sv3;
		this.gameui.transform.localScale = sv3;
		// stageScale turns pixel positions into stage units; GamePlay divides mouse positions by
		// it.
		Configs.stageScale.x = (float)Screen.width / (float)Configs.screenWidth_;
		Configs.stageScale.y = (float)Screen.height / (float)Configs.screenHeight_;
	}
	//background from left to right
	public void changeBgImg (int idx)
	{
		_idx = idx;
		// The new image goes on bg_under and the wipe in Update reveals it; when the wipe ends, bg
		// is loaded with it too.
		this.bg_under.sprite = Resources.Load ("prefabs/bg/BG" + getBgByIndex (idx), typeof(Sprite)) as Sprite;
		this.bgTime = ServiceLocator<ClockTimer>.Instance.GameMillisecond;
		startChange = true;
	}
	public void loadBgImg (int idx)
	{ 
		this.bg.sprite = Resources.Load ("prefabs/bg/BG" + getBgByIndex (idx), typeof(Sprite)) as Sprite;
	}
	public void initBgImg (int idx)
	{
		
		loadBgImg (idx);
		this.bg_under.sprite = Resources.Load ("prefabs/bg/BG" + getBgByIndex (idx), typeof(Sprite)) as Sprite;

	}
	void Update ()
	{
		if (!this.startChange) {
			return;
		}
		// w falls from 1 to 0 over 3500 game milliseconds; for example, 1750 ms in gives 0.5. It
		// is passed as _MaxX, or as _MinX = 1 - w when reversed.
		var w = (float)(1 - ((ServiceLocator<ClockTimer>.Instance.GameMillisecond - bgTime) / 3500));
		if (w <= 0) {
			//finish change
			
			startChange = false;
			this.loadBgImg (_idx);
			w = 0;
			return;
		}
		if (Configs.Reverse) {
			bg.material.SetFloat ("_MinX", 1 - w);
		} else {
			bg.material.SetFloat ("_MaxX", w);
		}
	}
	public void reverse ()
	{
		this.transform.localRotation = Quaternion.Euler (0, 0, 180);
	
	}
	public string getBgByIndex (int idx)
	{
		// The index maps onto BG1 to BG4: 7 gives 2, while 5 (remainder 0) and -3 (remainder -3)
		// both become 1.
		int n = idx % 5;
		if (n <= 0) {
			n = 1;
		}
		return n.ToString ();
	}
}
