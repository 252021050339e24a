/*
 * Draws an integer as a row of digit sprites in preset Image slots. setValue and setup store the
 * number and call showNumber, which picks a sprite per digit and hides unused slots. It then lays
 * the shown digits out left to right by their widths plus space, and shifts them for center or
 * right alignment.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageNumber : MonoBehaviour 
{
	public enum AlignMode{
		center,
		left,
		right,
	}
	public AlignMode alin;
	
	/// <summary>
	/// Indexed by the digit's value, so it must hold the sprites for 0 to 9 in that order.
	/// </summary>
	public Sprite[] numberSprite;	
	public float space;
	
	private string str; 
	private int _length;
	private int _value;
	
	public Image[] cnum;
	
	
	public void Start() 
	{			
	}
	public void setValue(int num){
		setup (num);
	}
	public int getValue()
	{
		return _value;
	}
	public void setup(int num)
	{
		_value = num;
		showNumber(num);		
	}
	
	/// <summary>
	/// Each digit needs an Image slot; digits beyond cnum are neither drawn nor laid out.
	/// A negative number's minus sign fails to parse.
	/// </summary>
	private void showNumber(int num)
	{
		
		Image im=null;
		
		str = num.ToString();
		_length=Mathf.Min(str.Length, cnum.Length);

		for (int i=0,_i=cnum.Length; i<_i; i++) {
			im = cnum[i];
			if (i >= _length) {
				im.gameObject.SetActive(false);
				continue;
			}
			im.gameObject.SetActive(true);
			im.sprite = numberSprite[int.Parse(str.Substring(i, 1))];
		}
		

		
		float _w = 0;
		for (int i=0; i<_length; i++) 
		{
			im = cnum[i];
			RectTransform rt=(RectTransform)im.transform;

			Vector3 position=rt.localPosition;
			float half= (rt.sizeDelta.x/2);
			// Each digit's center sits half its width past the running edge. With two 40-wide
			// digits and space 10, the centers land at 20 and 70, and _w ends at 100.
			_w+=half;
			position.x=_w;
			_w+=half+space;
			
			rt.localPosition=position;
			
		}
		
		if (alin == AlignMode.left) {
			return;
		}
		float al;
		if(alin==AlignMode.center){
			// _w includes the space after the last digit, so centering shifts by half of it as
			// well: the example above moves to -30 and 20.
			al=_w/2;
		}else{
			al=_w;
		}


		for (int i=0; i<_length; i++) 
		{
			im = cnum[i];
			Vector3 position=im.transform.localPosition;
			position.x -=al;
			im.transform.localPosition = position;
		}
		
	}
}
