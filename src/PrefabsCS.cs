using UnityEngine;

/// <summary>
/// Holds prefab references only.
/// </summary>
public class PrefabsCS : MonoBehaviour {

	public GameObject[] go;
	// Use this for initialization
	void Start () {
		print(1);
	}
	

}
