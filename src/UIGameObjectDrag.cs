/*
 * Drag source whose visual is any GameObject, by default itself. onMouseDown records the press
 * position, so beginDrag measures the drag offset from where the press happened.
 */
using UnityEngine;

public class UIGameObjectDrag : UIDrag {

    [SerializeField]
    private GameObject dragImage;
    /// <summary>
    /// Stays at Vector3.zero if onMouseDown is never called before beginDrag.
    /// </summary>
    private Vector3 mouseDownPoint;

    protected override void init()
    {
        base.init();
        if(dragImage == null)
        {
            dragImage = gameObject;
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
        DragMgr.startDragImage(dragImage, showMode, mouseDownPoint);
    }

    public void onMouseDown()
    {
        mouseDownPoint = Input.mousePosition;
    }
}
