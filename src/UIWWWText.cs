/*
 * At Start, fetches a page under GameConfig.WEB_ROOT with WWW and puts the response body into the
 * Text; nothing is requested when no Text is assigned.
 */
using System.Collections;
using com.priravo.game;
using UnityEngine;
using UnityEngine.UI;

public class UIWWWText : MonoBehaviour
{
	[SerializeField]
	Text text;
	
	[SerializeField]
	string url;
	
	void Start ()
	{
		if(text!=null)
		{
			StartCoroutine(_request(GameConfig.WEB_ROOT+url));
		}
	}
	
	IEnumerator _request(string url)
	{
		WWW www = new WWW(url);
		
		yield return www;
		
		text.text=www.text;
	}
}
