/*
 * Lays out an object array as one horizontal row of copies of listItem. init sizes each cell to
 * the list's height, with the width-to-height ratio of cellInitWidth and cellInitHeight. It steps
 * cells by cellWidth times spaceScale and reads the pivot to choose center, left or right
 * alignment. updateShow reuses children by index, instantiates extras and destroys leftovers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace com.priravo.uicomp
{
	public class List:MonoBehaviour
	{
		[SerializeField]
		private GameObject listItem;//原始对象
		[SerializeField]
		private float spaceScale = 1;
		[SerializeField]
		private float cellInitHeight = 200;
		[SerializeField]
		private float cellInitWidth = 300;
		protected object[] dataArray;

		private float listHeight;			
		private float listWidth;	
			
		protected float cellHeight;
		protected float cellWidth;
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


			// Any other pivot leaves xCenterMode at 0, so the row is centered.
			if (rectTransform.pivot.x == 0.5) {
				xCenterMode = 0;
			} else if (rectTransform.pivot.x == 1) {
				xCenterMode = -1;
			} else if (rectTransform.pivot.x == 0) {
				xCenterMode = 1;
			}

			float whRate = cellInitWidth / cellInitHeight;
			cellHeight = listHeight;
			// listHeight 100 with cells 300 by 200 gives a ratio of 1.5, so cells are 150 by 100
			// and, at spaceScale 1, 150 apart.
			cellWidth = listHeight * whRate;

			space = cellWidth * spaceScale;
			Debug.Log ("pivot.x:" + rectTransform.pivot.x);
			// setData before Start runs with zero cell sizes; drawing again here applies the real
			// ones.
			if(dataArray!=null){
				updateShow();
			}
		}
		public void setData(object[] dataArr){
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
				for (; i < total2; i++) {
					GameObject childPrefab;
					//重用机制
					if (i < total) {
						child = transform.GetChild (i);
						childPrefab = child.gameObject;
					} else {
						childPrefab = Instantiate (listItem);
						child = childPrefab.transform;
						child.SetParent (transform);
					}
					
					AbstractListItem item = child.gameObject.GetComponent<AbstractListItem> ();
					item.setData (dataArray [i]);
					RectTransform rect = childPrefab.GetComponent<RectTransform> ();
					rect.sizeDelta = new Vector2 (cellWidth, cellHeight);
					float py = 0;

					if (xCenterMode == 0) {
						// Three cells of 150 get centers at -150, 0 and 150 around the pivot.
						rect.localPosition = new Vector3 (i * space + (cellWidth) / 2.0f - space * total2 / 2.0f, py);
					} else if (xCenterMode == 1) {
						// With a left pivot, the same cells sit at 75, 225 and 375.
						rect.localPosition = new Vector3 (i * space + (cellWidth) / 2.0f, py);
					} else if (xCenterMode == -1) {
						// With a right pivot, the last cell ends at the pivot, so the centers are
						// -375, -225 and -75.
						rect.localPosition = new Vector3 (i * space - space * (total2 - 1) - (cellWidth) / 2.0f, py);		
					}
					rect.localScale = new Vector3 (1, 1, 1);
				}
			}
			for (; i < total; i++) {
				child = transform.GetChild (i);
				// Destroy is deferred to the end of the frame, so GetChild(i) still finds the
				// leftovers in order.
				Destroy(child.gameObject);
			}
		}
	}
}
