/*
 * Drives a unit through its Rigidbody2D. Move sets horizontal speed and Jump sets vertical speed,
 * and both are ignored once control stops or the component is disabled. Success and Failed stop
 * control and play the matching animation.
 */
using UnityEngine;

public class UnitMovement : BaseMovement
{
    public float moveSpeed = 3;
    public float jumpSpeed = 6;
    public Transform handTsf;
    public DragObjectAdvance dragObject;
    public GameObject[] faces;

    public bool CanControl = true;

    private Rigidbody2D rig;
    public Rigidbody2D Rig
    {
        get
        {
            if (rig == null)
            {
                rig = GetComponent<Rigidbody2D>();
            }
            return rig;
        }
    }

    public void Move(float direction)
    {
        if (CanControl && enabled)
        {
            // Direction -1 with moveSpeed 3 gives x velocity -3; vertical speed is kept, so a jump
            // or fall goes on.
            Rig.velocity = new Vector2(direction * moveSpeed, Rig.velocity.y);
        }
    }

    public void Jump()
    {
        if (CanControl && enabled)
        {
            Rig.velocity = new Vector2(Rig.velocity.x, jumpSpeed);
        }
    }

    public void ShowFace(int index)
    {
        // Shows only faces[index]; an index out of range hides all of them.
        for (int i = 0; i < faces.Length; i++)
        {
            faces[i].SetActive(i == index);
        }
    }

    public void Success()
    {
        StopControl();
        GetComponentInChildren<UnitAnimation>().Success();
    }

    public void Failed()
    {
        StopControl();
        GetComponentInChildren<UnitAnimation>().Failed();
    }

    private void StopControl()
    {
        CanControl = false;
        // Horizontal speed drops to zero, but a fall already under way continues.
        Rig.velocity = new Vector2(0, Rig.velocity.y);
    }
}
