/*
 * Vertical list that shows one child per data item: it reuses existing children, clones listItem
 * for extra rows and destroys leftover ones. Each row gets its data item through its
 * AbstractListItem, a fixed size of cellInitWidth by cellInitHeight, and a y position of minus
 * index times space. init reads the list's rect and pivot once, computes space, and then renders
 * any data set before it ran; setData renders at once.
 */
using UnityEngine;

namespace com.priravo.uicomp
{
	public class VList : MonoBehaviour
	{

		
		[SerializeField]
		private	GameObject listItem;		
		
		//list item cell scale		
		[SerializeField]
		private	float 	spaceScale = 1;
		
		
		[SerializeField]
		private	float 	cellInitHeight = 200;
		
		[SerializeField]
		private	float 	cellInitWidth = 300;

		//		auto resize canvas
		[SerializeField]
		private RectTransform autoResizeCanvas;

		//插入数据
		private	object[] dataArray;
		
		private float listHeight;
		private float listWidth;
		
		protected float space;
		
		/// <summary>
		/// Set in init to 0, -1 or 1 for a pivot x of 0.5, 1 or 0; any other pivot keeps the
		/// previous value.
		/// </summary>
		protected int xCenterMode = 0;

		
		
		private bool inited;
		
		// Use this for initialization
		void Start ()
		{
			init ();
		}
		
		protected virtual void init ()
		{
			//检查是否初始化了这个列表
			if (inited) {
				return;
			}
			inited = true;
			
			
			//获取列表的大小
			var rect = this.GetComponent<RectTransform> ();
			
			//标高和宽
			listHeight = rect.rect.height;
			listWidth = rect.rect.width;
			
			//树中心
			//根据自c心的选择条目坐标确定
			if (rect.pivot.x == 0.5f) {
				xCenterMode = 0;
			} else if (rect.pivot.x == 1) {
				xCenterMode = -1;
			} else if (rect.pivot.x == 0) {
				xCenterMode = 1;
			
			}
			
			
			//确定比例
			var ratio = cellInitWidth / cellInitHeight;
			// A height of 200 with a spaceScale of 1.2 puts rows 240 apart.
			space = cellInitHeight * spaceScale;
			
			Debug.Log ("pivot.x:" + rect.pivot.x);
			
			if (dataArray != null) {
				updateShow ();
			}
			
			
		}
		
		//插入列表数据
		
		public virtual void setData (object[] dataArr)
		{
			dataArray = dataArr;
			updateShow ();
		}
		
		
		public object[] getData ()
		{
			return dataArray;
		}
		
		
		
		
		
		
		protected void updateShow ()
		{
			Transform itemtf = null;

//			插入数据
			int i = 0;
			int childTotal = transform.childCount;
			
			int contentHeight = 0;
			
			if (dataArray != null) {

				int total = dataArray.Length;

				
				// Content height is rows times spacing, truncated to an int: 3 rows at 240 give
				// 720.
				contentHeight = (int)(total * space);
//				添加或则更新cell
				for (i = 0; i<total; i++) {
					GameObject go;
					if (i < childTotal) {
						
						itemtf = transform.GetChild (i);
						go = itemtf.gameObject;
					} else {
						//activcy 没有用就需要创建新的
						go = (GameObject)GameObject.Instantiate (listItem);
						itemtf = go.transform;
						itemtf.parent = transform;
					}

					AbstractListItem item = itemtf.gameObject.GetComponent<AbstractListItem> ();
					item.startInit = false;
					item.setData (dataArray [i]);
					
					
//					//插入数据的时候动态调整一下cell的大小
					RectTransform cell = go.GetComponent<RectTransform> ();
					cell.sizeDelta = new Vector2 (cellInitWidth, cellInitHeight);
					
					
					float posX = 0;

					//设置位置的时候对X位置进行处理
					cell.localPosition = new Vector3 (posX, -i * space);

					cell.localScale = new Vector3 (1, 1, 1);
					
					
					
				}
				
			} 
			
			// Continues from the first unused child index, so with 5 children and 3 items,
			// children 3 and 4 are destroyed; with no data every child goes. Destroy takes effect
			// at the end of the frame.
			for (; i < childTotal; i++) {
				itemtf = transform.GetChild (i);
				Destroy (itemtf.gameObject);
				
			}

//			自动丰富容器尺寸
			if (autoResizeCanvas != null) {
				Vector2 sizeDelta = autoResizeCanvas.sizeDelta;
				sizeDelta.y = contentHeight;				
				autoResizeCanvas.sizeDelta = sizeDelta;
			}


		}
		
		
		
	}
}
