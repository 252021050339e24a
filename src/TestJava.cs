/*
 * Calls Java methods on the current Android activity through Unity's JNI bridge: each public
 * method looks up UnityPlayer.currentActivity and invokes a named method on it. javaGetString and
 * javaResetLayout report progress, then the returned value or any exception, through Alert; openWX
 * catches nothing, so a failed lookup or call reaches its caller.
 */
using UnityEngine;

public class TestJava : MonoBehaviour 
{
    // Use this for initialization
	void Start () 
    {
	
	}

    public void openWX()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("javaIntentActivity", "第一个 wx Activity");
    }

    public void javaGetString()
    {
        Alert.alert("javaGetString before");
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // Call<string> needs an activity method taking one string and returning a string; the
            // result is shown after the prefix.
            string s = jo.Call<string>("javaGetString", " testC ");
            Alert.alert("javaGetString:"+s);
        }
        catch (System.Exception e)
        {
            Alert.alert(e.ToString());
        }
    }

    public void javaResetLayout()
    {
        Alert.alert("javaResetLayout before");
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            int s = jo.Call<int>("JavaResetLayout");
            Alert.alert("javaResetLayout:" + s);
        }
        catch (System.Exception e)
        {
            Alert.alert(e.ToString());
        }
    }
}
