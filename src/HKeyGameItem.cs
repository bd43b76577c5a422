/*
 * Empty marker component; Scene's placeholders can create it.
 */
using UnityEngine;

public class HKeyGameItem : MonoBehaviour
{
}
