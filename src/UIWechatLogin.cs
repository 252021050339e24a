/*
 * Drives a WeChat login through the ShareSDK component. login either sends the credentials stored
 * in LocalGameData straight to UserWebUtils.login_reg, or asks the SDK for user info when a
 * last-login time is stored, or else for a fresh authorization. The SDK answers asynchronously
 * through the two handlers subscribed in Start. A successful authorization leads to a user-info
 * request, and a successful user-info reply stores the profile in LocalGameData and calls
 * login_reg. A failed user-info request falls back to full authorization, and the loading object
 * is shown while an SDK request is pending.
 */
using cn.sharesdk.unity3d;
using com.priravo.game;
using com.priravo.game.user;
using com.priravo.net;
using com.priravo.room.message;
using com.priravo.utils;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIWechatLogin : MonoBehaviour
{
    /// <summary>
    /// Selects which SDK request checkLogin makes: fastLogin asks for user info directly, while
    /// login asks for authorization first.
    /// </summary>
    private enum LoginStat
    {
        fastLogin,
        login
    }

    public ShareSDK ssdk;

    [SerializeField]
    private GameObject loading;

    [SerializeField]
    private Text loginInfoText;

    /// <summary>
    /// When this is set, login skips the SDK entirely if all four stored credential fields are
    /// non-empty.
    /// </summary>
    [SerializeField]
    private bool allowFastLogin;

    /// <summary>
    /// Chooses whether the stored username is the raw openid or the shortened form from getName.
    /// </summary>
    [SerializeField]
    private bool fullNameMode = true;

    private LoginStat loginStat;

    private void Start()
    {
        if (ssdk == null)
        {
            ssdk = GetComponent<ShareSDK>();
        }
        if (ssdk != null)
        {
            // The handlers are subscribed only when an SDK component is found, and OnDestroy
            // removes the same two.
            ssdk.authHandler += OnAuthResultHandler;
            ssdk.showUserHandler += OnGetUserInfoResultHandler;
        }
        if (loading != null)
        {
            loading.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        if (ssdk != null)
        {
            ssdk.authHandler -= OnAuthResultHandler;
            ssdk.showUserHandler -= OnGetUserInfoResultHandler;
        }
    }

    public void login()
    {
        printLog("to weichar login");
        // The fast path needs allowFastLogin plus a non-empty username, password, icon URL and
        // nickname. The loading indicator is not shown on this path.
        if (allowFastLogin && !isNull(LocalGameData.instance.p_username) && !isNull(LocalGameData.instance.p_password) && !isNull(LocalGameData.instance.p_iconURL) && !isNull(LocalGameData.instance.p_nickname))
        {
            UserWebUtils.getInstance().login_reg(LocalGameData.instance.p_username, LocalGameData.instance.p_password, LocalGameData.instance.p_nickname, LocalGameData.instance.p_plantType, LocalGameData.instance.p_sex, LocalGameData.instance.p_iconURL, null);
            return;
        }
        // An empty stored last-login time leads to full authorization. Otherwise the user-info
        // request is tried first, and its failure handler retries with authorization.
        if (isNull(LocalGameData.instance.p_loginLastTime))
        {
            checkLogin(LoginStat.login);
        }
        else
        {
            checkLogin(LoginStat.fastLogin);
        }
        if (loading != null)
        {
            loading.SetActive(true);
        }
    }

    /// <summary>
    /// Treats null and the empty string the same way, while whitespace counts as non-empty.
    /// </summary>
    private bool isNull(string a)
    {
        if (a != null)
        {
            return a == string.Empty;
        }
        return true;
    }

    private void checkLogin(LoginStat loginMode)
    {
        loginStat = loginMode;
        if (loginStat == LoginStat.fastLogin)
        {
            fastLogin();
        }
        else
        {
            _login();
        }
    }

    private void showLoginInfo(string info)
    {
        if ((bool)loginInfoText)
        {
            loginInfoText.text = info;
        }
    }

    /// <summary>
    /// Always returns true. The result arrives later in OnGetUserInfoResultHandler, and ssdk must
    /// have been found in Start.
    /// </summary>
    private bool fastLogin()
    {
        showLoginInfo(GlobalLgConfig.P_WX_FAST_LOGIN);
        ssdk.GetUserInfo(PlatformType.WeChat);
        return true;
    }

    private void _login()
    {
        showLoginInfo(GlobalLgConfig.P_WX_LOGIN);
        ssdk.Authorize(PlatformType.WeChat);
    }

    private string getHashInfo(Hashtable hs)
    {
        if (hs == null)
        {
            return "hs is null";
        }
        return hs + " count:" + hs.Count;
    }

    /// <summary>
    /// Prefixes WX to the value MD5Utils.GetShortName returns for the openid with 13 passed in. It
    /// is used only when fullNameMode is off.
    /// </summary>
    private static string getName(string openID)
    {
        return "WX" + MD5Utils.GetShortName(openID, 13);
    }

    private void OnAuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        printLog("+++++" + getHashInfo(result) + " OnAuthResultHandler:" + state.ToString() + " getHashInfo(result):" + getHashInfo(result));
        Hashtable authInfo = ssdk.GetAuthInfo(PlatformType.WeChat);
        printLog("getHashInfo (hh):" + getHashInfo(authInfo));
        // The indicator stays visible only when authorization succeeded and auth info exists,
        // because the user-info request below hides it when its reply arrives.
        if ((state != ResponseState.Success || authInfo == null) && loading != null)
        {
            loading.SetActive(false);
        }
        if (state == ResponseState.Success)
        {
            printLog("authorize success !Platform :" + type + getHashInfo(result));
            if (authInfo != null)
            {
                try
                {
                    GLog.log("授权成功，调用获取用户信息");
                    ssdk.GetUserInfo(PlatformType.WeChat);
                }
                catch (Exception ex)
                {
                    GLog.log(ex.ToString());
                }
            }
            else
            {
                Alert.alert(GlobalLgConfig.ALERT_TOKEN_LOGIN_FAIL_WX);
            }
        }
        else if (state == ResponseState.Fail)
        {
            Alert.alert(GlobalLgConfig.ALERT_LOGIN_FAIL);
            printLog("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
            showLoginInfo(GlobalLgConfig.P_WX_LOGIN_ERROR);
        }
        else if (state == ResponseState.Cancel)
        {
            printLog("cancel !");
            Alert.alert(GlobalLgConfig.ALERT_LOGIN_CANCEL);
            showLoginInfo(GlobalLgConfig.P_WX_LOGIN_CANCEL);
        }
    }

    private void OnGetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (loading != null)
        {
            loading.SetActive(false);
        }
        if (state == ResponseState.Success)
        {
            printLog("--------------get user info result :");
            printLog(getHashInfo(result));
            printLog("==============Get userInfo success !Platform :" + type);
            GLog.log(" 微信登陆!");
            // A missing key makes the Hashtable indexer return null and ToString throw. The
            // exception is logged and login_reg is not called.
            try
            {
                Hashtable hashtable = result;
                string text = hashtable["nickname"].ToString();
                string text2 = hashtable["openid"].ToString();
                // The openid serves as the password, and in fullNameMode also as the username;
                // otherwise the username comes from getName.
                string p_username = (fullNameMode ? text2 : getName(text2));
                string text3 = hashtable["headimgurl"].ToString();
                // Sex becomes 1 only when the reply's sex field reads "1"; any other value, such
                // as "2" or "0", maps to 0.
                int num = (hashtable["sex"].ToString().Equals("1") ? 1 : 0);
                GLog.log("微信登陆：" + " iconURL:" + text3 + " nicename:" + text + " sex:" + num);
                // Storing the profile lets a later login call take the fast path when
                // allowFastLogin is set.
                LocalGameData.instance.p_username = p_username;
                LocalGameData.instance.p_password = text2;
                LocalGameData.instance.p_iconURL = text3;
                LocalGameData.instance.p_nickname = text;
                LocalGameData.instance.p_sex = num;
                LocalGameData.instance.p_plantType = 22;
                UserWebUtils.getInstance().login_reg(p_username, text2, text, 22, num, text3, null);
            }
            catch (Exception ex)
            {
                GLog.log(ex.ToString());
            }
        }
        else if (state == ResponseState.Fail)
        {
            printLog("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
            GLog.log("获取用户信息失败，重新调用登陆");
            // Falls back to full authorization, whose success handler then asks for user info
            // again.
            checkLogin(LoginStat.login);
        }
        else if (state == ResponseState.Cancel)
        {
            printLog("cancel !");
            showLoginInfo("获取用户信息取消");
        }
    }

    private void printLog(string log)
    {
        GLog.log(log);
    }
}
