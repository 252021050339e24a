/// <summary>
/// Each alert call creates its own alert object. A static alert overload builds a GameObject that
/// survives scene loads, adds an Info text child (and a Title child for the titled overload), and
/// stores an optional callback. Calling yes or no destroys the object and passes YES (1) or NO (0)
/// to that callback.
/// </summary>
public delegate void AlertCallBack( int ynCode  );

public delegate void AlertInputCallBack( int ynCode, string input );

/// <summary>
/// A message box with yes and no. Each alert is its own object and stays across scene loads
/// until it is answered.
/// </summary>
public class Alert : UnityEngine.MonoBehaviour
{
	public const int YES = 1;
	public const int NO = 0;

	private UnityEngine.UI.Text infoText;
	private AlertCallBack callBack;

	public static void alert (string info)
	{
		create (info, null);
	}

	public static void alert (string info, AlertCallBack callBack)
	{
		create (info, callBack);
	}

	public static void alert (string info, string title)
	{
		AlertInput.addChild<UnityEngine.UI.Text> (create (info, null).gameObject, "Title").text = title;
	}

	private static Alert create (string info, AlertCallBack callBack)
	{
		GLog.log ("Alert: " + info);
		UnityEngine.GameObject go = new UnityEngine.GameObject ("Alert");
		DontDestroyOnLoad (go);
		Alert a = go.AddComponent<Alert> ();
		a.infoText = AlertInput.addChild<UnityEngine.UI.Text> (go, "Info");
		a.infoText.text = info;
		a.callBack = callBack;
		return a;
	}

	public void yes ()
	{
		close (YES);
	}

	public void no ()
	{
		close (NO);
	}

	private void close (int ynCode)
	{
		// Destroy takes effect only at the end of the frame, so the callback below still runs
		// while this object exists. The callback can open a new alert, because create is static.
		Destroy (gameObject);
		if (callBack != null) {
			callBack (ynCode);
		}
	}
}
