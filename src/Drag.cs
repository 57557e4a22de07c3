/*
 * Lets the player drag an object with the mouse and returns it to its starting point on release,
 * raising down, move and up events for listeners. The starting point is kept in the single
 * GameManager slot that every Drag shares.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    void OnMouseDown()
    {
        GameManager.Instance.is_old_position = gameObject.transform.position;
        // The offset keeps the grab point fixed relative to the object, so it does not jump to the
        // cursor; depth comes from screenPoint.z, which this class never sets.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }
    void OnMouseDrag()
    {            
        Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);          
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
       
        transform.position = currentPosition;
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }
    void OnMouseUp()
    {
        gameObject.transform.position = GameManager.Instance.is_old_position;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        if (gameObject.transform.name == "cleaner")
        {
            GameObject.Find("particles").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("cleaning.2 (1)").GetComponent<AudioSource>().Stop();
        }
       
    }
}
