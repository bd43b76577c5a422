/*
 * Parents the hand under a transform with unit scale at its local origin, then shows the item that
 * handType picks: 1 bookObj, 2 pingPangObj, 3 jiMaoObj, 4 computerObj. ShowHand only activates
 * objects, so HideAll must clear an earlier item first. Any other handType shows nothing.
 */
using UnityEngine;

public class UnitHand : MonoBehaviour
{
    public GameObject bookObj;
    public GameObject pingPangObj;
    public GameObject jiMaoObj;
    public GameObject computerObj;

    public void ShowHand(Transform parent, int handType)
    {
        transform.parent = parent;
        transform.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;

        switch (handType)
        {
            case 1:
                bookObj.SetActive(true);
                break;
            case 2:
                pingPangObj.SetActive(true);
                break;
            case 3:
                jiMaoObj.SetActive(true);
                break;
            case 4:
                computerObj.SetActive(true);
                break;
        }
    }

    public void HideAll()
    {
        bookObj.SetActive(false);
        pingPangObj.SetActive(false);
        jiMaoObj.SetActive(false);
        computerObj.SetActive(false);
    }
}
