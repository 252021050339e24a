/*
 * Turns clicks on any UIDoubleClick object into static click, double-click and two-confirm events.
 * The last clicked object and its time are static, so all instances share one click history, and a
 * click on a different object starts a new pairing.
 */
using UnityEngine;
using System;

public class UIDoubleClick : MonoBehaviour
{

	public static OnClick onDoubleClickEvent = null;
	public static OnClick onClickEvent = null;
	public static OnClick onTwoConfimClickEvent = null;//用户同时或者一定间隔点击时的处理，这时的第一次处理与第二次处理是一样的。

	[SerializeField]
	private int doubleClickTime = 300;

    private static GameObject lastClickObject;
    private static DateTime lastClickTime;
    private static void OnClick(GameObject obj, int doubleClickTime)
    {
        System.DateTime now = System.DateTime.Now;
        if(UIDoubleClick.lastClickObject == obj){//如果是同一个目标
            // Duration keeps the gap positive even if the clock moved back. Example with 300 ms:
            // clicks on one object at 0 and 200 ms fire onClickEvent, then onDoubleClickEvent
            // only; clicks at 0 and 500 ms fire onClickEvent, then onTwoConfimClickEvent followed
            // by another onClickEvent.
            TimeSpan span = now.Subtract(UIDoubleClick.lastClickTime).Duration();
            double ms = span.TotalMilliseconds;
            GLog.log("点击时差：" + ms);
            if (ms < doubleClickTime)//双击 
            {
                // Clearing the history makes a third quick click start a new pair instead of
                // another double click.
                UIDoubleClick.lastClickObject = null;
                if (onDoubleClickEvent != null)
                {
                    onDoubleClickEvent(obj);
                }   
                return;
            }
            else
            {
                UIDoubleClick.lastClickObject = null;
            }
            if (UIDoubleClick.onTwoConfimClickEvent != null)
            {
                onTwoConfimClickEvent(obj);
            }
        }

	
        UIDoubleClick.lastClickTime = now;
        UIDoubleClick.lastClickObject = obj;
        
            
        if (onClickEvent != null)
        {
            onClickEvent(obj);
        }

    }

    public void onClick()
    {
         
        OnClick(gameObject, doubleClickTime);
    }

    
}
