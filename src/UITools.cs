/*
 * Opens web pages in the system browser. Besides plain URLs, some variants prepend a configured
 * root and append stored fields from LocalGameData as query parameters.
 */
using com.priravo.game;
using UnityEngine;

public class UITools:MonoBehaviour
{
		public void openWeb (string url)
		{
				Application.OpenURL (url);
		}

		/// <summary>
		/// The appended parts start with '&amp;', so the given uri or url must already hold a query
		/// string.
		/// </summary>
		public void openLoginWebByRoot (string uri)
		{
		 		Application.OpenURL (GameConfig.WEB_ROOT + uri + "&name=" + LocalGameData.instance.username + "&pwd=" + LocalGameData.instance.password);
		}

		public void openLoginWeb (string url)
		{
				Application.OpenURL (url + "&name=" + LocalGameData.instance.username + "&pwd=" + LocalGameData.instance.password);
		}

		public void openTokenLoginRecordWeb (string url)
		{
				Application.OpenURL (GameConfig.WEB_TJ + url + "&k=" + LocalGameData.instance.token);
		}
}
