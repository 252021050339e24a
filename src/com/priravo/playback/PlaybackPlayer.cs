/*
 * Drives playback of loaded recording data through the PlaybackVitrulSocket singleton. Once
 * loading finishes, it hands socData to the socket and, if autoPlayMode is set, starts playing.
 * Each step goes through next(), which advances the socket only while PlaybackDataCenter is not
 * paused. The step can come from a decoded message (onDecode, as the registered handler), from a
 * delayed coroutine scheduled by timePointChage, or from the end of a timed pause. Optional Text
 * and tag widgets are refreshed after each state, speed or step change.
 */
using System.Collections;
using System.Collections.Generic;
using Ionic.Zlib;
using UnityEngine;
using UnityEngine.UI;
using com.priravo.utils;

namespace com.priravo.playback
{
    public class PlaybackPlayer : PlaybackLoader, IVitrulSockerHandler
    {
        /// <summary>
        /// Bit flags OR-ed together in checkStat and passed to playerStatShow.showTag.
        /// </summary>
        public const int PLAY = 1;
        public const int PAUSE = 2;
        public const int STOP = 4;
        public const int SLOW = 8;
        public const int FAST = 0x10;

        [SerializeField]
        private UIDisplayTagSwitch playerStatShow;
        [SerializeField]
        private Text infoText;                  // 显示时间
        [SerializeField]
        private Text speedInfoText;             // 显示速度

        public bool autoPlayMode = true;        // 是否开启自动转换

        /// <summary>
        /// Milliseconds; caps the wait between two time points before speed is applied.
        /// </summary>
        public int maxTimeSpace = 1000;         // 最大时间间隔

        private double startPlayTimePoint;      // 开始播放的远程间戳
        /// <summary>
        /// Time point from the previous timePointChage call; play resets it to 0, so the first gap
        /// equals the first time point.
        /// </summary>
        private int lastTimePoint;              // 上次播放的时间点

        private Coroutine nextCor;              // 下一帧的协程

        public float speed = 1.0f;              // 播放速度

        public float maxSpeed = 8.0f;           // 最大速度

        public float minSpeed = 0.125f;				// 最小速度

        /// <summary>
        /// Registers as the data center's handler so decoded messages come back through onDecode;
        /// clear only removes the pause subscription.
        /// </summary>
        protected override void init()
        {
            base.init();
            PlaybackDataCenter.getInstance().onPauseEvent += onPause;
            PlaybackDataCenter.getInstance().setHandler(this);
            checkStat();
        }

        protected override void clear()
        {
            base.clear();
            PlaybackDataCenter.getInstance().onPauseEvent -= onPause;
        }

        /// <summary>
        /// A positive pauseTime is taken as milliseconds and ends itself; zero or negative (pause()
        /// uses -1) leaves the player paused until something calls setPause(0), such as play().
        /// </summary>
        private void onPause(int pauseTime)
        {
            if (pauseTime > 0) {
            	StartCoroutine(endPause(pauseTime/1000.0f));
            }
        }

        IEnumerator endPause(float sec) {
        	yield return new WaitForSeconds(sec);
        	PlaybackDataCenter.getInstance().setPause(0);
        	next();
        }

        /// <summary>
        /// Every decoded message moves straight on to the next one, so steps with no time-point
        /// change run back to back.
        /// </summary>
        public void onDecode(int code)
        {
            next();
        }

        /// <summary>
        /// Only one delayed step can be pending, because any earlier coroutine is stopped first.
        /// For example, with last 2000 and new 3500 the gap is 1500, capped to 1000; at speed 2 the
        /// wait is 1000/1000 × 0.5 = 0.5 s. A gap of 0 or less steps at once.
        /// </summary>
        public void timePointChage(int timePoint)
        {
            double gameTime = RemoteTimer.getRemoteTime();
            
            int timePointSpace = timePoint - lastTimePoint;
            lastTimePoint = timePoint;

            if (nextCor != null)
            {
                StopCoroutine(nextCor);
            }

            if (timePointSpace > 0)
            {
                if (timePointSpace > maxTimeSpace)
                {
                    timePointSpace = maxTimeSpace;
                }
                nextCor = StartCoroutine(timeOutNext(timePointSpace / 1000.0f * (1.0f / speed)));
            }
            else
            {
                next();
            }
        }

