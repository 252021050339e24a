/*
 * A countdown display driven by RemoteTimer: setEndTimePoint stores an end time in kk and
 * activates the object, and Update, which runs only while active, computes whole seconds left each
 * frame and shows or hides the number, background and red alert. Once the end time passes, or kk
 * is zero or less, the object deactivates and clears its text. Times are in milliseconds, since
 * setTime adds a millisecond length to RemoteTimer.getRemoteTime().
 */
using UnityEngine;
using com.priravo;
using com.priravo.utils;
using System.Timers;
using UnityEngine.UI;


namespace com.priravo.utils.ui
{
    public class TimeCount : MonoBehaviour
    {
        /// <summary>
        /// Seconds left at or below which the red alert blinks.
        /// </summary>
        [SerializeField] private int redAlertSecond = 10;
        /// <summary>
        /// The number appears only at or below this many seconds; a negative value shows it always.
        /// </summary>
        [SerializeField] private int minSecondShow = 30;
        [SerializeField] protected GameObject redAlert;
        [SerializeField] protected Text numShow;
        [SerializeField] protected ImageNumber imgNumShow;
        [SerializeField] private GameObject bg;
        public bool enableVarate;
        /// <summary>
        /// End time in milliseconds on the RemoteTimer clock; 0 means not running.
        /// </summary>
        protected double kk;

        /// <summary>
        /// Per-frame counter that makes the red alert blink.
        /// </summary>
        private int alertIndex = 0;

        // Use this for initialization
        void Start()
        {
            // Starts hidden; an end time set before Start is applied again here, which reactivates
            // the object.
            gameObject.SetActive(false);
            if (kk != 0)
            {
                setEndTimePoint(kk);
            }
        }

        // Update is called once per frame
        void Update()
        {
            if (kk <= 0)
            {
                _stop();
            }
            double time = RemoteTimer.getRemoteTime();
            if (time > kk)
            {
                stop();
                return;
            }
            count(time);
        }

        private void count(double currentTime)
        {
            double milliTime = kk - currentTime;
            // Truncates toward zero: 12500 ms left shows 12.
            int sec = (int)(milliTime / 1000.0);
            showTime(sec);
        }

        private void showTime(int second)
        {
            if (minSecondShow < 0 || second <= minSecondShow)
            {
                if (bg != null)
                {
                    bg.SetActive(true);
                }
                setNumberEnabled(true);
                setNumber(second);
                if (second <= redAlertSecond)
                {
                    // alertIndex rises once per frame: at 1 to 9 the alert shows and vibration
                    // starts if enabled, at 10 to 21 it is hidden, and at 21 it resets to 0, a
                    // 21-frame blink cycle.
                    alertIndex++;
                    if (alertIndex < 10)
                    {
                        if (redAlert != null)
                        {
                            redAlert.SetActive(true);
                        }
                        if (enableVarate)
                        {
                            VibratePlayer.StartVibrate();
                        }
                    }
                    else
                    {
                        if (redAlert != null)
                        {
                            redAlert.SetActive(false);
                        }
                        if (alertIndex > 20)
                        {
                            alertIndex = 0;
                        }
                    }
                }
            }
            else
            {
                if (bg != null)
                {
                    bg.SetActive(false);
                }
                setNumberEnabled(false);
                if (redAlert != null)
                {
                    redAlert.SetActive(false);
                }
            }
        }

        public virtual void setEndTimePoint(double time)
        {
            // Visuals are hidden here so the next Update's showTime decides what appears;
            // vibration is stopped.
            kk = time;
            if (bg != null)
            {
                bg.SetActive(false);
            }
            setNumberEnabled(false);
            if (redAlert != null)
            {
                redAlert.SetActive(false);
            }
            gameObject.SetActive(true);
            if (enableVarate)
            {
                VibratePlayer.StopVibrate();
            }
        }

        private void setNumberEnabled(bool enable)
        {
            if (numShow != null)
            {
                numShow.enabled = enable;
            }
            if (imgNumShow != null)
            {
                imgNumShow.enabled = enable;
            }
        }

        protected virtual void setNumber(int num)
        {
            if (numShow != null)
            {
                numShow.text = num.ToString();
            }
            if (imgNumShow != null)
            {
                imgNumShow.setValue(num);
            }
        }

        public void setEndTimePoint(double time, int alertSecond)
        {
            // Changes redAlertSecond for later countdowns too.
            redAlertSecond = alertSecond;
            setEndTimePoint(time);
        }

        public void setTime(int msLength)
        {
            // msLength 5000 gives an end time five seconds after the current remote time.
            setEndTimePoint(RemoteTimer.getRemoteTime() + msLength);
        }

        public void setTimeSecound(int sec)
        {
            setTime(sec * 1000);
        }

        /// <summary>
        /// Unlike _stop, this also stops vibration.
        /// </summary>
        public void stop()
        {
            _stop();
            if (enableVarate)
            {
                VibratePlayer.StopVibrate();
            }
        }

        private void _stop()
        {
            alertIndex = 0;
            // Clearing kk marks the timer idle.
            kk = 0;
            gameObject.SetActive(false);
            if (redAlert != null)
            {
                redAlert.SetActive(false);
            }
            if (numShow != null)
            {
                numShow.text = string.Empty;
            }
        }
    }
}
