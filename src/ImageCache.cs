using System.Collections.Generic;

/// <summary>
/// Loads the images of WWWImage through LeanLoader's cache, and drops a url from the cache once
/// no image shows it any more.
/// </summary>
public class ImageCache
{
	public static readonly ImageCache instance = new ImageCache ();

	private readonly Dictionary<string, List<WWWImage>> users = new Dictionary<string, List<WWWImage>> ();

	public void load (WWWImage image, LLOptions options, string url)
	{
		List<WWWImage> list;
		if (!users.TryGetValue (url, out list)) {
			list = new List<WWWImage> ();
			users [url] = list;
		}
		if (!list.Contains (image)) {
			list.Add (image);
		}
		LeanLoader.load (url, options);
	}

	public void unload (WWWImage image, string url)
	{
		List<WWWImage> list;
		if (url == null || !users.TryGetValue (url, out list)) {
			return;
		}
		list.Remove (image);
		if (list.Count == 0) {
			users.Remove (url);
			LeanLoader.deleteCache (url);
		}
	}
}
