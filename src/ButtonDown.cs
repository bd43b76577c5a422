/*
 * Makes GameCtrl jump the unit once when the pointer goes down here.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonDown : MonoBehaviour, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        Singleton<GameCtrl>.Instance.UnitJump();
    }
}
