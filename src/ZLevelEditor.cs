/*
 * At Start, the test flag switches between showing the UI root and background and showing only the
 * unit.
 */
using UnityEngine;

public class ZLevelEditor : MonoBehaviour
{
    public GameObject uiRoot;
    public GameObject uiBG;
    public GameObject unit;

    public bool test = false;
    void Start()
    {
        uiRoot.SetActive(!test);
        uiBG.SetActive(!test);
        unit.SetActive(test);
    }

    void Update()
    {

    }
}
