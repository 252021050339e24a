/*
 * Sends test HTTP requests from UI buttons with Unity's WWW class: each handler starts a coroutine
 * that builds a request, waits for it and writes the response body to the text field and the
 * console. Register and login read trimmed values from the two input fields; login sends the
 * password through MD5Utils.PHP_MD5, while registration sends it as typed. MD5 returns a lowercase
 * hexadecimal digest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class TestWeb : MonoBehaviour
{
    [SerializeField]
    private Text text;
    [SerializeField]
    private InputField userName;
    [SerializeField]
    private InputField psw;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void webTest()
    {
        StartCoroutine(GetText());
    }

    public void webFormTest()
    {
        StartCoroutine(GetText2());
    }

    public void regUser()
    {
        StartCoroutine(_regUser(userName.text.Trim(), psw.text.Trim()));
    }

    /// <summary>
    /// The parameter psw hides the InputField field of the same name inside this method.
    /// </summary>
    IEnumerator _regUser(string un, string psw)
    {
        GLog.log("name:" + un);
        WWWForm form = new WWWForm();
        form.AddField("username", un);
        form.AddField("password", psw);
        form.AddField("email", "n@poker.example");

        WWW myWWW = new WWW("http://localhost/poker/reg.php", form);

        // Yielding the WWW object suspends the coroutine until the request completes, so its text
        // is read only afterwards.
        yield return myWWW;

        text.text = myWWW.text;
        Debug.Log(myWWW.text);
    }

    public void userLogin()
    {
        StartCoroutine(_userLogin(userName.text.Trim(), psw.text.Trim()));
    }

    IEnumerator _userLogin(string un, string psw)
    {
        GLog.log("name:" + un);
        WWWForm form = new WWWForm();
        form.AddField("username", un);
        form.AddField("password", com.priravo.utils.MD5Utils.PHP_MD5(psw));

        WWW myWWW = new WWW("http://localhost/poker/login.php", form);

        yield return myWWW;

        text.text = myWWW.text;
        Debug.Log(myWWW.text);
    }

    public void testMd5()
    {
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] hash = md5.ComputeHash(Encoding.ASCII.GetBytes("wdwlsn"));
        // Logs the raw hash bytes decoded as ASCII, then the hex string from MD5, for comparison.
        Debug.Log(Encoding.ASCII.GetString(hash));
        Debug.Log(MD5("wdwlsn"));

    }

    /// <summary>
    /// MD5加密，和PHP/ASP.NET/JAVA通用加密算法相同
    /// </summary>
    /// <param name="password">待加密字符串</param>
    /// <returns>32位加密后字符串</returns>
    public static string MD5(string password)
    {
        // Encoding.Default depends on the platform, while testMd5 encodes its input as ASCII, so
        // non-ASCII input can yield different bytes in the two paths.
        byte[] result = Encoding.Default.GetBytes(password);
        try
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] output = md5.ComputeHash(result);
            String md5Str = string.Empty;
            foreach (byte b in output)
                md5Str += b < 16 ? "0" + b.ToString("x") : b.ToString("x");
            return md5Str;
        }
        catch
        {
            throw;
        }
    }
    //http://localhost/test/test.php
    IEnumerator GetText()
    {
        WWW myWWW = new WWW("http://localhost/test/test.php?t=aabbcc");

        yield return myWWW;

        text.text = myWWW.text;
        Debug.Log(myWWW.text);
    }

    IEnumerator GetText2()
    {
        WWWForm form = new WWWForm();
        form.AddField("t", "haha");

        // Supplying a WWWForm makes this a POST, with t sent both in the query string and in the
        // form body.
        WWW myWWW = new WWW("http://localhost/test/test.php?t=aabbcc", form);

        yield return myWWW;

        text.text = myWWW.text;
        Debug.Log(myWWW.text);
    }

}
