/*
 * Shares text, images and screenshots to WeChat or WeChat Moments through a ShareSDK component,
 * and can show or clear the WeChat authorization. Screenshot sharing runs a coroutine that waits
 * for the end of the frame, captures and writes a JPG through OnScreenCapture, then shares the
 * file held in the path field. The iOS variant instead saves a capture with ScreenCapture, passes
 * it to the native _SavePhoto call and shares that file. The Friend flag, set by the two public
 * screenshot entry points, selects Moments instead of a direct WeChat chat.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Runtime.InteropServices;
using cn.sharesdk.unity3d;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIShareSDK : MonoBehaviour
{

	/// <summary>
	/// Every share method dereferences this field without a null check.
	/// </summary>
	public ShareSDK ssdk;
    [SerializeField]
    private InputField inText;
    [SerializeField]
    private string shareTitle = "kacagame";
    [SerializeField]
    private string shareString = "kacagame welcome !";
    /// <summary>
    /// When true, screenshot shares go to WeChatMoments; when false, to WeChat. The coroutine reads
    /// it at its share step, not when it starts.
    /// </summary>
    [SerializeField]
    private bool  Friend;
    private string screenShotFileName = "testWX";

    /// <summary>
    /// Relative file name that takePhote hands to ScreenCapture. savePhoto joins it to
    /// persistentDataPath, so takePhote must run first.
    /// </summary>
    string _cptrAddr;
    /// <summary>
    /// Full path given to the native save call and then shared by the iOS coroutine.
    /// </summary>
    string _iOSImagePath;
    string path;
    Texture2D mScreenShotImgae;
    /// <summary>
    /// __Internal binds to native code linked statically into the iOS player.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _SavePhoto(string readAddr);

    void Start()
    {
    }

    #region 分享回调方法
    /// <summary>
    /// On failure, each handler here reads the "stack" and "msg" keys of result.
    /// </summary>
    void OnAuthResultHandler(int reqID, ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            printLog("authorize success !" + "Platform :" + type);
        }
        else if (state == ResponseState.Fail)
        {
            printLog("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            printLog("cancel !");
        }
    }
    void OnGetUserInfoResultHandler(int reqID, ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            printLog("get user info result :");
            printLog(MiniJSON.jsonEncode(result));
            printLog("Get userInfo success !" + "Platform :" + type);
        }
        else if (state == ResponseState.Fail)
        {
            printLog("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            printLog("cancel !");
        }
    }

    /// <summary>
    /// Only a failed share shows an Alert here; success only logs.
    /// </summary>
    void OnShareResultHandler(int reqID, ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            printLog("share successfully - share result :");
            printLog(MiniJSON.jsonEncode(result));
            printLog("分享成功");
        }
        else if (state == ResponseState.Fail)
        {
            printLog("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
            Alert.alert("分享失败");
        }
        else if (state == ResponseState.Cancel)
        {
            printLog("cancel !");
        }
    }

    /// <summary>
    /// Shows an Alert on success and on failure, in addition to logging.
    /// </summary>
    void OnGetFriendsResultHandler(int reqID, ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            Alert.alert("分享成功");
            printLog("get friend list result :");
            printLog(MiniJSON.jsonEncode(result));
        }
        else if (state == ResponseState.Fail)
        {
            Alert.alert("分享失败");
            printLog("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            printLog("cancel !");
        }
    }

    void OnFollowFriendResultHandler(int reqID, ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            printLog("Follow friend successfully !");
        }
        else if (state == ResponseState.Fail)
        {
            printLog("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            printLog("cancel !");
        }
    }

    #endregion

    /// <summary>
    /// Falls back to shareString only when no input field is assigned; an assigned but empty field
    /// yields an empty string.
    /// </summary>
    private string getShareText()
    {
        if(inText !=null)
        {
            return inText.text;
        }
        return shareString;
    }


    #region 示例代码

    /** 显示授权信息*/
    public void showAuthInfo()
    {

        // Reads the stored WeChat authorization and shows it as JSON in an Alert.
        Hashtable authInfo = ssdk.GetAuthInfo(PlatformType.WeChat);
        printLog("share result : weChat");
        Alert.alert("PlatformType.WeChat" + MiniJSON.jsonEncode(authInfo));

    }

    /** 取消认证*/
    public void clearAuthorize()
    {

        ssdk.CancelAuthorize(PlatformType.WeChat);
        Alert.alert("clearAuthorize");
    }
    public void shareTextToWX()
    {
        string msg = getShareText();
        ShareContent content = new ShareContent();
        content.SetText(msg);
        content.SetTitle(shareTitle);
        content.SetShareType(ContentType.Text);
        ssdk.ShareContent(PlatformType.WeChat, content);
    }

    public void shareImageToWX(string imagePath)
    {
        string msg = getShareText();
        ShareContent content = new ShareContent();
        content.SetText(msg);
        // The caller's path is passed as an image URL, not as a local image path.
        content.SetImageUrl(imagePath);
        content.SetTitle(shareTitle);
        content.SetShareType(ContentType.Image);
        ssdk.ShareContent(PlatformType.WeChat, content);
    }
    public void shareImageToWXFriend(string imagePath)
    {
        string msg = getShareText();
        ShareContent content = new ShareContent();
        content.SetText(msg);
        content.SetImageUrl(imagePath);
        content.SetTitle(shareTitle);
        content.SetShareType(ContentType.Image);
        // shareType is set to 1 before a Moments share. UIShareTool.ShareHandler resets it to 0
        // when a result with id 1, 2 or 3 arrives.
        ssdk.shareType = 1;
        ssdk.ShareContent(PlatformType.WeChatMoments, content);
    }

    public void shareScreenShotToWX()
    {
        // Friend must be set before the coroutine starts, because the coroutine reads it after the
        // capture.
        Friend = false;
        shareScreenShotToWXAndroid();
    }

    public void shareScreenShotToWXFried()
    {
        Friend = true;
        ssdk.shareType = 1;
        shareScreenShotToWXAndroid();
    }
    public void shareScreenShotToWXAndroid()
    {
        // Both shareScreenShotToWX and shareScreenShotToWXFried start this coroutine.
        StartCoroutine(shotScreenAndSendToWX());
    }
    public void shareScreenShotToWXiOS()
    {
        StartCoroutine(shotScreenAndSendToWXiOS());
    }

    IEnumerator shotScreenAndSendToWX()
    {
        // Waiting for the end of the frame lets ReadPixels in OnScreenCapture see the fully
        // rendered frame.
        yield return new WaitForEndOfFrame();

        OnScreenCapture ();

        string msg = getShareText();
        ShareContent content = new ShareContent();
        content.SetText(msg);
        // OnScreenCapture has just set path; if it threw, path keeps its previous value, or null.
        content.SetImagePath(path);
        content.SetTitle(shareTitle);
        content.SetShareType(ContentType.Image);

		if (Friend)
        {
			ssdk.ShareContent (PlatformType.WeChatMoments, content);
		} else
        {
			ssdk.ShareContent (PlatformType.WeChat, content);
		}
    }

    IEnumerator shotScreenAndSendToWXiOS()
    {

        yield return new WaitForEndOfFrame();
        takePhote();

        // CaptureScreenshot writes its file at the end of a frame, not during the call, so a fixed
        // 0.5 s wait comes before the file is handed to native code. A write that takes longer
        // leaves the file missing at that point.
        yield return new WaitForSeconds(0.5f);

        savePhoto();

        // A further 0.1 s passes before the same path is shared.
        yield return new WaitForSeconds(0.1f);

        string msg = getShareText();
        ShareContent content = new ShareContent();
        content.SetText(msg);
        content.SetImagePath(_iOSImagePath);
        content.SetTitle(shareTitle);
        content.SetShareType(ContentType.Image);

        if (Friend)
        {
            ssdk.ShareContent(PlatformType.WeChatMoments, content);
        }
        else
        {
            ssdk.ShareContent(PlatformType.WeChat, content);
        }
		GLog.log ("IOS分享图片：" + _iOSImagePath);
    }

    /// <summary>
    /// Captures rect and encodes it at JPG quality 20 with JPGEncoder, yielding once per frame
    /// until isDone, then writes the bytes to a fixed file under persistentDataPath.
    /// </summary>
    IEnumerator CaptureScreenshotJPG(Rect rect)
    {
        yield return new WaitForEndOfFrame();

        TextureFormat aTextureFormat = TextureFormat.RGB24;
        // The (int) casts truncate fractional sizes; for example, a width of 800.7 becomes 800.
        Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, aTextureFormat, false);
        screenShot.ReadPixels(rect, 0, 0);
        screenShot.Apply();

        var encoder = new JPGEncoder(screenShot, 20f);
        encoder.doEncoding();

        while (!encoder.isDone)
        {
            yield return null;
        }

        string filename = Application.persistentDataPath + "/screenName.png";

        System.IO.File.WriteAllBytes(filename, encoder.GetBytes());

        Debug.Log(string.Format("截屏了一张图片: {0}", filename));
    }

    public void savePhoto()
    {
        // If called before takePhote, _cptrAddr is null and the path ends in a slash.
        _iOSImagePath = Application.persistentDataPath + "/" + _cptrAddr;
        Debug.Log("_SavePhoto" + _iOSImagePath);
        _SavePhoto(_iOSImagePath);
    }

    public void takePhote()
    {
        Debug.Log("TakePhoto");
        string cptrAddr = "testpic";
        //iphone 拍照的地址
        string readAddr = Application.persistentDataPath + "/" + cptrAddr;
        Debug.Log("cptr:" + cptrAddr + ", read:" + readAddr);

        // On mobile players, Unity resolves a bare file name against persistentDataPath, which is
        // why readAddr and savePhoto build the same full path.
        ScreenCapture.CaptureScreenshot(cptrAddr);

        _cptrAddr = cptrAddr;
    }

    void screenShort()
    {
        StartCoroutine(shortPic());
    }

    IEnumerator shortPic()
    {
        yield return new WaitForEndOfFrame();

        OnScreenCapture();
    }

    void OnScreenCapture()
    {
        try
        {
            int iWidth = Screen.width;
            int iHeight = Screen.height;
            Texture2D screenShotPic = new Texture2D(iWidth, iHeight, TextureFormat.RGB24, false);
            screenShotPic.ReadPixels(new Rect(0, 0, iWidth, iHeight), 0, 0, true);
            // JPG bytes at the encoder's default quality, encoded before Compress changes the
            // texture.
            byte[] imageBytes = screenShotPic.EncodeToJPG();
            // Only the extension; with screenShotFileName it gives testWX.jpg.
            string fileName = ".jpg";
            screenShotPic.Compress(false);
            screenShotPic.Apply();
            mScreenShotImgae = screenShotPic;
            // 如果是手机平台 则保存在手机中
            if (Application.platform == RuntimePlatform.Android ||
                Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // Mobile branch, the same as the PNG version: a file found at this first-built
                // path is moved, and the bytes end up in folderPath.
                path = Application.persistentDataPath + screenShotFileName + fileName;
                string path_tmp = path;
                string folderPath = Application.platform == RuntimePlatform.Android ?
                    "/mnt/sdcard/moliputao" : Application.persistentDataPath;
                if (!System.IO.Directory.Exists(folderPath))
                {
                    System.IO.Directory.CreateDirectory(folderPath);
                }
                folderPath = folderPath + "/" + screenShotFileName + fileName;
                if (System.IO.File.Exists(path_tmp))
                {
                    System.IO.File.Move(path_tmp, folderPath);
                }
                path = folderPath;
            }
            else if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                path = Application.dataPath;
                // For example, C:/Game/Assets becomes C:/Game/testWX.jpg.
                path = path.Replace("/Assets", "/" + screenShotFileName + fileName);
            }
            System.IO.File.WriteAllBytes(path, imageBytes);
            mScreenShotImgae = screenShotPic;
        }
        catch (Exception ex)
        {
            // Exceptions are logged and swallowed, so the calling coroutine still goes on to share
            // whatever path holds.
            Debug.Log("ScreenCaptrueError:" + ex);
        }
    }

    #endregion

    #region log

    /** 打印日志*/
    private void printLog(string log)
    {
		GLog.log (log);
    }

    #endregion
}
