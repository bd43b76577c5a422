/*
 * Deactivates its own GameObject in Start, when the object first runs.
 */
using UnityEngine;

public class StartHide : MonoBehaviour
{


    void Start()
    {
        gameObject.SetActive(false);
    }

    void Update()
    {

    }
}
