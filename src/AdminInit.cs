/*
 * Registers a RouletteTableAdminData parser under code 2000 when this object wakes.
 */
using UnityEngine;
using com.priravo.admin.data;
using com.priravo.pdp;
public class AdminInit : MonoBehaviour
{

	// Use this for initialization
	void Awake ()
	{
		AbstractProtocalDataParser.reg (2000, new RouletteTableAdminData ()); 
	}
}
