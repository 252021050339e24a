using UnityEngine;

/// <summary>
/// One shared component of type T, created on first use on an object of its own that stays
/// across scene loads until clear() is called.
/// </summary>
public static class ServiceLocator<T> where T : MonoBehaviour
{
	private static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				GameObject go = new GameObject (typeof(T).Name);
				Object.DontDestroyOnLoad (go);
				instance = go.AddComponent<T> ();
			}
			return instance;
		}
	}

	public static void clear ()
	{
		if (instance != null) {
			Object.Destroy (instance.gameObject);
		}
		instance = null;
	}
}
