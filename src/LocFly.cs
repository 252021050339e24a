/*
 * Tweens the UI elements in flys toward the local positions of the anchor transforms in locs, or
 * rotates them, using DOTween, and can snap them back to where they started. Start records each
 * flys entry's local position and rotation into initLocs and initRots at the same index. resetLoc
 * reads those values back, so a reset only restores real values after Start has run. Subclasses
 * hook into setup and teardown through init and clear.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class LocFly : MonoBehaviour
{
    [SerializeField]
    private RectTransform[] locs;

    [SerializeField]
    private RectTransform[] flys;

    /// <summary>
    /// Filled in by init with one slot per flys entry at the same index, and null before Start.
    /// </summary>
    private Vector3[] initLocs;

    private Quaternion[] initRots;

    [SerializeField]
    protected float defaultFlyTime = 0.5f;

    private void Start()
    {
        init();
    }

    private void OnDestroy()
    {
        clear();
    }

    protected virtual void init()
    {
        int i = 0;
        int length = flys.Length;
        initLocs = new Vector3[length];
        initRots = new Quaternion[length];
        while (i < length)
        {
            initLocs[i] = flys[i].localPosition;
            initRots[i] = flys[i].localRotation;
            i++;
        }
    }

    protected virtual void clear()
    {
    }

    public RectTransform fly(int flyObjIndex, int locIndex)
    {
        return fly(flyObjIndex, locIndex, defaultFlyTime);
    }

    /// <summary>
    /// The target's localPosition is used as is, so the element only lands on the target when both
    /// share a parent space. Returns the moved transform, or null when either array is unassigned.
    /// The indexes are not range-checked.
    /// </summary>
    public RectTransform fly(int flyObjIndex, int locIndex, float flyTime)
    {
        if (locs == null || flys == null)
        {
            return null;
        }
        RectTransform rectTransform = flys[flyObjIndex];
        RectTransform rectTransform2 = locs[locIndex];
        rectTransform.DOLocalMove(rectTransform2.localPosition, flyTime);
        return rectTransform;
    }

    public RectTransform rot(int flyObjIndex, Vector3 rot, float flyTime)
    {
        if (locs == null || flys == null)
        {
            return null;
        }
        RectTransform rectTransform = flys[flyObjIndex];
        // FastBeyond360 lets DOTween rotate past 360 degrees instead of taking the shortest path.
        rectTransform.DOLocalRotate(rot, flyTime, RotateMode.FastBeyond360);
        return rectTransform;
    }

    public void resetAllLoc()
    {
        int i = 0;
        int num = flys.Length;
        while (i < num)
        {
            resetLoc(i);
            i++;
        }
    }

    public void resetLoc(int i)
    {
        // A failure, such as an index past initLocs or a reset before init, is logged instead of
        // thrown, so resetAllLoc still goes on to the remaining entries.
        try
        {
            RectTransform rectTransform = flys[i];
            // Running tweens are killed first so that a move or rotation in progress does not
            // overwrite the restored values on its next frame.
            rectTransform.DOKill();
            rectTransform.localPosition = initLocs[i];
            rectTransform.localRotation = initRots[i];
        }
        catch (Exception ex)
        {
            GLog.error(ex.ToString());
        }
    }
}
