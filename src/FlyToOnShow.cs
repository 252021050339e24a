/*
 * Each time the element is enabled it jumps to the start rect's position and tweens back to the
 * local position recorded in Awake. OnDisable kills the tween and restores that position, so the
 * next show starts from the same place.
 */
using UnityEngine;
using DG.Tweening;

public class FlyToOnShow : MonoBehaviour
{

	[SerializeField]
	private RectTransform startLoc;
	[SerializeField]
	private RectTransform moveObj;
	[SerializeField]
	private Vector3 endLocationVec;
	[SerializeField]
	private RectTransform stage;

	[SerializeField]
	protected float defaultFlyTime = 0.5f;
	

	void Awake ()
	{
		if (moveObj == null) {
			moveObj = this.GetComponent<RectTransform> ();
		}
		
		
		// Positions are worked out in the parent's local space, so the moved object's parent must
		// itself be a RectTransform for this cast to succeed.
		stage = (RectTransform)moveObj.parent;
		
		endLocationVec = moveObj.localPosition;
		
	}

	void OnEnable ()
	{
		play ();		
	}

	void OnDisable ()
	{
		moveObj.DOKill();
		moveObj.localPosition = endLocationVec;
	}

	public void play ()
	{
		moveObj.DOKill ();
		moveObj.localPosition = getLoc (startLoc);
		moveObj.DOLocalMove (endLocationVec, defaultFlyTime);


	}

	private Vector3 getLoc (RectTransform obj)
	{
		// The local origin of obj is its pivot, which is taken into world space and then into the
		// stage's local space so it can be assigned to localPosition.
		Vector3 v = obj.TransformPoint (Vector3.zero);		
		return stage.InverseTransformPoint (v);
		
	}




}
