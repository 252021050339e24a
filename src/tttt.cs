/*
 * upImage issues four loads into the same WWWImage. The first two happen within this call, because
 * a coroutine runs up to its first yield inside StartCoroutine. The third comes after the end of
 * the frame and the fourth a second later.
 */
using UnityEngine;
using System.Collections;

public class tttt : MonoBehaviour {
	public WWWImage img;

	
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void upImage(){
		img.load ("http://img1.gtimg.com/2016/pics/hv1/187/164/2115/137569882.jpg");
		StartCoroutine (loadNext ());
	}

	IEnumerator loadNext(){
		img.load ("http://imgnews.gmw.cn/attachement/jpg/site2/20160817/6089327771495255500.jpg");
		yield return new WaitForEndOfFrame ();
		img.load ("http://imgnews.gmw.cn/attachement/jpg/site2/20160817/8111457269290058716.jpg");
		yield return new WaitForSeconds (1);
		img.load ("http://topick.hket.com/res/v3/image/content/1260000/1264527/3333_1024.jpg");
	}
}
