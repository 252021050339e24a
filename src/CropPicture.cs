/*
 * Downloads one picture with WWW and draws it at the top-left of the screen, then lets a
 * left-button drag pick a screen region that is copied into a new texture and written out as a
 * PNG. Update records the press and release positions, and the release starts CutImage, which
 * reads those two shared fields; OnGUI shows the screen size, both positions, the crop size and
 * the last rect.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class CropPicture : MonoBehaviour {

	Texture2D image;     //原图
	Texture2D cutImage;  //裁剪后的图

	WWW www;
	string localPath = "http://203.0.113.10:8080/picture/15.jpg";
	Rect rect;
	float time ;
	Vector2 pos1;
	Vector2 pos2;

	void Start () {
		StartCoroutine(LoadImage());   //StartCoroutine开启一个协程
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0))   //鼠标左键按下一瞬间
		{
			pos1 = Input.mousePosition;   //记录鼠标位置
			// Time.time counts seconds since startup, so a press in the first second is recorded
			// but not logged.
			time = Time.time;  
			if (time > 1f)
			{
				Debug.Log (pos1);  
			}

		}

		if (Input.GetMouseButtonUp (0))  //鼠标左键松开的一瞬间
		{
			pos2 = Input.mousePosition;
			Debug.Log (pos2);
			StartCoroutine(CutImage());
			time = 0;
		}

	}

	void OnGUI()
	{
		
		if (www.isDone)
		{
			GUI.DrawTexture (new Rect (0, 0, 600, 904), image);
		}

		GUI.Button (new Rect (0, 0, 100, 50), "W" + Screen.width + "H" + Screen.height);
		GUI.Button (new Rect (0, 50, 150, 50), pos1.ToString());
		GUI.Button (new Rect (0, 100, 150, 50), pos2.ToString());

		if (cutImage != null) {
			GUI.Button (new Rect (0, 150, 150, 50), "image W" + cutImage.width + "H" + cutImage.height);
		}

		GUI.Button (new Rect (0, 200, 250, 50), rect.ToString());
	}

	IEnumerator LoadImage()
	{
		www = new WWW (localPath);  
		yield return www;
		image = www.texture;
		if (www.error != null) {
			Debug.Log (www.error);
		}
	}

	IEnumerator CutImage()
	{
		// Width and height are positive only when the release lies right of and below the press,
		// since mouse y grows upward; a press at (100, 500) and release at (300, 200) give a 200
		// by 300 texture.
		cutImage = new Texture2D ((int)(pos2.x - pos1.x), (int)(pos1.y - pos2.y), TextureFormat.RGB24, true); 
		// The y term reduces to pos2.y, the lower edge in bottom-up screen pixels, so that example
		// gives rect (100, 200, 200, 300).
		rect = new Rect ((int)pos1.x, Screen.height - (int)(Screen.height - pos2.y), (int)(pos2.x - pos1.x), (int)(pos1.y - pos2.y));
		// ReadPixels copies from the rendered frame, so the read waits until the frame is
		// finished.
		yield return new WaitForEndOfFrame();
		cutImage.ReadPixels (rect, 0, 0, true); 
		cutImage.Apply (); 
		yield return cutImage;

	
		var  byt= cutImage.EncodeToPNG(); //将图片转byte
		File.WriteAllBytes( Application.dataPath+"/"+System.DateTime.Now.ToFileTime ()+".png" ,byt);      //将byte写入文件

	}
}
