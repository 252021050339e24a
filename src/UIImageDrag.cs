/*
 * Same flow as UIGameObjectDrag, but the dragged visual is an Image, by default the one on this
 * GameObject, and the show layer clones that Image's GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using com.priravo.game;

public class UIImageDrag : UIDrag
{

    [SerializeField]
    private Image dragImage;
    private Vector3 mouseDownPoint;

    protected override void init()
    {
        base.init();
        if (dragImage == null)
        {
            dragImage = GetComponent<Image>();
        }
    }

    protected override void clear()
    {
        base.clear();
        dragImage = null;
    }

    public override void beginDrag()
    {
        base.beginDrag();
        DragMgr.startDragImage(dragImage.gameObject,showMode, mouseDownPoint);
    }

    /// <summary>
    /// Must run before beginDrag; otherwise the offset is measured from the last recorded press, or
    /// from Vector3.zero if there was none.
    /// </summary>
    public void onMouseDown()
    {
        mouseDownPoint = Input.mousePosition;
    }
}
