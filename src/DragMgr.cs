/*
 * Static hub for one drag at a time. A UIDrag subclass stores the dragged object, and
 * startDragImage fires onDragStart and hands the visual copy to the registered UIDragShowLayer. A
 * UIDrop forwards its target through onDrop. The layer's mouse-up handling then calls MouseUp and
 * DragStopUp, and finally clearDrag. All state is static and shared, so only one drag is tracked,
 * from its start until the registered layer clears it.
 */
using com.priravo.game;
using UnityEngine;

public class DragMgr
{

    public enum DragSocShowMode
    {
        none,
        alpha,
        hide
    }
    /// <summary>
    /// 原object
    /// </summary>
    /// <param name="dragObject"></param>
    public delegate void OnDragEvent(GameObject dragObject);

    /// <summary>
    /// 原object  目标object
    /// </summary>
    /// <param name="dragObject"></param>
    /// <param name="dropToObject"></param>
    public delegate void OnDropEvent(GameObject dragObject, GameObject dropToObject);

    /// <summary>
    /// Holds only one layer; registering another replaces it, and clearDrag and the drag visuals
    /// work only with this instance.
    /// </summary>
    private static UIDragShowLayer dragShowLayer;
    private static object dragData;
    private static GameObject dragGameObject;

    public static OnDropEvent onDropEvent;
    public static OnDragEvent onDragStopUp;
    public static OnDragEvent onDragStart;
    public static OnDragEvent onEmptyMouseUp;

    public static void regUIDragShowLayer(UIDragShowLayer dragShowLayer)
    {
        DragMgr.dragShowLayer = dragShowLayer;
    }

    /// <summary>
    /// Clears the slot only when the caller is the layer currently registered, so an older layer
    /// being destroyed cannot unregister a newer one.
    /// </summary>
    public static void unregUIDragShowLayer(UIDragShowLayer dragShowLayer)
    {
        if (DragMgr.dragShowLayer == dragShowLayer)
        {
            DragMgr.dragShowLayer = null;
        }
    }

    public static void setDragGameObject(GameObject dragGameObject)
    {
        DragMgr.dragGameObject = dragGameObject;
    }

    public static GameObject getDragGameObject()
    {
        return DragMgr.dragGameObject;
    }

    public static void setDragData(object data)
    {
        dragData = data;
    }

    /// <summary>
    /// Has no effect unless called by the registered layer; data set through setDragData lasts
    /// until this clear.
    /// </summary>
    public static void clearDrag(UIDragShowLayer layer)
    {
        if (dragShowLayer == layer)
        {
            dragGameObject = null;
            dragData = null;
        }
    }

    public static object getDragData()
    {
        return dragData;
    }

    /// <summary>
    /// Fires onDragStart with the object stored by setDragGameObject, so that must be set first;
    /// with no layer registered only the event fires and nothing is drawn.
    /// </summary>
    public static void startDragImage(GameObject socImage, DragSocShowMode showMode)
    {
        if (onDragStart != null)
        {
            onDragStart(dragGameObject);
        }
        if (dragShowLayer != null)
        {
            dragShowLayer.startDrag(socImage, showMode);
        }
    }
    public static void startDragImage(GameObject socImage, DragSocShowMode showMode, Vector3 mouseDownPoint)
    {
        if (onDragStart != null)
        {
            onDragStart(dragGameObject);
        }
        if (dragShowLayer != null)
        {
            dragShowLayer.startDrag(socImage, showMode, mouseDownPoint);
        }
    }
    public static void DragStopUp()
    {
        if (onDragStopUp != null)
        {
            onDragStopUp(dragGameObject);
        }

    }
    /// <summary>
    /// Passes null rather than the dragged object; the layer calls this on every left mouse-up,
    /// whether or not a drag is running.
    /// </summary>
    public static void MouseUp()
    {
        if (onEmptyMouseUp != null)
        {
            onEmptyMouseUp(null);
        }
    }

    public static void stopDragImage()
    {
        if (dragShowLayer != null)
        {
            dragShowLayer.stopDrag();
        }
    }

    /// <summary>
    /// True from setDragGameObject until the registered layer clears the drag at the end of the
    /// frame in which the mouse is released.
    /// </summary>
    public static bool isDragging()
    {
        return dragGameObject != null;
    }

    /// <summary>
    /// The dragged object passed on is still set during the release frame, because the layer defers
    /// clearing to the end of that frame.
    /// </summary>
    public static void onDrop(GameObject dropToObject)
    {
        if (onDropEvent != null)
        {
            onDropEvent(dragGameObject, dropToObject);
        }
    }
}
