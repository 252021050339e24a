/*
 * Clears the shared local game data's token once when this component starts.
 */
using UnityEngine;
using com.priravo.game;
public class ClearData : MonoBehaviour {

    void Start() {
        LocalGameData.instance.token = string.Empty;
    }

    void Update() {
    }

}