        IEnumerator timeOutNext(float t) {
            yield return new WaitForSeconds(t);
            next();
        }

        protected override void onLoaded()
        {
            base.onLoaded();
            PlaybackVitrulSocket.getInstance().setData(socData);
			if (autoPlayMode) {
             	play();
            }
        }
        
        protected override void onLoadError()
		{
			base.onLoadError();
		}

        /// <summary>
        /// StopAllCoroutines cancels pending pause-end and step coroutines before restarting. Speed
        /// is reset to 1, and the time base starts again from 0.
        /// </summary>
        public void play()
        {
            StopAllCoroutines();
            PlaybackDataCenter.getInstance().setPause(0);
            startPlayTimePoint = RemoteTimer.getRemoteTime();
            lastTimePoint = 0;
            PlaybackVitrulSocket.getInstance().play();
            setSpeed(1.0f);
            checkStat();
        }

        /// <summary>
        /// Coroutines that are already scheduled still fire, but next() ignores them while paused.
        /// </summary>
        public void pause()
        {
            PlaybackDataCenter.getInstance().setPause(-1);
            checkStat();
        }

        public void next()
        {
            // Paused state is checked here rather than at scheduling time, so every path into
            // next() respects a pause.
            if (!PlaybackDataCenter.getInstance().getIsPause())
            {
                GLog.log("lastTimePoint:" + lastTimePoint + " " + RemoteTimer.getRemoteTime());
                PlaybackVitrulSocket.getInstance().next();
                checkTimeInfo();
            }
        }

        /// <summary>
        /// Values outside [minSpeed, maxSpeed] are ignored, so speeds step 0.125, 0.25, 0.5, 1, 2,
        /// 4, 8 through doubling and halving. A pending delay keeps the speed it was scheduled
        /// with.
        /// </summary>
        public void setSpeed(float s)
        {
            if (s <= maxSpeed && s >= minSpeed)
            {
                speed = s;
                checkStat();
                checkSpeedInfo();
            }
        }

        public void addSpeed()
        {
            setSpeed(speed * 2.0f);
        }

        public void slowDown()
        {
            setSpeed(speed / 2.0f);
        }

        /// <summary>
        /// PLAY is set while paused and PAUSE while playing. SLOW is set only above minSpeed and
        /// FAST only below maxSpeed. For example, playing at speed 8 gives PAUSE|SLOW = 2|8 = 10.
        /// </summary>
        private void checkStat()
        {
            if (playerStatShow != null)
            {
                int showTag = 0;
                if (PlaybackDataCenter.getInstance().getIsPause())
                {
                    showTag |= PLAY;

                }
                else
                {
                    showTag |= PAUSE;
                }

                if (speed > minSpeed)
                {
                    showTag |= SLOW;
                }

                if (speed < maxSpeed)
                {
                    showTag |= FAST;
                }
                playerStatShow.showTag(showTag);
            }
        }

        private void checkTimeInfo()
        {
            if (infoText != null)
            {
                // Total length is the end point minus the start point; it is shown against the
                // current time point as "current/total".
                long endTimePoint = PlaybackDataCenter.getInstance().getEndTimePoint() - PlaybackDataCenter.getInstance().getStartTimePoint();

                string endTimePointStr = TimeUtils.getTimeMS(endTimePoint);
                string currentTimePointStr = TimeUtils.getTimeMS(PlaybackDataCenter.getInstance().getTimePoint());

                infoText.text = currentTimePointStr + "/" + endTimePointStr;
            }
        }

        private void checkSpeedInfo()
        {
            if (speedInfoText != null)
            {
                if (speed < 1.0f)
                {
                    // Speeds below 1 are shown as a fraction; for example, 0.25 displays as 1/4.
                    speedInfoText.text = "速度：" + 1 + "/" + (1.0f / speed);
                }
                else
                {
                    speedInfoText.text = "速度：" + (speed);
                }
            }
        }
    }
}
