/*
 * ContraryActive flips targetObj between active and inactive, ignoring a null target.
 */
using UnityEngine;

public class SetContraryActive : MonoBehaviour {
    public  GameObject targetObj;

    public void ContraryActive()
    {
        if(null != targetObj)
        {
            targetObj.SetActive(!targetObj.activeSelf);
        }
    }
}
