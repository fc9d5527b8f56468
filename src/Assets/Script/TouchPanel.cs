/*
 * Sends each drag's screen delta to the held knife while Configs.IS_CANMOVEKNIEF is set, and
 * otherwise to the player's view rotation.
 */
using UnityEngine;
using UnityEngine.EventSystems;

//屏幕滑动: 切菜时移动菜刀, 否则转动视角
public class TouchPanel : MonoBehaviour, IDragHandler {
    public void OnDrag(PointerEventData eventData)
    {
        if (Configs.IS_CANMOVEKNIEF)
        {
            PlayerCtrl.Instance.knief.Move(eventData.delta);
        }
        else
        {
            PlayerMove.Instance.Rotate(eventData.delta);
        }
    }
}
