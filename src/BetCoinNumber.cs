/*
 * Lays out an integer as a centred row of digit sprites. The template renderer shows the first
 * digit and one clone per further digit sits gap units to its right. The flag picks one of two
 * background sprites, which is then stretched according to the digit count.
 */
using UnityEngine;

public class BetCoinNumber : MonoBehaviour {
    public Sprite[] numberSprite;
    public SpriteRenderer template;

    public Sprite[] colorBg;
    public SpriteRenderer bg;
    
    string str;
    int _length;
    int ii;
    int i;
    public int gap = 12;
    /// <summary>
    /// Holds only the clones made by Setup; the template renderer itself is never added here.
    /// </summary>
    private System.Collections.Generic.List<SpriteRenderer> numList = new System.Collections.Generic.List<SpriteRenderer>();
    // Use this for initialization
    public void Setup(int num,bool b) {
        i = 0;
        str = num.ToString();
        _length = str.Length;
        // Left offset that centres the row, using integer maths: for 3 digits at gap 12, kk =
        // -(2*12)/2 = -12, so digits land at x = -12, 0, 12.
        float kk = -(_length - 1) * gap / 2;

        ii = int.Parse(str.Substring(0, 1));
        template.sprite = numberSprite[ii];
        Vector3 newPos = new Vector3(gap * i + kk, 0, 0);
        newPos.z = 0;
        template.gameObject.transform.localPosition = newPos;
        i = 1;
        while (i < _length) {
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

        if (b) {
            bg.sprite = colorBg[0];
        }
        else {
            bg.sprite = colorBg[1];
        }
        // Integer division widens the background in steps: 1 or 2 digits give x scale 1, 3 to 5
        // digits give 2, and 6 to 8 digits give 3.
        bg.gameObject.transform.localScale = new Vector3(_length / 3 +1, 1,1);
    }
}
