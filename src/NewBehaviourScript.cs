/*
 * Sets obj's active state on request, and does nothing when obj is unassigned.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    public GameObject obj;

    public void SetActive(bool isActive)
    {
        if (null != obj)
        {
            obj.SetActive(isActive);
        }
    }
}
