/*
 * Base drag source: Start defaults the drag object to this GameObject, and beginDrag registers it
 * with DragMgr as the object being dragged.
 */
using UnityEngine;
using com.priravo.game;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIDrag : MonoBehaviour
{

    [SerializeField]
    private GameObject dragObject;
    [SerializeField]
    protected DragMgr.DragSocShowMode showMode;
    

    void Start()
    {
        init();
    }
    void OnDestroy()
    {
        clear();
    }

    protected virtual void init()
    {
        if (dragObject == null)
        {
            dragObject = gameObject;
        }
    }

    protected virtual void clear()
    {
        dragObject = null;
    }

    /// <summary>
    /// Only sets the shared drag object; subclasses add the visual copy through
    /// DragMgr.startDragImage.
    /// </summary>
    public virtual void beginDrag()
    {
        DragMgr.setDragGameObject(dragObject);
    }
}
