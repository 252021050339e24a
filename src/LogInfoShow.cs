/*
 * Each frame, drains every pending entry from GLog.readLog into a StringPool (constructed with 30)
 * and writes the pool's combined string to the Text only when the pool reports a change.
 */
using UnityEngine;
using UnityEngine.UI;


  
public class LogInfoShow : MonoBehaviour
{
    [SerializeField] private Text infoText;
    private com.priravo.utils.StringPool sp = new com.priravo.utils.StringPool(30);

    public LogInfoShow()
    {

    }
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        string log = null;
        while ((log = GLog.readLog()) != null)
        {
            sp.add(log);
        }

        if (sp.isChanged())
        {
            infoText.text = sp.getString();
        }
	}
}
