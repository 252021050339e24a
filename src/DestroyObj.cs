/*
 * Lets other code or inspector-wired events destroy this component's GameObject.
 */
using UnityEngine;

public class DestroyObj : MonoBehaviour {

    public void DestroyThis()
    {
        Destroy(gameObject);
    }
}
