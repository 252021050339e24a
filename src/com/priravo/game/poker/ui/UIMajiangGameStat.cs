/*
 * Keeps a countdown timer on the end time of the current action, or of the table state when
 * showTableStatTime is set, and can vibrate the device as the local player's turn runs out. Each
 * game state change resets the timer, lowers any raised tile and, after the end of the frame,
 * reschedules vibration. Vibration starts at once if fewer than vibrateMinTimeSec seconds remain;
 * otherwise a coroutine waits for the difference. Vibration is stopped when the action has no
 * limit, the game is waiting, or the turn belongs to another seat.
 */
using com.priravo.game.poker;
using com.priravo.utils.ui;
using UnityEngine;
using System.Collections;

namespace com.priravo.game.poker.ui
{
	public class UIMajiangGameStat:MonoBehaviour 
	{
        [SerializeField]
        private bool showTableStatTime = true;
        [SerializeField]
        private TimeCount timer;

        [SerializeField]
        private bool enableVibrate;
        [SerializeField]
        private float vibrateMinTimeSec = 10f;
        [SerializeField]
        private int vibrateTotal=-1;
		private GamePokerData current;

        private Coroutine checkStatCor;
  
        private double myEndTimePoint;

        private Coroutine vibrateCor;

        private void Start()
        {
            // Without a timer nothing is subscribed at all, vibration included.
            if (timer==null)
            {
                return;
            }
            current = GamePokerData.getCurrent();
            if (current != null)
            {
                current.onGameStatChange += onGameStatChange;
                // The argument is not read by the handler; this call only applies the current
                // state.
                onGameStatChange(-2);
            }
            if (showTableStatTime)
            {
                GameTable.instance.onTableGameStatChange += onTableStatChange;
            }
            
        }

		private void OnDestroy()
        {
            vibrate(false);
            if (current != null)
            {
                current.onGameStatChange -= onGameStatChange;
            }
            if (showTableStatTime)
            {
                GameTable.instance.onTableGameStatChange -= onTableStatChange;
            }
        }

		private void onGameStatChange(int actionIndex)
        {
            // A total of -1 marks an action with no time limit.
            if (current.getActionTimeTotal()==-1)
            {
                timer.stop();
            }
            else
            {
                // End point is start plus total; checkEndTimeVibrate treats these values as
                // milliseconds.
                double et = current.getCurrentActionStartTime() + current.getActionTimeTotal();
                timer.setEndTimePoint(et);

                //出牌前下牌
                UIPokerSelectCenter.DownPoker(0);
            }
            checkStatVibrate();
        }
        private void onTableStatChange()
        {
            if (GameTable.instance.getTableGameStat()!=null)
            {
                if (GameTable.instance.getTableGameStat().getEndTimePoint()<=0)
                {
                    timer.stop();
                }
                else
                {
                    timer.setEndTimePoint(GameTable.instance.getTableGameStat().getEndTimePoint());
                }
            }
        }
        /// <summary>
        /// Restarting keeps at most one pending check coroutine.
        /// </summary>
        private void checkStatVibrate()
        {
            if (checkStatCor!=null)
            {
                StopCoroutine(checkStatCor);
            }
            checkStatCor = StartCoroutine(_checkStatVibrate());
        }

        private IEnumerator _checkStatVibrate()
        {
            // The state is read only after the end of the frame.
            yield return new WaitForEndOfFrame();

            if (current!=null)
            {
                if (current.getActionTimeTotal()<0 || current.getCurrentGameStat()==PokerGameStat.WAIT)//无时间限制
                {
                    vibrate(false);
                }
                else
                {
                    double et = current.getCurrentActionStartTime() + current.getActionTimeTotal();
                    checkVibrate(current.getCurrentActionIndex(),et);
                }
            }
        }

        private void checkVibrate(int actionIndex, double endTimePoint)
        {
            if (!enableVibrate)
                return;
            // A negative end point stops vibration if one was being tracked.
            if (endTimePoint < 0)
            {
                if (myEndTimePoint > 0)
                {
                    myEndTimePoint = -1;
                    vibrate(false);
                }
                return;
            }
          
            myEndTimePoint = endTimePoint;
            // Only the seat whose turn it is vibrates; every other seat stops.
            if (GameTable.instance.getMySeatIndex() == actionIndex)
            {
                checkEndTimeVibrate();
            }
            else
            {
               vibrate(false);
            }

        }
        private void vibrate(bool start)
        {
            if (!enableVibrate)
                return;
            if (start)
            {
                VibratePlayer.StartVibrate(vibrateTotal);
            }
            else
            {
                // Stopping also forgets the end point and cancels any scheduled start.
                myEndTimePoint = -1;
                VibratePlayer.StopVibrate();
                if (vibrateCor!=null)
                {
                    StopCoroutine(vibrateCor);
                }
                vibrateCor = null;

            }
        }
        private void checkEndTimeVibrate()
        {
            if (vibrateCor!=null)
            {
                StopCoroutine(vibrateCor);
            }
            vibrateCor = null;
            if (myEndTimePoint <= 0)
            {
                return;
            }

           double et = RemoteTimer.getRemoteTime();

          // Milliseconds until the vibration window opens; with end 60000, now 45000 and a 10 s
          // minimum, 60000 - 10000 - 45000 = 5000, so vibration starts after 5 s. A negative value
          // means the window is already open.
          double dis = myEndTimePoint - vibrateMinTimeSec*1000 -et;
          if (dis < 0)
          {
              vibrate(true);
          }
          else
          {
              float delay = (float)(dis/1000d);
              vibrateCor = StartCoroutine(_checkEndTimeVibrate(delay));
          }
        }

        private IEnumerator _checkEndTimeVibrate(float sec)
        {
             yield return new WaitForSeconds(sec);
             vibrate(true);
        }
	}
}
