/*
 * Serializable UnityEvent that passes a Transform to its listeners.
 */
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class TransformEvent : UnityEvent<Transform>
{
}
