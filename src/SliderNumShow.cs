/*
 * Writes the slider's value into whichever of the Text and the ImageString are assigned. Start
 * shows the first value, and each later call to onSliderChange refreshes both.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderNumShow : MonoBehaviour
{

	[SerializeField]
	private Slider slider;
	[SerializeField]
	private Text text;
	[SerializeField]
	private ImageString imageText;
	
	// Use this for initialization
	void Start ()
	{
		onSliderChange ();
	}

	public void onSliderChange ()
	{
		
		if (text != null) {
			text.text = slider.value + "";
		}
		if (imageText) {
			imageText.setValue (slider.value + "");
		}
	}
}
