/*
 * Holds a move while pressed: pointer down sets IsPress, pointer up clears it, and every frame in
 * between asks GameCtrl to move by direction.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonPress : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public float direction;
    public bool IsPress;

    void Update()
    {
        if (IsPress)
        {
            Singleton<GameCtrl>.Instance.UnitMove(direction);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        IsPress = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        IsPress = false;
    }
}
