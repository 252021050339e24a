/*
 * Draws a string with sprites by matching each character against charList and using the sprite at
 * the same index in stringSprite. setValue stores the text and calls showString, which fills or
 * hides Image slots. It then positions the shown slots left to right by width plus space and
 * shifts them for center or right alignment.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageString : AbstractImageText 
{
	public enum AlignMode{
		center,
		left,
		right,
	}
	public AlignMode alin;

	public Sprite[] stringSprite;	
	public string[] charList;
	public float space;

	public string _str;
	private int _length;


	public Image[] cnum;
	

	public void Start() 
	{	
		// Applies text set in the Inspector once the component starts.
		if(_str!=null){
			setValue(_str);
		}
	}
	public override void setValue(string str){
	
		this._str = str;
		// A null string counts as length 0, which hides every slot.
		_length=str!=null?str.Length:0;
		showString();
	}
	public string getValue()
	{
		return _str;
	}
	
	private int getCharIndex(string chr){
		if(charList!=null&&charList.Length>0){
			for(int i=0,_i=charList.Length;i<_i;i++){
				// Returns the first match, so later duplicate entries in charList are never used.
				if(charList[i]==chr){
					return i;
				}
			}

		}
		return -1;
	}

	private void showString()
	{
		
		Image im=null;

		for (int i=0,_i=cnum.Length; i<_i; i++) {
			im = cnum[i];
			if (i >= _length) {
				im.gameObject.SetActive(false);
				continue;
			}
			int cIndex=getCharIndex(_str.Substring(i, 1));
			// A character not in charList leaves its slot's active state and sprite unchanged, yet
			// the slot is still positioned below.
			if(cIndex<0){
				continue;
			}
			im.gameObject.SetActive(true);
			im.sprite = stringSprite[cIndex];
		}
		

		
		int count = Mathf.Min (_length, cnum.Length);
		float _w = 0;
		for (int i=0; i < count; i++) 
		{
			im = cnum[i];
			RectTransform rt=(RectTransform)im.transform;

			Vector3 position=rt.localPosition;
			float half= (rt.sizeDelta.x/2);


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
			al=_w/2;
		}else{
			al=_w;
		}
		
		
		for (int i=0; i<count; i++) 
		{
			im = cnum[i];
			Vector3 position=im.transform.localPosition;
			position.x -=al;
			im.transform.localPosition = position;
		}
		
	}
}
