/*
 * Base component that downloads a file with WWW in a coroutine, keeps its bytes in socData and
 * then calls onLoaded or onLoadError; subclasses fill in those hooks plus init, run from Start,
 * and clear, run from OnDestroy.
 */
using System;
using System.Collections;
using UnityEngine;

namespace com.priravo.playback
{
    /// <summary>
    /// 回访加载器
    /// </summary>
    public class PlaybackLoader: MonoBehaviour
    {
        protected byte[]	socData;

        public PlaybackLoader()
        {
        }

        // Use this for initialization
        void Start()
        {
            init();
        }

        private void OnDestroy()
        {
            clear();
        }

        protected virtual void init()
        {
        }

        protected virtual void clear()
        {
        }

        public void load(string path)
        {
            StartCoroutine(_load(path));
        }

        IEnumerator _load(string path)
        {
            WWW www = new WWW(path);
            yield return www;

            String error = www.error;
            int loadedNum = www.bytesDownloaded;

            // Bytes are kept even when an error occurred, and read before the request is disposed.
            socData = www.bytes;

            www.Dispose();

            // A null error means success.
            if (error == null)
            {
                onLoaded();
            }
            else
            {
                onLoadError();
            }
        }
        protected virtual void onLoaded()
        {
        }

        protected virtual void onLoadError()
        {
        }

    }
}
