using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short notice that closes by itself after its show time.
/// </summary>
public class InfoPop : MonoBehaviour
{
	private Text infoText;

	public static void show (string info)
	{
		show (info, 2f);
	}

	public static void show (string info, float showTime)
	{
		GLog.log ("InfoPop: " + info);
		GameObject go = new GameObject ("InfoPop");
		InfoPop pop = go.AddComponent<InfoPop> ();
		pop.infoText = AlertInput.addChild<Text> (go, "Info");
		pop.infoText.text = info;
		Destroy (go, showTime);
	}
}
