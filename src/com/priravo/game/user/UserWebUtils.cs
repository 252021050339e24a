/*
 * Unity component that posts forms to the game web server for version checks, login, registration
 * and login-with-registration. It turns key=value replies into local state and a socket
 * connection. Each public call builds a WWWForm and passes it to request, which runs _request as a
 * coroutine. The coroutine raises a status event, counts the send, waits for the reply and passes
 * the text and action code to onWebResult. Successful login replies store the token, host and port
 * in LocalGameData, then call tokenLoginSocket, which queues GameSocket.connect on the main
 * thread. instance is set in Start, so getInstance returns null until the component has started.
 */
using UnityEngine;
using System.Collections;
using com.priravo.utils;
using System.Collections.Generic;
using System;
using com.priravo.net;

namespace com.priravo.game.user
{
    public class UserWebUtils : MonoBehaviour
    {
        /// <summary>
        /// Action codes that choose the branch taken in onWebResult.
        /// </summary>
        private const int CHECK = 0;

        private const int LOGIN = 1;
        private const int REG = 2;
        private const int LOGIN_REG = 3;

        private static UserWebUtils instance;

        /// <summary>
        /// sendNum counts requests started; resultNum holds the send number of the last reply
        /// handled. After three sends and the reply to the third, both are 3.
        /// </summary>
        private int sendNum;
        private int resultNum;

        public static UserWebUtils getInstance()
        {
            return instance;
        }

        void Start()
        {
            instance = this;
        }

        public int getSendNum()
        {
            return sendNum;
        }

        public int getResultNum()
        {
            return resultNum;
        }

        public bool fastStart()
        {
            return false;
        }

        /// <summary>
        /// Sends the game type as "m" and the fixed platform "android" as "p". Appending
        /// UnityEngine.Random.value makes each check URL differ from the previous one.
        /// </summary>
        public void checkVersion()
        {
            var lf = new WWWForm();
            string type = GameConfig.GAME_TYPE;
            GLog.log("更新检测类型：" + type);
            lf.AddField("m", GameConfig.GAME_TYPE);
            lf.AddField("p", "android");
            request(lf, GameConfig.WEB_ROOT + GameConfig.WEB_CHECKV + "?" + UnityEngine.Random.value, CHECK);
        }

        public void login(string name, string psw)
        {
            var lf = new WWWForm();
            lf.AddField("username", name);
            lf.AddField("password", psw);
            request(lf, GameConfig.WEB_ROOT + GameConfig.WEB_LOGIN, LOGIN);
        }
        /// <summary>
        /// 微信登录用
        /// </summary>
        /// <param name="name"></param>
        /// <param name="psw"></param>
        /// <param name="nicename"></param>
        /// <param name="sex"></param>
        /// <param name="iconURL"></param>
        public void login_reg(string name, string psw, string nicename, int platfrom, int sex, string iconURL, string token)
        {
            // The reply is handled like a login, except that the returned name is stored as
            // p_username rather than username.
            var lf = new WWWForm();
            lf.AddField("username", name);
            lf.AddField("password", psw);
            lf.AddField("nicename", nicename);
            lf.AddField("platfrom", platfrom);
            lf.AddField("sex", sex);
            lf.AddField("iconURL", iconURL);
            request(lf, GameConfig.WEB_ROOT + GameConfig.WEB_LOGIN_REG, LOGIN_REG);
        }

        public void reg()
        {
            // Automatic registration with an empty name and password, friend "game", a fixed
            // e-mail value and autoMode 1.
            reg(string.Empty, string.Empty, "auto@mail.example", "game", 1, string.Empty, null);
        }

        public void reg(string name, string psw)
        {
            // These overloads use autoMode 0 and a null friendid. The nickname is the name unless
            // a nickname is passed.
            reg(name, psw, "reg@mail.example", string.Empty, 0, name, null);
        }

        public void reg(string name, string psw, string friend)
        {
            reg(name, psw, "reg@mail.example", friend, 0, name, null);
        }

        public void reg(string name, string psw, string friend, string nicename)
        {
            reg(name, psw, "reg@mail.example", friend, 0, nicename, null);
        }

        public void reg(string name, string psw, string email, string friend, int autoMode, string nicename, string friendid)
        {
            // autoMode goes into the URL query as "auto"; the other fields go into the form.
            // friendid is added only when it is not null.
            var lf = new WWWForm();
            lf.AddField("username", name);
            lf.AddField("password", psw);
            lf.AddField("email", email);
            lf.AddField("friend", friend);
            lf.AddField("nicename", nicename);
            if (friendid != null)
            {
                lf.AddField("friendid", friendid);
            }
            request(lf, GameConfig.WEB_ROOT + GameConfig.WEB_REG + "?auto=" + autoMode, REG);
        }

        public bool tokenLoginSocket()
        {
            // Needs a non-empty host and a non-zero port in LocalGameData. It returns true once
            // the connect call is queued, not once the connection is made.
            string ip = LocalGameData.instance.ip;
            int port = LocalGameData.instance.port;
            if (ip != null && ip != string.Empty && port != 0)
            {
                LoomRun.QueueOnMainThread(() =>
                {
                    GameSocket.instance.connect(ip, port);
                });
                return true;
            }
            return false;
        }

        private void request(WWWForm form, string url, int action)
        {
            StartCoroutine(_request(form, url, action));
        }

        private IEnumerator _request(WWWForm form, string url, int action)
        {
            // The send number is captured before waiting, so this reply reports its own number
            // even when later sends start first. onWebResult runs before the second status event
            // is raised.
            NetEventCenter.instance.dispatchWebStatChangeEvent(5);
            sendNum++;
            int _sendNum = sendNum;
            WWW myWWW = new WWW(url, form);
            yield return myWWW;
            onWebResult(myWWW.text, action, _sendNum);
            NetEventCenter.instance.dispatchWebStatChangeEvent(6);
        }

