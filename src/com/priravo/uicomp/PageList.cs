/*
 * Splits a full data array into pages of pageItemTotal items and passes only the current page to
 * the VList base for display. setData stores the array, recomputes the page count and tries to
 * keep the previous page index, clamped to the new range. Navigation goes through setPage, which
 * raises onPageChange only when the index actually changes. A pageTotal of -1 means there is no
 * data, and then every navigation call does nothing.
 */
using UnityEngine;
using System;

namespace com.priravo.uicomp
{
	public class PageList : VList
	{
		[SerializeField]
		private int  pageItemTotal = 5;

		public event OnPageChange onPageChange;
		
		private object[] allItems;
	
		private int pageTotal = -1;

		private object[] pageItems;

		private int currentPageIndex;

		protected override void  init ()
		{
			base.init ();
		
		}

		public int getCurrentPageIndex ()
		{
			return currentPageIndex;
		}

		public int getPageTotal ()
		{
			return pageTotal;
		}

		public bool toPage (int pageIndex)
		{
			if (pageTotal > -1 && currentPageIndex != pageIndex) {
				setPage (pageIndex);
				return true;
			}
			return false;
		}

		public bool pre ()
		{
			if (pageTotal > -1 && currentPageIndex > 0) {
				setPage (currentPageIndex - 1);
				return true;
			}
			return false;
		}

		public bool next ()
		{
			if (pageTotal > -1 && currentPageIndex + 1 < pageTotal) {
				setPage (currentPageIndex + 1);
				return true;
			}
			return false;
		}


		public bool first ()
		{
			if (pageTotal > -1) {
				setPage (0);
			}
			return false;
		}

		public bool end ()
		{
			if (pageTotal > -1) {
				setPage (pageTotal - 1);
			}
			return false;
		}

		public bool isFirst ()
		{
			return currentPageIndex == 0;
		}

		public bool isEnd ()
		{
			return currentPageIndex == pageTotal - 1;
		}


		public override void setData (object[] dataArr)
		{
			allItems = dataArr;
			int oldPageIndex = currentPageIndex;
			// Resetting to -1 makes setPage rebuild the page and fire onPageChange even when the
			// clamped index equals the old one.
			currentPageIndex = -1;
			if (allItems != null && allItems.Length > 0) {

				int pageTotalItem = Math.Max (1, pageItemTotal);
				// For example, 12 items at 5 per page give ceil(2.4) = 3 pages; Math.Max keeps the
				// divisor at least 1.
				pageTotal = (int)Mathf.Ceil ((float)allItems.Length / (float)pageTotalItem);
				setPage (oldPageIndex);
			} else {
				pageTotal = -1;
				pageItems = null;
				base.setData (null);
			}
		}

		public object[] getCurrentPageDatas ()
		{
			return pageItems;
		}


		private void setPage (int pageIndex)
		{
			if (pageIndex < 0) {
				pageIndex = 0;
			} else if (pageIndex >= pageTotal) {
				pageIndex = pageTotal - 1;
			}
			if (currentPageIndex != pageIndex) {
				currentPageIndex = pageIndex;
				setPage ();
				if (onPageChange != null) {
					onPageChange (currentPageIndex);
				}
			}
		}

		private void setPage ()
		{
			// Page 2 of 12 items at 5 per page copies indices 10 and 11, because end is capped at
			// the array length.
			int begin = currentPageIndex * pageItemTotal;
			int end = Math.Min (allItems.Length, (begin + pageItemTotal));
			pageItems = new object[ end - begin ];
			int p =0;
			for (; begin < end; begin++) {
				pageItems [p] = allItems [begin];
				p++;
			}
			base.setData (pageItems);
		}
		
	}
}
