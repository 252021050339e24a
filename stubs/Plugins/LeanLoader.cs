// Stand-in of the LeanLoader plug-in (LeanLoader, LLOptions; not the maker's code): fetches a URL
// with the engine stand-in's WWW in a coroutine on the hidden plug-in runner and calls the
// options' onLoad with what its callback takes (string text, Texture2D texture or byte[] bytes),
// or onError(message). An in-memory cache serves repeat loads when useCache is on (for
// cacheLife seconds of game time), and failed loads when useCacheAsBackup is on.
using System;
using System.Collections;
using System.Collections.Generic;
using PluginStandIns;
using UnityEngine;

public class LLOptions
{
    public bool useCache = true;
    public bool useCacheAsBackup = true;
    public int cacheLife = 60 * 60 * 24 * 7;
    internal Action<string> onLoadText;
    internal Action<Texture2D> onLoadTexture;
    internal Action<byte[]> onLoadBytes;
    internal Action<string> onError;

    public LLOptions setOnLoad(Action<string> onLoad) { onLoadText = onLoad; return this; }
    public LLOptions setOnLoad(Action<Texture2D> onLoad) { onLoadTexture = onLoad; return this; }
    public LLOptions setOnLoad(Action<byte[]> onLoad) { onLoadBytes = onLoad; return this; }
    public LLOptions setOnError(Action<string> onError) { this.onError = onError; return this; }
    public LLOptions setUseCache(bool useCache) { this.useCache = useCache; return this; }
    public LLOptions setCacheLife(int cacheLife) { this.cacheLife = cacheLife; return this; }
}

public static class LeanLoader
{
    private struct Entry { public byte[] bytes; public float time; }
    private static readonly Dictionary<string, Entry> cache = new Dictionary<string, Entry>();

    public static void init() { PluginRunner.Get(); }

    public static void load(string url, LLOptions options)
    {
        options = options ?? new LLOptions();
        if (options.useCache && cache.TryGetValue(url, out var e) && Time.time - e.time <= options.cacheLife)
        {
            Deliver(options, e.bytes);
            return;
        }
        PluginRunner.Run(Fetch(url, options));
    }

    public static void deleteCacheAll() { cache.Clear(); }
    public static void deleteCache(string url) { cache.Remove(url); }

    private static IEnumerator Fetch(string url, LLOptions options)
    {
        var www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            if (options.useCache || options.useCacheAsBackup) cache[url] = new Entry { bytes = www.bytes, time = Time.time };
            Deliver(options, www.bytes);
        }
        else if (options.useCacheAsBackup && cache.TryGetValue(url, out var e)) Deliver(options, e.bytes);
        else if (options.onError != null) Safe(() => options.onError(www.error));
        else Debug.LogWarning("LeanLoader: " + url + ": " + www.error);
    }

    private static void Deliver(LLOptions o, byte[] bytes)
    {
        if (o.onLoadText != null) Safe(() => o.onLoadText(System.Text.Encoding.UTF8.GetString(bytes)));
        if (o.onLoadTexture != null) Safe(() => { var t = new Texture2D(8, 8); t.LoadImage(bytes); o.onLoadTexture(t); });
        if (o.onLoadBytes != null) Safe(() => o.onLoadBytes(bytes));
    }

    private static void Safe(Action a) { try { a(); } catch (Exception e) { Debug.LogException(e); } }
}
