/*
 * Score popup that waits until Start has run and a message has arrived. It then fills its text and
 * image-text views from the message and runs a coroutine that moves and scales the flying object
 * from startLoc to toLoc, waits, then hides and optionally destroys itself. checkFly is called
 * from both onInit and fly, so whichever happens second starts the animation. A new message
 * restarts the coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using com.priravo.game.message;

public class GameFlyScoreShow : AbstractGameFlyScoreEffect
{
    [SerializeField]
    private Text score;
    [SerializeField]
    private Text title;
    [SerializeField]
    private UIDisplayTagSwitch tagTitleSwitch;
    [SerializeField]
    private AbstractImageText scoreImageText;
    [SerializeField]
    private AbstractImageText titleImageText;
    [SerializeField]
    private float waitTime;
    [SerializeField]
    private float flyTime = 0.5f;
    [SerializeField]
    private float stayTime = -1;
    [SerializeField]
    private float minStayTime = 1;
    [SerializeField]
    private string addTag = "+";
    [SerializeField]
    private RectTransform toLoc;
    [SerializeField]
    private RectTransform startLoc;
    [SerializeField]
    private RectTransform flyObj;

    private Coroutine flyCor;
    public bool destroyOnEnd = true;

    protected override void onInit()
    {
        base.onInit();
        // Without an assigned target, the component's own transform flies.
        if (flyObj == null)
        {
            flyObj = (RectTransform)transform;
        }
        checkFly();
    }

    public override void fly(MsgGameFlyScore msg)
    {
        base.fly(msg);
        checkFly();
    }

    private void checkFly()
    {
        if (isInited && flyMsg != null)
        {
            if (score != null)
            {
                // Only positive scores get the addTag prefix; zero and negative scores appear as
                // getScoreString returns them.
                score.text = (flyMsg.score > 0 ? addTag : string.Empty) + GameUnitConversion.getScoreString(flyMsg.score);
            }
            if (title != null)
            {
                title.text = flyMsg.statInfo;
            }
            if (scoreImageText != null)
            {
                scoreImageText.setValue((flyMsg.score > 0 ? addTag : string.Empty) + GameUnitConversion.getScoreString(flyMsg.score), flyMsg.score);
            }
            if (titleImageText != null)
            {
                titleImageText.setValue(flyMsg.statInfo);
            }
            if (tagTitleSwitch != null)
            {
                tagTitleSwitch.showTag(flyMsg.stat);
            }
            // A stayTime of -1 means it is derived from the message's endTime, which is read in
            // milliseconds. Example: endTime 3000 ms ahead with flyTime 0.5 gives 3.0 - 0.5 = 2.5
            // s of stay, and a result below zero falls back to minStayTime. Once set it is no
            // longer -1, so later messages reuse it.
            if (stayTime == -1 && flyMsg.endTime > 0)
            {
                stayTime = (float)((flyMsg.endTime - RemoteTimer.getRemoteTime()) / 1000.0f - flyTime);
                if (stayTime < 0)
                {
                    stayTime = minStayTime;
                }
            }
            if (null != flyObj)
            {
                // Stops the previous flight so two coroutines never drive the same object.
                if (flyCor != null)
                {
                    StopCoroutine(flyCor);
                }
                flyCor = StartCoroutine(toFly());
            }
        }
    }

    IEnumerator toFly()
    {
        // Without toLoc nothing happens, not even activation.
        if (flyObj != null && toLoc != null)
        {
            flyObj.gameObject.SetActive(true);
			if (startLoc != null)
			{
				flyObj.localPosition = startLoc.localPosition;
				flyObj.localScale = startLoc.localScale;
			}
            if (waitTime > 0)
            {
                yield return new WaitForSeconds(waitTime);
            }
            // The tweens are started, not awaited; the following wait of flyTime seconds covers
            // their length.
            flyObj.DOLocalMove(toLoc.localPosition, flyTime);
            flyObj.DOScale(toLoc.localScale, flyTime);
            yield return new WaitForSeconds(flyTime);
            if (stayTime > 0)
            {
                yield return new WaitForSeconds(stayTime);
            }
            // A stayTime still at -1 (no endTime supplied) leaves the popup visible at toLoc. Any
            // other value hides it and, with destroyOnEnd, destroys it, which runs onClear through
            // OnDestroy.
            if (stayTime > -1)
            {
                flyObj.gameObject.SetActive(false);
                flyCor = null;
                if (destroyOnEnd)
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}
