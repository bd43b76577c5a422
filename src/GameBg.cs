/*
 * On start, shows either bg1 or bg2 with even odds and hides the other.
 */
using System;
using UnityEngine;

public class GameBg : MonoBehaviour
{
    public GameObject bg1;
    public GameObject bg2;

    void Start()
    {
        bool b = UnityEngine.Random.value > 0.5f;
        bg1.SetActive(b);
        bg2.SetActive(!b);
    }
}
