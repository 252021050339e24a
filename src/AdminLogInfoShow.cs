using UnityEngine;
using UnityEngine.UI;
using com.priravo.utils;

public class AdminLogInfoShow : MonoBehaviour
{
	[SerializeField]
	private Text infoText;
	private StringPool sp = new StringPool (20);

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		string newInfo = null;
		// Drains every queued line each frame so the view keeps up with bursts.
		while ((newInfo = AdminLog.readLog()) != null) {
			sp.add (newInfo);
		}
		// Only reassigns the text when the pool changed, which avoids rebuilding the label every
		// frame.
		if (sp.isChanged ()) {
			infoText.text = sp.getString ();
		}
	}
}
