/*
 * Moves a transform, or the current unit when none is given, to each point of TSF in turn, going
 * back to the first after the last.
 */
using UnityEngine;

public class EventSetPosition : MonoBehaviour
{
    public Transform[] TSF;
    private int index;
    public void SetPosition(Transform tsf)
    {
        int count = TSF.Length;
        // Wrapping happens before the point is read: with three points, calls use 0, 1, 2, then 0
        // again.
        if (index >= count)
        {
            index = 0;
        }
       if (tsf==null)
       {
			Singleton<GameCtrl>.Instance.curUnit.transform.position = TSF[index].position;
        }
       else
        {
            tsf.position = TSF[index].position;
        }
        index++;
        
    }
    public void SetPosition()
    {
        SetPosition(null);
    }
}
