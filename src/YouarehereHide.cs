/*
 * Replays an iTween color tween, re-entering AnimEnd1 each time it completes. Starting from times
 * = 5, destruction is requested on the seventh call, once times has dropped below zero.
 */
using UnityEngine;
using DG.Tweening;

public class YouarehereHide : MonoBehaviour {

	int times = 5;
	void Start () {
		AnimEnd1 ();
	}

	void AnimEnd1()
	{
		if(times<0){
			DestroyGameObject();
		}
		iTween.ColorTo(this.gameObject,iTween.Hash("islocal",true,
		                                           "easeType","easeIn",
		                                           "loopType","none",
		                                           "delay",.04f
		                                           ,"oncomplete","AnimEnd1"));
		times--;
	}

	void DestroyGameObject()
	{
		Destroy(this.gameObject);
	}
}
