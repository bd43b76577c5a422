/*
 * Spawns an active copy of prefabObject as a child of posTsf, placed at the parent's local origin.
 */
using UnityEngine;

public class EventCreateObject : MonoBehaviour
{

    public GameObject prefabObject;
    public Transform posTsf;

    public void CreateObject()
    {
        GameObject myBullet = Instantiate(prefabObject, posTsf);
        myBullet.transform.localPosition = Vector3.zero;
        myBullet.SetActive(true);
    }

}
