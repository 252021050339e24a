/*
 * Lazily created singleton holding playback state: content URL, start and end time points, current
 * time point, pause time and the playing flag. The URL, pause and playing-flag setters raise their
 * callbacks only when the value changes, while the start and end time setters raise theirs on
 * every call. setTimePoint and onDecode raise no event and forward to the handler set with
 * setHandler, if any. share builds a share page through UIShareTool for a record item.
 */
using com.priravo.net;
using System;
 

namespace com.priravo.playback
{
    /// <summary>
    /// 回访数据中心
    /// </summary>
    public class PlaybackDataCenter
    {
        /// <summary>
        /// Callbacks run synchronously inside the setter that changes the value; each may be null.
        /// </summary>
        public OnEvent onTimeStartPointChange;
        public OnEvent onTimeEndPointChange;
        public OnEvent onPlaybackUrlChange;

        /// <summary>
        /// Receives the new pause time.
        /// </summary>
        public OnOneIntEvent onPauseEvent;

        public OnEvent onPlaybackStatChange;

        private String playbackUrl;	//回看数据内容地址

        private long startTimePoint;	//回看内容开始时间点

        private long endTimePoint;//回看结束时间点

        private int timePoint;//回看时间点

        /// <summary>
        /// Zero means not paused, as getIsPause shows.
        /// </summary>
        private int pauseTime;

        private bool playbacking;

        /// <summary>
        /// May be null; calls that forward to it then do nothing.
        /// </summary>
        private IVitrulSockerHandler vsHandler;

        public PlaybackDataCenter()
        {
        }

        private static PlaybackDataCenter instance = null;


        public static PlaybackDataCenter getInstance()
        {
            if (instance == null)
            {
                instance = new PlaybackDataCenter();
            }
            return instance;
        }

        public bool getIsPlaybacking()
        {
            return playbacking;
        }

        public void setPlaybackStat(bool isPlayback)
        {
            if (this.playbacking != isPlayback)
            {
                this.playbacking = isPlayback;

                if (onPlaybackStatChange != null)
                {
                    onPlaybackStatChange();
                }
            }
        }

        public int getTimePoint()
        {
            return timePoint;
        }
        public void setTimePoint(int timePoint)
        {
            // The value is stored before forwarding, so the handler sees it through getTimePoint
            // too.
            this.timePoint = timePoint;

            if (vsHandler != null)
            {
                vsHandler.timePointChage(timePoint);
            }
        }

        public void setHandler(IVitrulSockerHandler handler)
        {
            this.vsHandler = handler;
        }

        public void onDecode(int code)
        {
            if (vsHandler != null)
            {
                vsHandler.onDecode(code);
            }
        }

        public void setStartTimePoint(long startTimePoint)
        {
            // Raised even when the value is unchanged.
            this.startTimePoint = startTimePoint;
            if (onTimeStartPointChange != null)
            {
                onTimeStartPointChange();
            }
        }

        public long getStartTimePoint()
        {
            return startTimePoint;
        }

        public void setEndTimePoint(long tp)
        {
            this.endTimePoint = tp;
            if (onTimeEndPointChange != null)
            {
                onTimeEndPointChange();
            }
        }

        public long getEndTimePoint()
        {
            return endTimePoint;
        }

        public void setPlaybackUrl(string url)
        {
            // String != compares contents, so setting the same URL again raises nothing; setting
            // null after a URL does raise the event.
            if (this.playbackUrl != url)
            {
                this.playbackUrl = url;
                if (onPlaybackUrlChange != null)
                {
                    onPlaybackUrlChange();
                }
            }
            
        }

        public string getPlaybackUrl()
        {
            return this.playbackUrl;
        }

        public void setPause(int time)
        {
            if (this.pauseTime != time)
            {
                this.pauseTime = time;
                if (onPauseEvent != null)
                {
                    onPauseEvent(time);
                }
            }
        }

        public int getPauseTime()
        {
            return this.pauseTime;
        }

        public bool getIsPause()
        {
            return pauseTime!=0;
        }

        /// <summary>
        /// 分享回放
        /// </summary>
        /// <param name="msg"></param>
        public void share(com.priravo.record.MsgRecordItem msg)
        {
            GLog.log("share playback:" + msg.dataID);
            
            // Nothing is shared when no UIShareTool instance exists.
            if (UIShareTool.instance != null)
            {
                string imgUrl = com.priravo.game.GameConfig.ICON_URL;
                string url = com.priravo.game.GameConfig.APP_PAGE;

                // Both title and description include dataID; the description also appends
                // gameInfo.
                UIShareTool.instance.WXShareWebpage(
                    "回放分享 ID【" + msg.dataID + "】",
                     "回放ID：【" + msg.dataID + "】 " + msg.gameInfo,
                      url,
                      imgUrl
                    );
            }

        }
    }
}
