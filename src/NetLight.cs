/*
 * Tints the Image on this GameObject green while GameSocket reports a connection and red
 * otherwise, checking again every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class NetLight : MonoBehaviour
{
    private Image image;
    private Color green;
    private Color red;
    public NetLight()
    {
    }
	// Use this for initialization
	void Start ()
    {
        green = new Color(0, 1, 0);
        red = new Color(1, 0, 0);
        // The Image must sit on this same GameObject.
        image = GetComponent<Image>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (GameSocket.instance.isConnected)
        {
            image.color = green;
        }
        else
        {
            image.color = red;
        }
    }
}
