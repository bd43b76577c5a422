/*
 * Empty MonoBehaviour base that UnitMovement extends; it adds no state or behaviour.
 */
using UnityEngine;

public class BaseMovement : MonoBehaviour
{
}
