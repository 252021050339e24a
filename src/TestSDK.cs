/*
 * Demo MonoBehaviour that registers ShareSDK result callbacks in Start and shares either the input
 * field's text or a saved screenshot to WeChat. A screenshot goes through screenShort, then
 * shortPic, then OnScreenCapture, which writes a PNG and stores its location in the shared path
 * field. sendToWxImage reads that field, so a capture must finish before an image share has a file
 * to send. Each callback reports into logText through printLog, and pressing Escape quits the
 * application.
 */
using UnityEngine;
using System.Collections;
using System;
using cn.sharesdk.unity3d;
using UnityEngine.UI;


/// <summary>
/// This demo shows how to use all functions of ShareSDK
/// 本示例着重演示ShareSDK各项功能的用法
/// </summary>
public class TestSDK : MonoBehaviour
{

    public GUISkin demoSkin;

    /// <summary>
    /// Must be assigned in the inspector, because Start dereferences it to register callbacks.
    /// </summary>
    public ShareSDK ssdk;

    public InputField msgText;
    public Text logText;

    /// <summary>
    /// Written only by OnScreenCapture and read by sendToWxImage. It stays null until a capture on
    /// Android, iOS or the Windows editor assigns it.
    /// </summary>
    private string path;

    private Texture2D mScreenShotImgae;
    private string screenShotFileName = "testWX";

    /// <summary>
    /// Each handler is set with plain assignment, so it replaces any earlier handler and the last
    /// component to run Start receives ShareSDK's callbacks.
    /// </summary>
    void Start()
    {
        ssdk.authHandler = OnAuthResultHandler;
        ssdk.shareHandler = OnShareResultHandler;
        ssdk.showUserHandler = OnGetUserInfoResultHandler;
        ssdk.getFriendsHandler = OnGetFriendsResultHandler;
        ssdk.followFriendHandler = OnFollowFriendResultHandler;
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void sendToWx()
    {
        // Uses whatever msgText holds at the moment of the call; the title is a fixed literal.
        string msg = msgText.text;
        ShareContent content = new ShareContent();
        content.SetText(msg);
        content.SetTitle("测试333");
        content.SetShareType(ContentType.Text);
        ssdk.ShareContent(cn.sharesdk.unity3d.PlatformType.WeChat, content);
    }


    public void sendToWxImage()
    {
        string msg = msgText.text;
        ShareContent content = new ShareContent();
        content.SetText(msg);
        // path may still be null here if no screenshot has been taken yet.
        content.SetImagePath(path);
        content.SetTitle("测试图片分享");
        content.SetShareType(ContentType.Image);
        ssdk.ShareContent(cn.sharesdk.unity3d.PlatformType.WeChat, content);
    }

    public void screenShort()
    {
        StartCoroutine(shortPic());
    }

    IEnumerator shortPic()
    {
        // ReadPixels must run after the frame has finished rendering, so the capture waits for the
        // end of the frame instead of running directly.
        yield return new WaitForEndOfFrame();
        OnScreenCapture();
    }

    void OnScreenCapture()
    {
        try
        {
            int iWidth = Screen.width;
            int iHeight = Screen.height;
            // A full-screen RGB24 texture without mipmaps; for example, 1080×1920 holds
            // 1080×1920×3 bytes of pixel data.
            Texture2D screenShotPic = new Texture2D(iWidth, iHeight, TextureFormat.RGB24, false);
            screenShotPic.ReadPixels(new Rect(0, 0, iWidth, iHeight), 0, 0, true);
            // Encoding happens before Compress, so the PNG is built from the raw pixels and not
            // from the compressed texture.
            byte[] imageBytes = screenShotPic.EncodeToPNG();
            screenShotPic.Compress(false);
            screenShotPic.Apply();
            mScreenShotImgae = screenShotPic;
            // 如果是手机平台 则保存在手机中
            if (Application.platform == RuntimePlatform.Android ||
                Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // Mobile branch. The file ends up in folderPath: a fixed external-storage folder
                // on Android, or the persistent data folder on iOS.
                path = Application.persistentDataPath + screenShotFileName + ".png";
                string path_tmp = path;
                string folderPath = Application.platform == RuntimePlatform.Android ?
                    "/mnt/sdcard/moliputao" : Application.persistentDataPath;
                // The folder is created on demand so that WriteAllBytes below does not fail on a
                // first run.
                if (!System.IO.Directory.Exists(folderPath))
                {
                    System.IO.Directory.CreateDirectory(folderPath);
                }
                folderPath = folderPath + "/" + screenShotFileName + ".png";
                // A file found at the first-built path is moved into the target folder. File.Move
                // throws if the target name already exists, and the catch below logs that.
                if (System.IO.File.Exists(path_tmp))
                {
                    System.IO.File.Move(path_tmp, folderPath);
                }
                path = folderPath;
            }
            else if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                // dataPath ends in /Assets, so replacing that segment puts the file in the project
                // root; for example, C:/Game/Assets becomes C:/Game/testWX.png.
                path = Application.dataPath;
                path = path.Replace("/Assets", "/" + screenShotFileName + ".png");
            }
            // On platforms outside the three handled above, path keeps its earlier value; if it
            // was never set, WriteAllBytes throws and only the log below records it.
            System.IO.File.WriteAllBytes(path, imageBytes);
            mScreenShotImgae = screenShotPic;
        }
        catch(Exception ex)
        {
            // Any failure is logged and swallowed, and path may then name a file that was not
            // written.
            Debug.Log("ScreenCaptrueError:" + ex);
        }
    }


