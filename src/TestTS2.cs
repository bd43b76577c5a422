/*
 * Holds a serialized hatId value and has no behavior of its own.
 */
using UnityEngine;

public class TestTS2 : MonoBehaviour
{
    public int hatId;
    void Start()
    {

    }

    void Update()
    {

    }
}
