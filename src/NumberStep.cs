/*
 * Stepper that keeps a float value between minValue and maxValue, changed by the add and sub
 * buttons or from code. Every change goes through checkShow, which clamps the value, disables
 * whichever button would leave the range, shows the number and fires onChange only when the value
 * differs from the last one reported. The isMunal flag goes to listeners unchanged: add and sub
 * pass true, and bound changes pass false.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumberStep : MonoBehaviour
{
	[SerializeField]
	private Text numText;
	[SerializeField]
	private Button  addBtn;
	[SerializeField]
	private Button subBtn;
	[SerializeField]
	private float value;
	[SerializeField]
	private float minValue;
	[SerializeField]
	private float maxValue = 10;
	[SerializeField]
	private float step = 1;
	private float  lastValue;

	public OnChange onChange;

	// Use this for initialization
	void Start ()
	{
		
		checkShow (false);
	}

	public void setStep (int step)
	{
		this.step = step;
	}

	private void checkShow (bool isMunal)
	{

		if (value > maxValue) {
			value = maxValue;
		} else if (value < minValue) {
			value = minValue;
		}
	
		subBtn.interactable = (value > minValue);
		addBtn.interactable = (value < maxValue);
		numText.text = value + "";

		// lastValue starts at 0, so a starting value of 0 fires no onChange at Start.
		if (value != lastValue) {
			lastValue = value;
			if (onChange != null) {
				onChange (value, isMunal);
			}
		}

	
	}

	public void add ()
	{
		value += step;
		checkShow (true);
	}

	public void sub ()
	{
		value -= step;
		checkShow (true);
	}

	public void setValue (float value, bool isMunal)
	{
		if (this.value != value) {
			this.value = value;
			checkShow (isMunal);
		}
	}

	public void foceSetValue (float value)
	{
		// Widens the bounds instead of clamping: with a max of 10, foceSetValue(15) raises max to
		// 15 and then sets the value to 15.
		if (maxValue < value) {
			maxValue = value;
		}
		if (minValue > value) {
			minValue = value;
		}
		setValue (value, false);
	}

	public float getValue ()
	{
		return (value);
	}

	public void setMaxValue (float value)
	{
		if (value < minValue) {
			value = minValue;
		}
		if (maxValue != value) {
			maxValue = value;
			checkShow (false);
		}
	}

	public float getMaxValue ()
	{
		return(maxValue);
	}

	public void setMinValue (float value)
	{
		if (value > maxValue) {
			value = maxValue;
		}
		if (minValue != value) {
			minValue = value;
			checkShow (false);
		}
	}

	public float getMinValue ()
	{
		return minValue;
	}
	
}
