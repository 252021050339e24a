/*
 * Writes a cost into ConsumeText from the toggles that are on, using one of two formulas chosen by
 * EVVARA. consumeCalculation multiplies a per-index ren value by jushu. ZYLCconsume looks up a
 * price keyed by a product of toggle-derived factors.
 */
using UnityEngine;
using System.Collections.Generic;
using com.priravo.game.user;
using com.priravo.game.poker;
using UnityEngine.UI;

public class Consume : MonoBehaviour {
    #region 控件
	[SerializeField]
	private Toggle[] rentoggle;
	[SerializeField]
	private Toggle[] jutoggle;
	[SerializeField]
	private Toggle fentan;
	[SerializeField]
	private bool EVVARA;
	#endregion
	// Use this for initialization
	void Start () {
		
		// EVVARA picks the cost formula once at start.
		if (EVVARA) {
			ZYLCconsume ();
		} else {
			consumeCalculation ();
		}

	}

    void display(int ren, int jushu)
    {
    int  mana = 0;
		if (fentan.isOn) {
			// With fentan on, ren is ignored and a fixed 6 per jushu is used. For example, jushu 2
			// gives ×12; with fentan off and ren 25, it gives ×50.
			mana = 6 * jushu;
			ConsumeText.text = "×" + mana.ToString();
		} else {
			mana = ren * jushu;
			ConsumeText.text = "×" + mana.ToString();
		}
    }
	public void consumeCalculation(){
		int ren=0,jushu =0;
		int[] arr = new int[]{ 15,20,25,30,35 };
		for (int i = 0; i < rentoggle.Length; i++) {
			if (rentoggle [i].isOn) {
				ren = arr [i];
			}
		}
		for (int i = 0; i < jutoggle.Length; i++) {
			if (jutoggle [i].isOn) {
				jushu = i + 1;
			}
		}
		display ( ren, jushu );

	}



	private Dictionary<int,int> priceDic;
	private int getPriceDic(int a){
		if (priceDic == null) {
			priceDic = new Dictionary<int, int> ();
			priceDic.Add (8,2);
			priceDic.Add (12,3);
			priceDic.Add (16,4);
			priceDic.Add (24,6);
			priceDic.Add (36,7);
			priceDic.Add (48,8);
		}
		return priceDic [a];
	}

	[SerializeField]
	private Text ConsumeText;

	//计算方法
	public void ZYLCconsume(){
		int a = 0;
		int[] arr = new int[]{ 3,1 };
		for (int i = 0; i < jutoggle.Length; i++) {
			if (jutoggle [i].isOn) {
				a = arr [i];
			}
		}

		int b = 0;
		for (int i = 0; i < rentoggle.Length; i++) {
			if (rentoggle [i].isOn) {
				b = (4-i);
			}
		}

		// For example, jutoggle[0] and rentoggle[1] on give a = 3 and b = 3, so c = 3*4*3 = 36 and
		// the price is 7. Each pairing of a in {1,3} with b in {2,3,4} hits a table key; any other
		// c throws KeyNotFoundException.
		int c = a*4*b;

		int price = getPriceDic (c);

		ConsumeText.text = "×" + price.ToString();

	}
}