        private void onWebResult(string data, int action, int resultNum)
        {
            // Replies can finish in any order, so resultNum is the number of whichever reply
            // arrived last.
            this.resultNum = resultNum;
            GLog.log(data + " resultNum:" + resultNum);
            switch (action)
            {
                case CHECK:
                    {
                        // An empty reply skips parsing.
                        var dic = data != string.Empty ? UserWebUtils.getKeyValueDic(data) : null;
                        if (dic != null && dic.ContainsKey("v") && dic.ContainsKey("u"))
                        {
                            // getKeyValueDic returns null for a body with no '&'. Such a reply,
                            // or one without "v" or "u", is skipped.
                            string value = dic["v"];
                            GameConfig.VERSION_FILE = dic["u"];
                            GameConfig.NEW_VERSION = int.Parse(value);
                            // A server version above GameConfig.VERSION raises one status event,
                            // and an equal or lower one raises the other.
                            if (GameConfig.NEW_VERSION > GameConfig.VERSION)
                            {
                                NetEventCenter.instance.dispatchWebStatChangeEvent(13);
                            }
                            else
                            {
                                NetEventCenter.instance.dispatchWebStatChangeEvent(12);
                            }
                            //IOS审核设定
                            try
                            {
                                bool offMode = false;
                                if (dic.ContainsKey("iosCheck"))
                                {
                                    string mark = dic["iosCheck"];
                                    int markVersion = int.Parse(mark);
                                    if (GameConfig.VERSION == markVersion)
                                    {
                                        offMode = true;
                                        GameUISetActive.instance.weiXinOnActive = false;
                                        GameUISetActive.instance.buyOnActive = false;
                                    }

                                }
                                if (!offMode)
                                {
                                    GameUISetActive.instance.weiXinOnActive = true;
                                    GameUISetActive.instance.buyOnActive = true;
                                }
                            }
                            catch (System.Exception)
                            {

                            }

                        }
                        break;
                    }
                case LOGIN:
                case REG:
                case LOGIN_REG:
                    {
                        // A reply without '&' parses to null and goes to the failure branch, where
                        // the raw text is shown in an alert.
                        var dic = UserWebUtils.getKeyValueDic(data);
                        if (dic != null)
                        {
                            string token = dic["token"];
                            string ip = dic["ip"];
                            int port = int.Parse(dic["port"]);
                            // With LOCAL_GAME_SERVER set, the configured host and port replace the
                            // ones in the reply, but the reply's token is still stored.
                            if (GameConfig.LOCAL_GAME_SERVER)
                            {
                                ip = GameConfig.LOCAL_GAME_SERVER_IP;
                                port = GameConfig.LOCAL_GAME_SERVER_PORT;
                            }
                            LocalGameData.instance.token = token;
                            LocalGameData.instance.ip = ip;
                            LocalGameData.instance.port = port;
                            // LOGIN and REG store the returned name as username. LOGIN_REG stores
                            // it as p_username and sets p_loginLastTime to "TEST".
                            if (action != LOGIN_REG)
                            {
                                if (dic["name"] != null)
                                {
                                    LocalGameData.instance.username = dic["name"];
                                    //重连时用名字自动登录
                                    if (LocalGameData.instance.username != null && LocalGameData.instance.remenberPassword)
                                    {
                                        if (LocalGameData.instance.password == string.Empty || LocalGameData.instance.password == null)
                                        {
                                           LocalGameData.instance.password = MD5Utils.PHP_MD5("123456");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (dic["name"] != null)
                                {
                                    LocalGameData.instance.p_username = dic["name"];
                                    LocalGameData.instance.p_loginLastTime = "TEST";
                                }
                            }
                            // tokenLoginSocket's return value is ignored, so a missing host or
                            // port stops the connect with no further signal from this method.
                            NetEventCenter.instance.dispatchWebStatChangeEvent(7);
                            this.tokenLoginSocket();
                        }
                        else
                        {
                            // An empty reply is replaced by the no-connection text and raises its
                            // own status event. Any other failed reply raises a different event,
                            // and for LOGIN_REG it also clears the stored p_username and
                            // p_loginLastTime. Either way, the text is shown with Alert.
                            if (data == string.Empty)
                            {
                                data = GlobalLgConfig.ALERT_WEB_NET_NO_CONNECT;
                                NetEventCenter.instance.dispatchWebStatChangeEvent(9);
                            }
                            else
                            {
                                //微信authtoken登录失败
                                if (action == LOGIN_REG)
                                {
                                    LocalGameData.instance.p_username = null;
                                    LocalGameData.instance.p_loginLastTime = null;
                                }
                                NetEventCenter.instance.dispatchWebStatChangeEvent(8);
                            }
                            Alert.alert(data);
                        }
                        break;
                    }
            }

        }

        public static Dictionary<string, string> getKeyValueDic(string data)
        {
            // Parses only when the text contains '&'; a lone pair such as "token=abc" returns
            // null.
            if (data.Contains("&"))
            {
                var arr = data.Split('&');

                int i = 0;
                int m = arr.Length;
                var dic = new Dictionary<string, string>();
                for (; i < m; i++)
                {
                    // Items that do not split into exactly two parts are dropped, such as "u=a=b"
                    // or "flag". For a repeated key the first value is kept, so "v=3&u=x&v=4"
                    // gives v=3, u=x.
                    var ar2 = arr[i].Split('=');
                    if (ar2.Length == 2)
                    {
                        if(!dic.ContainsKey(ar2[0]))
                        dic.Add(ar2[0], ar2[1]);
                    }
                }
                return dic;
            }
            return null;
        }
    }
}
