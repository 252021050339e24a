/*
 * Downloads a text document from GameConfig.WEB_ROOT plus url. Each Text in texts is filled from a
 * numbered tag: the first from <1>...</1>, the second from <2>...</2>, and so on.
 */
using UnityEngine;
using System.Collections;
using com.priravo.game;
using UnityEngine.UI;

public class UIWWWTextString : MonoBehaviour
{
    [SerializeField]
    private string url;
    [SerializeField]
    private Text[] texts;

    private string urldata;

    void Start()
    {
        // No request is made when there are no targets.
        if (texts.Length != 0)
        {
            StartCoroutine(_request(GameConfig.WEB_ROOT + url));
        }
    }

	IEnumerator _request(string url)
	{
		WWW myWWW = new WWW(url);

		yield return myWWW;
        analysis(myWWW.text.ToString());
    }

    void analysis(string data)
    {
        if (data != null)
        {
            for(int i=1;i<=texts.Length;i++)
            {
                texts[i - 1].text = selectData(data, i + "");
            }
        }
    }

    string selectData(string data,string taget)
    {
        string starttage = "<"+ taget + ">";
        string endtage = "</" + taget + ">";
        // Uses the first occurrence of each tag. Example: data "<1>a</1><2>b</2>" and target "2"
        // give start 11 and end 12, so the result is "b". When Substring throws, a fixed failure
        // message is shown instead.
        int startIndex = data.IndexOf(starttage) + starttage.Length;
        int endIndex = data.IndexOf(endtage);
        try
        {
            return data.Substring(startIndex, endIndex - startIndex);
        }
        catch (System.Exception)
        {
            return "加载失败";
        }
    }
}
