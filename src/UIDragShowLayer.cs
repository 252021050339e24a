/*
 * Draws and moves the visual copy of a dragged item. The layer registers itself with DragMgr in
 * Awake. startDrag clones the source under this layer, stops the clone from taking raycasts and
 * applies the source's show mode, and Update moves the clone with the mouse. On left mouse-up,
 * stopDrag fires DragMgr's mouse-up and stop events. A coroutine then waits for the end of the
 * frame before destroying the clone, restoring the source and clearing DragMgr's shared state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIDragShowLayer : MonoBehaviour
{

    private RectTransform rectTransform;
    private GameObject currentDragImage;
    private bool draging;
    private Vector3 startDragPoint;
    private Vector3 startDragLocation;
    /// <summary>
    /// Keeps the first show mode seen for each source. Entries are never removed, so that mode is
    /// also the one restored on later drags of the same object.
    /// </summary>
    private Dictionary<GameObject, DragMgr.DragSocShowMode> showModeDic = new Dictionary<GameObject, DragMgr.DragSocShowMode>();
    /// <summary>
    /// Original alpha of each image faded in alpha mode; the entry is removed once the alpha is
    /// restored.
    /// </summary>
    private Dictionary<Image, float> imageAlphaDic = new Dictionary<Image, float>();
    private GameObject currentDragSoc;
    private Coroutine laterStopDragCor;

    /// <summary>
    /// Registered in Awake, before this object's Start; the last layer to register replaces any
    /// earlier one.
    /// </summary>
    void Awake()
    {
        DragMgr.regUIDragShowLayer(this);
    }

    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    void OnDestroy()
    {
        DragMgr.unregUIDragShowLayer(this);
    }

    void Update()
    {
        // Checked before the move; stopDrag clears draging, so the clone is not moved in the
        // release frame.
        if (Input.GetMouseButtonUp(0))
        {
            stopDrag();
        }
        if (draging)
        {
            // Keeps the grab offset: the clone's start position plus how far the mouse has moved
            // since the press, both in this layer's local space. Example: a clone starting at
            // (100, 50), a press at (110, 60) and the mouse now at (150, 60) give (140, 50).
            currentDragImage.transform.localPosition = startDragLocation + rectTransform.InverseTransformPoint(Input.mousePosition) - startDragPoint;
        }
    }

    public bool stopDrag()
    {
        // Runs on every release, even with no drag active, so onEmptyMouseUp listeners hear every
        // left mouse-up.
        DragMgr.MouseUp();
        if (!draging)
        {
            return false;
        }
        draging = false;
        // Listener exceptions are caught and logged so the cleanup coroutine below is still
        // scheduled.
        try
        {
            DragMgr.DragStopUp();
        }
        catch (System.Exception e)
        {
            GLog.error(e.ToString());
        }
        try
        {
            if (laterStopDragCor != null)
            {
                StopCoroutine(laterStopDragCor);
            }
            laterStopDragCor = StartCoroutine(laterStopDrag());
        }
        catch (System.Exception e)
        {
            GLog.error(e.ToString());
        }
        return true;
    }

    IEnumerator laterStopDrag()
    {
        // Waiting for the end of the frame keeps the drag object and data readable for drop
        // handling done during the release frame.
        yield return new WaitForEndOfFrame();
        if (currentDragImage != null)
        {
            Destroy(currentDragImage.gameObject);
        }
        checkClearDragSoc();
        DragMgr.clearDrag(this);
    }

    public void startDrag(GameObject socImage, DragMgr.DragSocShowMode showMode)
    {
        startDrag(socImage, showMode,Input.mousePosition);
    }

    public void startDrag(GameObject socImage, DragMgr.DragSocShowMode showMode,Vector3 mouseDownPoint)
    {
        // A new drag first removes any leftover clone and restores the previous source, since a
        // stop may still be pending in laterStopDrag.
        if (currentDragImage != null)
        {
            Destroy(currentDragImage.gameObject);
        }
        checkClearDragSoc();
        // The press point and the source position are both converted to this layer's local space,
        // so Update can add and subtract them directly.
        startDragPoint = rectTransform.InverseTransformPoint(mouseDownPoint);
        Vector3 wp = socImage.transform.TransformPoint(Vector3.zero);
        startDragLocation = rectTransform.InverseTransformPoint(wp);

        GLog.log("wp:"+ wp+ "  startDragLocation:"+ startDragLocation +" startDragPoint:"+ startDragPoint +" mouseDownPoint:"+ mouseDownPoint);

        draging = true;
        // The clone is created and parented here, but the next Update sets its position, since
        // draging is already true.
        currentDragImage = Instantiate(socImage);
        // A clone that received raycasts would sit under the pointer and block the drop targets
        // beneath it.
        unRaycastTaget(currentDragImage);
        currentDragImage.transform.SetParent(transform);
        currentDragImage.transform.localScale = socImage.transform.localScale;

        setDragSoc(socImage, showMode);
    }

    private void setDragSoc(GameObject socImage, DragMgr.DragSocShowMode showMode)
    {
        if (showMode == DragMgr.DragSocShowMode.none)
        {
            return;
        }
        currentDragSoc = socImage;
        if (!showModeDic.ContainsKey(socImage))
        {
            showModeDic.Add(socImage, showMode);
        }
        if (showMode == DragMgr.DragSocShowMode.hide)
        {
            socImage.SetActive(false);
        }
        else if (showMode == DragMgr.DragSocShowMode.alpha)
        {
            // Alpha mode works only on an Image on the source object itself; without one, nothing
            // changes.
            Image image = socImage.GetComponent<Image>();
            if (image != null)
            {
                Color color = image.color;
                if (imageAlphaDic.ContainsKey(image))
                {
                    imageAlphaDic[image] = color.a;
                }
                else
                {
                    imageAlphaDic.Add(image, color.a);
                }
                color.a = 0.5f;
                image.color = color;
            }
        }
    }

    private void checkClearDragSoc()
    {
        if (currentDragSoc != null)
        {
            if (showModeDic.ContainsKey(currentDragSoc))
            {
                DragMgr.DragSocShowMode showMode = showModeDic[currentDragSoc];
                if (showMode == DragMgr.DragSocShowMode.hide)
                {
                    currentDragSoc.SetActive(true);
                }
                else if (showMode == DragMgr.DragSocShowMode.alpha)
                {
                    Image image = currentDragSoc.GetComponent<Image>();
                    if (image != null)
                    {
                        Color color = image.color;
                        if (imageAlphaDic.ContainsKey(image))
                        {
                            color.a = imageAlphaDic[image];
                            imageAlphaDic.Remove(image);
                        }
                        else
                        {
                            // If no original alpha was stored, the image is made fully opaque.
                            color.a = 1.0f;
                        }
                        image.color = color;
                    }
                }
            }
            currentDragSoc = null;
        }
    }

    /// <summary>
    /// Recurses through every child, so no Image anywhere in the clone's hierarchy catches pointer
    /// events.
    /// </summary>
    private void unRaycastTaget(GameObject obj)
    {
        if (obj != null)
        {
            Image image = obj.GetComponent<Image>();
            if(image != null)
            {
                image.raycastTarget = false;
            }

            Transform tf = obj.transform;
            for(int i=0,num = tf.childCount;i<num;i++)
            {
                unRaycastTaget(tf.GetChild(i).gameObject);
            }
        }
    }
}
