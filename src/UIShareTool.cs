/*
 * Keeps a static instance pointing at the first component to start and subscribes to the ShareSDK
 * onshareid event to handle share results. A result with id 1 and type 1 sends a message to the
 * game server through GameSocket. Ids 1, 2 and 3 all reset ssdk.shareType to 0, which the Moments
 * share methods set to 1 beforehand. The other public methods build ShareContent for WeChat image
 * or webpage shares, or pass payment parameters to ssdk.wxPay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIShareTool : MonoBehaviour
{
    [SerializeField]
    private cn.sharesdk.unity3d.ShareSDK ssdk;
    /// <summary>
    /// Set by the first instance to run Start, and cleared in OnDestroy only by that same instance.
    /// </summary>
    public static UIShareTool instance;

    // Use this for initialization
    void Start()
    {
        // Falls back to a ShareSDK on the same GameObject when none is assigned in the inspector.
        if (ssdk == null)
        {
            ssdk = GetComponent<cn.sharesdk.unity3d.ShareSDK>();
        }
        if (instance == null)
        {
            instance = this;
        }
        if ( ssdk != null )
        {
            // += keeps any other listeners, and OnDestroy removes this one so a destroyed
            // component is not called back.
            ssdk.onshareid += ShareHandler;
        }
    }

    void OnDestroy()
    {
        if ( instance == this )
        {
            instance = null;
        }
        if ( ssdk != null )
        {
            ssdk.onshareid -= ShareHandler;
        }
    }

    void ShareHandler(int shareid, int type)
    {
        // Ids outside 1 to 3 leave shareType unchanged.
        switch (shareid)
        {
            case 1:
                // The server message is sent only for id 1 with type 1; it carries the fixed code
                // 570 and the id.
                if (type == 1)
                {
                    GameSocket.instance.send( new com.priravo.net.MsgOneInt(570, shareid) );
                }
                ssdk.shareType = 0;
                break;
            case 2:
                // Id 2 alerts the player before the reset.
                Alert.alert("分享出错");
                ssdk.shareType = 0;
                break;
            case 3:
                ssdk.shareType = 0;
                break;
            default:
                break;

        }
    }

    #region IOS/ANDROID
    /// <summary>
    /// 支付
    /// </summary>
    /// <param name="paras"></param>
    public void WXPay(Dictionary<string, string> paras)
    {
        if (ssdk != null)
        {
            GLog.error("ios 微信支付 ssdk.wxPay");
            ssdk.wxPay(paras);
        }
        else
        {
            GLog.error("ios未找到分享组件，无法微信支付");
        }
    }

    /// <summary>
    /// 分享图片到微信
    /// </summary>
    /// <param name="title"></param>
    /// <param name="msg"></param>
    /// <param name="imagePath"></param>
    public void WXShareImageToWX(string title, string msg, string imagePath)
    {
        cn.sharesdk.unity3d.ShareContent content = new cn.sharesdk.unity3d.ShareContent();
        content.SetText(msg);
        // imagePath is passed as an image URL.
        content.SetImageUrl(imagePath);
        content.SetTitle(title);
        content.SetShareType(cn.sharesdk.unity3d.ContentType.Image);
        ssdk.ShareContent(cn.sharesdk.unity3d.PlatformType.WeChat, content);
    }
    /// <summary>
    /// 分享网页到微信
    /// </summary>
    /// <param name="title"></param>
    /// <param name="msg"></param>
    /// <param name="url"></param>
    /// <param name="imageUrl"></param>
    public void WXShareWebpage(string title, string msg, string url, string imageUrl)
    {
        // url fills the title URL, site and site URL slots as well as the link; the description
        // and music URL are empty.
        shareWebpage(cn.sharesdk.unity3d.PlatformType.WeChat, title, msg, url, imageUrl, url, url, string.Empty, string.Empty);
        GLog.log("分享发送提交");
    }

    public void WeChatMomentsShareWebpage(string title, string msg, string url, string imageUrl)
    {
        // shareType stays 1 until ShareHandler resets it.
        ssdk.shareType = 1;
        // The title is title and msg joined; for example, "Room " and "123" give "Room 123". msg
        // is also used as the comment.
        shareWebpage(cn.sharesdk.unity3d.PlatformType.WeChatMoments, title + msg, msg, url, imageUrl, url, url, msg, string.Empty);
    }

    /// <summary>
    /// 分享网页
    /// </summary>
    /// <param name="platform"></param>
    /// <param name="title"></param>
    /// <param name="msg"></param>
    /// <param name="url"></param>
    /// <param name="imageUrl"></param>
    /// <param name="site"></param>
    /// <param name="siteUrl"></param>
    /// <param name="description"></param>
    /// <param name="musicUrl"></param>
    public void shareWebpage(cn.sharesdk.unity3d.PlatformType platform, string title, string msg, string url, string imageUrl, string site, string siteUrl, string description, string musicUrl)
    {
        // Any exception from building or sending the content, including one caused by a null ssdk,
        // is logged and not rethrown.
        try
        {
            cn.sharesdk.unity3d.ShareContent content = new cn.sharesdk.unity3d.ShareContent();
            content.SetText(msg);
            content.SetImageUrl(imageUrl);
            content.SetTitle(title);
            content.SetTitleUrl(url);
            content.SetSite(site);
            content.SetSiteUrl(siteUrl);
            content.SetUrl(url);
            content.SetComment(description);
            content.SetMusicUrl(musicUrl);
            content.SetShareType(cn.sharesdk.unity3d.ContentType.WebPage);
            ssdk.ShareContent(platform, content);
            GLog.log("进入分享");
        }
        catch(Exception e)
        {
            GLog.log("eeeeeeee:" + e.ToString());
        }
    }

    /// <summary>
    /// Sends a fixed demo webpage share to WeChat. Title, image URL, link, site and site URL are
    /// each set twice with different values before the share type is chosen.
    /// </summary>
    public void test()
    {
        GLog.log("test share to wx");
        cn.sharesdk.unity3d.ShareContent content = new cn.sharesdk.unity3d.ShareContent();
        content.SetText("this is a test string.");
        content.SetImageUrl("https://f1.webshare.mob.com/code/demo/img/1.jpg");
        content.SetTitle("test title");
        content.SetTitleUrl("http://www.mob.com");
        content.SetSite("Mob-ShareSDK");
        content.SetSiteUrl("http://www.mob.com");
        content.SetUrl("http://www.priravo8.com");
        content.SetComment("test description");
        content.SetMusicUrl("http://mp3.mwap8.com/destdir/Music/2009/20090601/ZuiXuanMinZuFeng20090601119.mp3");
        content.SetTitle("测试333");
        content.SetUrlDescription("生效的是SetUrlDescription");
        content.SetImageUrl("https://f1.webshare.mob.com/code/demo/img/1.jpg");
        content.SetUrl("http://www.priravo8.com");
        content.SetSite("priravo8");
        content.SetSiteUrl("http://www.priravo8.cn");
        content.SetShareType(cn.sharesdk.unity3d.ContentType.WebPage);
        ssdk.ShareContent(cn.sharesdk.unity3d.PlatformType.WeChat, content);
    }

    #endregion
}
