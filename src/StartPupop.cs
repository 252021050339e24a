/*
 * Shows window only for the first StartPupop that has a window assigned; the static flag then
 * keeps it hidden for later instances.
 */
using UnityEngine;

public class StartPupop : MonoBehaviour
{
    #region 控件
    public GameObject window;
    #endregion
    //定义全局变量
    public static bool ispupop = true;
    // Use this for initialization
    void Start()
    {
        if (window != null)
        {
            window.SetActive(ispupop);
            ispupop = false;
        }
    }
	
}
