/*
 * Declares shared delegate signatures for callbacks and events, and a GoodsName enum with two
 * values, 0 and 1.
 */
using UnityEngine;

public delegate void Callback();

public delegate void Callback01(object param1);

public delegate void Callback02(object param1, object param2);

public delegate void OnChange(float value, bool isMunal);

public delegate void OnClick(GameObject obj);

public delegate void OnEvent();

public delegate void OnOneIntEvent(int v);

public delegate void VilleCallbackParam(params object[] p_param);

public enum GoodsName {
	roomgoods = 0,
	linpai = 1,
}
