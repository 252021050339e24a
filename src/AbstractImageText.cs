/*
 * Base for image-based text widgets; every setValue overload does nothing unless overridden.
 */
using UnityEngine;

public abstract class AbstractImageText : MonoBehaviour {
	public virtual void setValue(string str)
	{

	}

	public virtual void setValue(string str, int value)
	{
		
	}

	public virtual void setValue(int value)
	{
		
	}
}
