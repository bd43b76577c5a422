/*
 * While enabled, makes the current unit jump at once and then every 0.3 seconds; disabling cancels
 * every pending invoke on this component.
 */
using UnityEngine;

public class EventAwaysJump : MonoBehaviour
{
    private void OnEnable()
    {
        InvokeRepeating("CallJump", 0, 0.3f);
    }
    private void OnDisable()
    {
        CancelInvoke();
    }

    void CallJump()
    {
        Singleton<GameCtrl>.Instance.curUnit.Jump();

    }
}
