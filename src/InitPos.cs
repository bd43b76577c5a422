/*
 * Serializable set of position and rotation vectors for the head, body, both hands and both legs,
 * editable in the Unity inspector.
 */
using UnityEngine;


[System.Serializable]
public class InitPos
{
    public Vector3 headPos;
    public Vector3 headRot;
    public Vector3 bodyPos;
    public Vector3 bodyRot;
    public Vector3 leftHandPos;
    public Vector3 leftHandRot;
    public Vector3 rightHandPos;
    public Vector3 rightHandRot;
    public Vector3 leftLegPos;
    public Vector3 leftLegRot;
    public Vector3 rightLefPos;
    public Vector3 rightLegRot;
}
