/*
 * Alternates between two events on successive TriggerEvent calls: the first call raises the first
 * event, the second call raises the second, and so on.
 */
using UnityEngine;

public class EventTwoEventCycle : MonoBehaviour
{

    [SerializeField]
    public VoidEvent m_voidOneEvent;

    [SerializeField]
    public VoidEvent m_voidTwoEvent;

    /// <summary>
    /// Only 0 and 1 are ever stored, so exactly one branch runs per call.
    /// </summary>
    private int curIndex = 0;

    public void TriggerEvent()
    {
        if (curIndex == 0)
        {
            if (m_voidOneEvent != null)
            {
                m_voidOneEvent.Invoke();
            }
            curIndex = 1;
        }
        else if (curIndex == 1)
        {
            if (m_voidTwoEvent != null)
            {
                m_voidTwoEvent.Invoke();
            }
            curIndex = 0;
        }
    }

}
