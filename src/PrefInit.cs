/*
 * Captures a RectTransform's size, scale, local position and rotation in Awake and writes them
 * back through reset. By default reset runs once in Start, undoing any change made between Awake
 * and Start.
 */
using UnityEngine;

public class PrefInit : MonoBehaviour
{
    public Vector3 location;

    public Vector3 scale;

    public Vector2 size;

    public Vector3 angles;

    public bool startInit = true;

    private RectTransform rt;

    private void Awake()
    {
        onAwake();
    }

    protected virtual void onAwake()
    {
        // The cast throws when the object has a plain Transform, so this component needs a
        // RectTransform.
        rt = (RectTransform)base.transform;
        location = rt.localPosition;
        size = rt.sizeDelta;
        scale = rt.localScale;
        angles = rt.localEulerAngles;
        if (location.x == 0f && location.y == 0f)
        {
            GLog.log("x y init is 0!!");
        }
    }

    private void Start()
    {
        if (startInit)
        {
            reset();
        }
    }

    public void reset()
    {
        if (rt != null)
        {
            rt.sizeDelta = size;
            rt.localScale = scale;
            rt.localPosition = location;
            rt.localEulerAngles = angles;
            if (location.x == 0f && location.y == 0f)
            {
                GLog.log("x y init is 0!!");
            }
            return;
        }
        // Reached only when rt was never captured, for example when a subclass overrides onAwake
        // without calling the base.
        GLog.error("重置时未找到 RectTransform" + ToString());
    }
}
