/*
 * WutongConsume uses the index of the rentoggle that is on to pick a price table entry and set
 * renshu, and uses the jutoggle index for jushu. It adds 5 in some cases, then display writes
 * price times jushu to ConsumeText, split among renshu when fentan is on.
 */
using UnityEngine;
using System.Collections.Generic;
using com.priravo.game.user;
using com.priravo.game.poker;
using UnityEngine.UI;

public class ConsumeWutong : MonoBehaviour
{
    #region 控件
    [SerializeField]
    private Text ConsumeText;
    [SerializeField]
    private Toggle[] rentoggle;
    [SerializeField]
    private Toggle[] jutoggle;
    [SerializeField]
    private Toggle fentan;
    [SerializeField]
    private Toggle zhuang;
    #endregion
    // Use this for initialization
    void Start()
    {

        WutongConsume();


    }

    void display( int xiaohao, int jushu, int ren)
    {
		int mana = 0;
		mana = xiaohao * jushu;
		if (fentan.isOn) {
			float f = (float)(mana / ren);
			// This rounds the share up. For example, 23 over 3 gives 7 by integer division, plus 1
			// for the remainder, so the text shows ×8.
			if (mana % ren != 0) {
				f = f + 1;
			}
			ConsumeText.text = "×" + f.ToString ();
		} else {
			ConsumeText.text = "×" + mana.ToString ();
		}
    }

    private Dictionary<int, int> priceDic;
    private int getPriceDic(int a)
    {
        if (priceDic == null)
        {
            priceDic = new Dictionary<int, int>();
            priceDic.Add(2, 13);
            priceDic.Add(3, 18);
            priceDic.Add(4, 25);
            priceDic.Add(5, 33);
            priceDic.Add(6, 41);
        }
        return priceDic[a];
    }

    public void WutongConsume()
    {
        int xiaohao = 0;
        int jushu = 0;
		int renshu = 0;
        for (int i = 0; i < rentoggle.Length; i++)
        {
            if (rentoggle[i].isOn)
            {
                xiaohao = getPriceDic(i + 2);
				renshu = i + 2;
            }
        }
        for (int i = 0; i < jutoggle.Length; i++)
        {
            if (jutoggle[i].isOn)
            {
                jushu = i + 1;
            }
        }
		// With zhuang on, 5 is added for every table entry. With it off, only the 33 and 41
		// entries (rentoggle indices 3 and 4) still get the extra 5.
		if (zhuang.isOn) {
			xiaohao += 5;
		} else if (xiaohao == 33|| xiaohao == 41) {
			xiaohao += 5;
		}
        display(xiaohao, jushu, renshu);

    }
}
