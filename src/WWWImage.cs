/*
 * Loads an image from a URL through ImageCache and shows it as the sprite of an Image. Start
 * begins loading when both an image and a URL are set. load(url) switches to a new URL unless it
 * equals the last one requested, and unload or OnDestroy releases the URL from the cache and
 * clears both URL fields. showLog appends debug lines to testText when it is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class WWWImage : MonoBehaviour
{

	[SerializeField]
	private string imageUrl = "";
	
	[SerializeField]
	private Image image;
	
	[SerializeField]
	private int cacheLifeSeconds = int.MaxValue;
	
	[SerializeField]
	private bool useCache = true;
	
	[SerializeField]
	private bool cacheForever;

	public UnityEngine.UI.Text testText;

	// Use this for initialization
	private string loadUrl;
	
	void Start ()
	{
		showLog ("start imageUrl = " + imageUrl);
		if (image == null) {
			image = gameObject.GetComponent<Image> ();
		}
		
		if (image != null && !string.IsNullOrEmpty (imageUrl)) {
			startLoad ();	
		}
		
	}

	private void showLog (string log)
	{
		if (testText != null) {
			testText.text += log + "\n";
		}
	}

	private void startLoad ()
	{
		showLog ("startLoad:" + getImageUrl ());
		// cacheForever overrides whatever cache life in seconds was set.
		if (cacheForever) {
			cacheLifeSeconds = int.MaxValue;
		}
			LLOptions ops = new LLOptions ();

		ops.setOnLoad ((texture)=>{

			onImageLoaded(texture);
		});
		ops.setUseCache (useCache);
		ops.setCacheLife (cacheLifeSeconds);
		loadUrl = getImageUrl ();
			ImageCache.instance.load (this, ops, loadUrl);
	
	}

	protected virtual string getImageUrl ()
	{
		return imageUrl ;
	}
	
	private void onImageLoaded (Texture2D texture)
	{
		showLog ("加载完成" + this.getImageUrl ());
		
		
		// The sprite covers the whole texture and has a centred pivot.
		Sprite itemSprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f)); 
		image.sprite = itemSprite;
	}
	
	void OnDestroy ()
	{
		
		this.checkClear ();
	}

	private void checkClear ()
	{
		ImageCache.instance.unload (this, imageUrl);
		imageUrl = null;
		loadUrl = null;
		showLog ("clear");
	}

	public void unload ()
	{
		checkClear ();
	}

	public void load (string url)
	{
		showLog ("load:" + url + " loadUrl:" + loadUrl);

		// loadUrl is nulled by checkClear, so the same URL can load again after an unload.
		if (loadUrl == url) {
			return;
		}
		imageUrl = url;
		
		if (image != null) {
			startLoad ();	
		}

	
	}



}
