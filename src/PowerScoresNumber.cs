/*
 * Shows a centred row of digit sprites for a power score and hides it three seconds later. Setup
 * writes the first digit into the template and clones the template for each remaining digit,
 * recording every clone in numList. completeHide waits, deactivates the object and destroys the
 * recorded clones.
 */
using UnityEngine;
using System.Collections;

public class PowerScoresNumber : MonoBehaviour {
    public Sprite[] numberSprite;
    public SpriteRenderer template;

    string str;
    int _length;
    int ii;
    int i;
    public int gap = 52;
    private System.Collections.Generic.List<SpriteRenderer> numList = new System.Collections.Generic.List<SpriteRenderer>();
    // Use this for initialization
    public void Setup(int num) {
        i = 0;
        str = num.ToString();
        _length = str.Length;
        // Centres the row using integer maths: 4 digits at gap 52 give kk = -(3*52)/2 = -78,
        // placing the digits at -78, -26, 26 and 78.
        float kk = -(_length - 1) *gap / 2;

        ii = int.Parse(str.Substring(0, 1));
        template.sprite = numberSprite[ii];
        Vector3 newPos = new Vector3(gap * i+kk, 0, 0);
        newPos.z = 0;
        template.gameObject.transform.localPosition = newPos;
        i = 1;
        while (i<_length) {
            SpriteRenderer newSr = GameObject.Instantiate(template);
            newSr.gameObject.transform.parent = template.transform.parent;
            ii = int.Parse(str.Substring(i, 1));
            newSr.sprite = numberSprite[ii];
            newSr.gameObject.transform.localScale = Vector3.one;
            newPos = new Vector3(gap * i + kk, 0, 0);
            newPos.z = 0;
            newSr.gameObject.transform.localPosition = newPos;
            i++;
            numList.Add(newSr);
        }

        // Each Setup call starts its own timer. Whichever timer fires first hides the object and
        // destroys every clone listed at that moment.
        StartCoroutine("completeHide");
    }

  

    /// <summary>
    /// Destroys the copied digit GameObjects so that the next Setup starts from the template alone.
    /// </summary>
    IEnumerator completeHide() {
        yield return new WaitForSeconds(3);

        gameObject.SetActive(false);
        foreach (SpriteRenderer sr in numList) {
            Destroy(sr.gameObject);
        }
        numList.Clear();
    }
}
