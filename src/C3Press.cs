/*
 * From Start the circle grows by addV3 every addRate seconds, while each outside ReduceScale call
 * adds reduceV3. Once the circle's x scale reaches zero, TriggerEvent stops the growth, hides the
 * circle and shows the target and path objects.
 */
using UnityEngine;

public class C3Press : MonoBehaviour
{
    public GameObject targetObj;
    public GameObject pathObj;
    public Transform circleTsf;
    public Vector3 addV3;
    public float addRate;
    public Vector3 reduceV3;

    public void Start()
    {
        InvokeRepeating("AddScale", addRate, addRate);
    }

    public void AddScale()
    {
        circleTsf.localScale += addV3;
    }

    public void ReduceScale()
    {
        circleTsf.localScale += reduceV3;
        // Only x is tested, so reduceV3 needs a negative x for this to fire.
        if(circleTsf.localScale.x <= 0.0f)
        {
            TriggerEvent();
        }
    }

    public void TriggerEvent()
    {
        CancelInvoke();
        targetObj.SetActive(true);
        pathObj.SetActive(true);
        circleTsf.gameObject.SetActive(false);
    }
}
