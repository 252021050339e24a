using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message box with a title, an input field, yes and no; the callback gets the entered text.
/// </summary>
public class AlertInput : MonoBehaviour
{
	public const int YES = Alert.YES;
	public const int NO = Alert.NO;

	private Text infoText;
	private Text titleText;
	private InputField input;
	private AlertInputCallBack callBack;

	public static void alert (string info, AlertInputCallBack callBack)
	{
		alert (info, string.Empty, string.Empty, callBack);
	}

	public static void alert (string info, string title, AlertInputCallBack callBack)
	{
		alert (info, title, string.Empty, callBack);
	}

	public static void alert (string info, string title, string inputText, AlertInputCallBack callBack)
	{
		GLog.log ("AlertInput: " + title + " " + info);
		GameObject go = new GameObject ("AlertInput");
		DontDestroyOnLoad (go);
		AlertInput a = go.AddComponent<AlertInput> ();
		a.infoText = addChild<Text> (go, "Info");
		a.infoText.text = info;
		a.titleText = addChild<Text> (go, "Title");
		a.titleText.text = title;
		a.input = addChild<InputField> (go, "Input");
		a.input.text = inputText;
		a.callBack = callBack;
	}

	public static T addChild<T> (GameObject parent, string name) where T : Component
	{
		GameObject child = new GameObject (name);
		child.transform.SetParent (parent.transform);
		return child.AddComponent<T> ();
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
		Destroy (gameObject);
		if (callBack != null) {
			callBack (ynCode, input.text);
		}
	}
}
