/*
 * Shows the splash loading object when the scene starts and hides it after a two-second coroutine
 * wait; Update does nothing.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using com.priravo.game.fisher.message;
using com.priravo.gate.message;

public class FisherLoginHall : MonoBehaviour
{
    [SerializeField]
    private GameObject splashLoading;
    private void Start()
    {
        splashLoading.gameObject.SetActive(true);
        StartCoroutine(loading());
    }
    private IEnumerator loading()
    {
        yield return new WaitForSeconds(2.0f);
        splashLoading.gameObject.SetActive(false);
    }
    private void Update()
    {
    }
}
