/*
 * While this component exists it listens to the ShareSDK share result and shows an alert for
 * success, error or cancel; other result codes and the type argument are ignored.
 */
using UnityEngine;
using cn.sharesdk.unity3d;

public class ShareEnvent : MonoBehaviour {

	public ShareSDK sdk;

	void Start () 
	{
		sdk.onshareid += new ShareSDK.OnShareId (ShareHandler);
	}

	void OnDestroy()
	{
		sdk.onshareid -= new ShareSDK.OnShareId (ShareHandler);
	}

	private void ShareHandler(int shareid, int type)
	{
		switch (shareid) 
		{
		case ThirdPartyConfig.SHARE_SUCCESS:
			{
				Alert.alert("分享成功");
			}
			break;
		case ThirdPartyConfig.SHARE_ERROR:
			{
				Alert.alert("分享出错");
			}
			break;
		case ThirdPartyConfig.SHARE_CAncel:
			{
				Alert.alert("分享取消");
			}
			break;
		default:
			break;
		}
	}
}
