/*
 * Turns drags on a UI knob into a movement direction. The knob follows the pointer but stays
 * inside the background's radius, and its unit direction goes to PlayerMove on each drag. When the
 * drag ends, the knob returns to the centre and the direction is reset to zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class JoyStick : MonoBehaviour,IDragHandler,IEndDragHandler,IBeginDragHandler {
    [HideInInspector]
    public bool is_touch_exit = true;
    
    public Transform content;
    public RectTransform bg;
    [HideInInspector]
    public Vector2 stickPos;
    [HideInInspector]
    float radius;
    public void Start()
    {
        // The radius is half the background width, so bg needs its final size before Start runs.
        radius = bg.rect.width / 2;
        content.localPosition = Vector2.zero;
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        is_touch_exit = false;
        content.position = eventData.position;
        stickPos = content.localPosition.normalized;
    }

    public void OnDrag(PointerEventData eventData)
    {
        content.position = eventData.position;
        // With radius 100 and a local offset of (120,160), the knob is clamped to (60,80). The
        // direction sent on is (0.6,0.8).
        if (content.localPosition.magnitude > radius)
        {
            content.localPosition = content.localPosition.normalized * radius;
        }
        else
        {
            content.position = eventData.position;
        }

        stickPos = content.localPosition.normalized;
        PlayerMove.Instance.move_dir = content.localPosition.normalized;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        is_touch_exit = true;
        stickPos = Vector2.zero;
        content.localPosition = Vector2.zero;
        PlayerMove.Instance.move_dir = Vector2.zero;
    }
}