    #region 分享回调方法
    /// <summary>
    /// The handlers below share one pattern: success logs the platform or the JSON result, failure
    /// reads the "stack" and "msg" keys of result, and cancel only logs.
    /// </summary>
    void OnAuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success) 
			{
				printLog ("authorize success !" + "Platform :" + type);
			}
			else if (state == ResponseState.Fail) 
			{
				printLog ("fail! throwable stack = " + result ["stack"] + "; error msg = " + result ["msg"]);
			}
			else if (state == ResponseState.Cancel) 
			{
				printLog ("cancel !");
			}
    }
    void OnGetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success) 
			{
				printLog("get user info result :");
				printLog(MiniJSON.jsonEncode(result));
				printLog ("Get userInfo success !" + "Platform :" + type);
			}
			else if (state == ResponseState.Fail) 
			{
				printLog ("fail! throwable stack = " + result ["stack"] + "; error msg = " + result ["msg"]);
			}
			else if (state == ResponseState.Cancel) 
			{
				printLog ("cancel !");
			}
    }

    /// <summary>
    /// Unlike the other handlers, share success and share failure also show an Alert.
    /// </summary>
    void OnShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success) 
			{
				printLog("share successfully - share result :");
				printLog(MiniJSON.jsonEncode(result));
                Debug.Log("分享成功");
                Alert.alert("分享成功");
			}
			else if (state == ResponseState.Fail) 
			{
                Alert.alert("分享失败");
                printLog ("fail! throwable stack = " + result ["stack"] + "; error msg = " + result ["msg"]);
			}
			else if (state == ResponseState.Cancel) 
			{
				printLog ("cancel !");
			}
    }

    void OnGetFriendsResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success) 
			{
				printLog("get friend list result :");
				printLog(MiniJSON.jsonEncode(result));
			}
			else if (state == ResponseState.Fail) 
			{
				printLog ("fail! throwable stack = " + result ["stack"] + "; error msg = " + result ["msg"]);
			}
			else if (state == ResponseState.Cancel) 
			{
				printLog ("cancel !");
			}
    }

    void OnFollowFriendResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success) 
			{
				printLog("Follow friend successfully !");
			}
			else if (state == ResponseState.Fail) 
			{
				printLog ("fail! throwable stack = " + result ["stack"] + "; error msg = " + result ["msg"]);
			}
			else if (state == ResponseState.Cancel) 
			{
				printLog ("cancel !");
			}
    }

    #endregion

    #region log

    /** 打印日志*/
    private void printLog(string log)
    {
        // Appends with <br> as the separator, so the text keeps growing across calls.
        logText.text += log + "<br>";
    }

    #endregion
}
