/*
 * Shows an int array as a row or column of copies of listItem. updateShow reuses existing children
 * by index and instantiates the prefab for extra entries. Each child gets its value through
 * AbstractListItem.setData, a fixed size and a position from its index. Children left over when
 * the array shrinks are destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
namespace com.priravo.uicomp
{
	public class IntListShow:MonoBehaviour
	{
		[SerializeField]
		private GameObject listItem;//原始对象
		[SerializeField]
		private float spaceScale = 1;
		[SerializeField]
		private float cellInitHeight = 200;
		[SerializeField]
		private float cellInitWidth = 300;
		[SerializeField]
		private bool verticalMode = true;
		public int[] dataArray;

		private float listHeight;			
		private float listWidth;	
			
		protected float space;
		protected int xCenterMode;//0-none,1=>left,-1=>right

		private bool inited = false;
		void Start ()
		{			
			init ();
			
		}
		protected virtual void init(){
			if(inited){
				return;
			}
			inited = true;
			RectTransform rectTransform = GetComponent<RectTransform> ();
			//获取List高度  
			listHeight = rectTransform.rect.height;
			listWidth = rectTransform.rect.width;


			if (rectTransform.pivot.x == 0.5) {
				xCenterMode = 0;
			} else if (rectTransform.pivot.x == 1) {
				xCenterMode = -1;
			} else if (rectTransform.pivot.x == 0) {
				xCenterMode = 1;
			}

			float whRate = cellInitWidth / cellInitHeight;

			space = cellInitHeight * spaceScale;
			Debug.Log ("pivot.x:" + rectTransform.pivot.x);
			// Draws an array filled in the Inspector, since dataArray is public.
			if(dataArray!=null){
				updateShow();
			}
		}
		public virtual void setData(int[] dataArr){
			dataArray = dataArr;
			updateShow();
		}
		/// <summary>
		/// 
		/// 数据量变动，
		/// index切换
		/// per数据切换将会执行此方法
		/// 
		/// -new List<AbstractListItem>（个数变动）
		/// -原始的继续使用
		/// </summary>
		protected void updateShow ()
		{
			Transform child = null;
			int i = 0;
			int total = transform.childCount;
			if (dataArray !=null) {
				int total2 = dataArray.Length;
				float px = 0;
				float py = 0;
				for (; i < total2; i++) {
					GameObject childPrefab;
					//重用机制
					if (i < total) {
						child = transform.GetChild (i);
						childPrefab = child.gameObject;
					} else {
						childPrefab = Instantiate (listItem);
						child = childPrefab.transform;
						// The new child goes last under this transform, so its index matches i.
						child.SetParent (transform);
					}
					
					// Every child must carry an AbstractListItem, including any placed under this
					// object by hand.
					AbstractListItem item = child.gameObject.GetComponent<AbstractListItem> ();
					item.setData (dataArray [i]);
					RectTransform rect = childPrefab.GetComponent<RectTransform> ();
					rect.sizeDelta = new Vector2 (cellInitWidth, cellInitHeight);
					if(verticalMode){
						px = 0;
						// With cellInitHeight 200 and spaceScale 1.5, item 2 sits at y = -600;
						// horizontal mode steps by cellInitWidth along negative x.
						py = -i * cellInitHeight*spaceScale;
					}else{
						px = -i * cellInitWidth*spaceScale;
						py = 0;
					}
					rect.localPosition = new Vector3 (px, py);
					// Scale is reset because parenting may have changed it.
					rect.localScale = new Vector3 (1, 1, 1);
				}
			}
			for (; i < total; i++) {
				child = transform.GetChild (i);
				// Destroy takes effect at the end of the frame, so children keep their indexes
				// while this loop runs.
				Destroy(child.gameObject);
			}
		}
	}
}
