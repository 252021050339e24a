/*
 * Queries ThirtweenGameData.instance.hasXPoker() once when the component starts.
 */
using UnityEngine;

public class ThirtweenShuiInit : MonoBehaviour {
    private void Start()
    {
        bool hasXPoker = com.priravo.game.poker.thirtween.ThirtweenGameData.instance.hasXPoker();
    
    }
}
