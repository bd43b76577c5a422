/*
 * Each frame, passes the stored direction value to its UnitMovement; StopMove sets the direction
 * to zero.
 */
using UnityEngine;

[RequireComponent(typeof(UnitMovement))]
public class NPCMove : MonoBehaviour
{
    private UnitMovement movement = null;
    public UnitMovement Movement
    {
        get
        {
            // Fetched and cached on first access; RequireComponent means a UnitMovement is added
            // along with this component.
            if (null == movement)
            {
                movement = GetComponent<UnitMovement>();
            }
            return movement;
        }
        set
        {
            movement = value;
        }
    }

    public int moveDirection = 0;
    void Start()
    {

    }
    void Update()
    {
        Movement.Move(moveDirection);
    }
    public void StopMove()
    {
        moveDirection = 0;
    }
}
