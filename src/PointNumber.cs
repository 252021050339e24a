/*
 * Shows a score as a row of digit sprites that rises and settles back. Setup puts the first digit
 * on the template, and Update then adds one further digit per frame. One frame after Setup, the
 * coroutine starts a rise of gap units. AnimEnd1 moves the row back down, and AnimOver destroys
 * it.
 */
using UnityEngine;
using System.Collections;

public class PointNumber : MonoBehaviour {
    public Sprite[] numberSprite;
    public SpriteRenderer template;

    string str;
    int _length ;
    int ii;
    int i;
    public int gap = 30;
    // Use this for initialization
    public void Setup(int num) {

        str = num.ToString();
        _length = str.Length;
        ii = int.Parse(str.Substring(0, 1));
        template.sprite = numberSprite[ii];
        i=1;
        StartCoroutine("initNumber");
    }

    // Update is called once per frame
    void Update () {
        if (i <  _length) {
            SpriteRenderer newSr = GameObject.Instantiate(template);
            newSr.gameObject.transform.parent = gameObject.transform;
            ii = int.Parse(str.Substring(i, 1));
            newSr.sprite = numberSprite[ii];
            newSr.gameObject.transform.localScale = Vector3.one;
            // Digits are placed from this object's origin rather than centred, and the first digit
            // keeps the template's own position: for 345 at gap 30, the 4 sits at x = 30 and the 5
            // at x = 60.
            Vector3 newPos = new Vector3(gap * i, 0, 0);
            newPos.z = 0;
            newSr.gameObject.transform.localPosition = newPos;
            i++;
        }
    }

    IEnumerator initNumber() {
        yield return null;
        startAnim();
    }

    void startAnim() {
        
        iTween.MoveBy(gameObject, iTween.Hash("speed", 100f, "y", gap,
            "easeType", "easeInOutExpo",
            "loopType", "none",
            "delay", 0.2,
            "oncomplete", "AnimEnd1"));
    }

    void AnimEnd1() {
        iTween.MoveBy(gameObject, iTween.Hash("speed", 60f, "y", -gap,
            "easeType", "easeInOutExpo",
            "loopType", "none",
            "delay", 0.6,
            "oncomplete", "AnimOver"));
    }

    void AnimOver() {
        Destroy(gameObject);
    }
}
