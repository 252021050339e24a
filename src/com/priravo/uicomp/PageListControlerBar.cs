/*
 * Control bar for a PageList. It forwards first, last, previous, next and go-to-page requests, and
 * on each page change it enables or disables the previous and next buttons and shows the page
 * number, counted from 1, and the page total.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace com.priravo.uicomp
{
	public class PageListControlerBar : MonoBehaviour
	{
		[SerializeField]
		private PageList list;

		[SerializeField]
		private Button preBtn;
		[SerializeField]
		private Button nextBtn;
		[SerializeField]
		private Button goBtn;

		[SerializeField]
		private InputField  pageText;
		[SerializeField]
		private Text  pageTotal;
		 
		
		
		// Use this for initialization
		void Start ()
		{
			list.onPageChange += onPageChange;
			// Called once with -1 to show the starting state before any page change has fired.
			onPageChange (-1);
			
		}
		
		void OnDestroy ()
		{
			list.onPageChange -= onPageChange;
			
		}
		
		
		private void onPageChange (int page)
		{
			if (list.isEnd ()) {
				nextBtn.enabled = false;
			} else { 
				nextBtn.enabled = true;
			}
			
			if (list.isFirst ()) {
				preBtn.enabled = false;
			} else {
				preBtn.enabled = true;
			}
			pageText.text =  ( list.getCurrentPageIndex () + 1) + "";
			pageTotal.text = "/" + (list.getPageTotal () > 0 ? list.getPageTotal () + "" : "0");
			
			
		}
		
		public void toFirst ()
		{
			list.toPage (0);
		}
		
		public void toLast ()
		{
			if (list.getPageTotal () > 0) {
				list.toPage (list.getPageTotal () - 1);
			}
		}
		
		public void next ()
		{
			list.next ();
		}
		
		public void pre ()
		{
			list.pre ();
		}
		
		public void go ()
		{
			int page;
			if (int.TryParse (pageText.text.Trim (), out page)) {
				// Typed page numbers count from 1, so 3 becomes index 2; toPage clamps
				// out-of-range numbers to the first or last page.
				list.toPage (page - 1);
			}
		}
		
		
	}
}
