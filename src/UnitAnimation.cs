/*
 * Each LateUpdate feeds the parent UnitMovement's velocity to the Animator: a flag per axis when
 * its speed exceeds 0.01, plus the raw vertical speed. Success and Failed fire triggers.
 */
using UnityEngine;

public class UnitAnimation : MonoBehaviour
{
    [SerializeField]
    private string m_MovingKey = "Moving";

    [SerializeField]
    private string m_JumpingKey = "Jumping";

    [SerializeField]
    private string m_SpeedYKey = "SpeedY";

    private Animator m_Ani = null;
    private UnitMovement m_Movement = null;

    private Animator Ani
    {
        get
        {
            return m_Ani ?? (m_Ani = GetComponent<Animator>());
        }
    }

    private UnitMovement Movement
    {
        get
        {
            // The lookup goes through transform.parent, so this object must be a direct child of
            // the unit.
            return m_Movement ?? (m_Movement = transform.parent.GetComponent<UnitMovement>());
        }
    }

    void LateUpdate()
    {
        Vector2 velocity = Movement.Rig.velocity;
        // Falling at velocity (0, -0.5) sets Moving false, Jumping true and SpeedY -0.5.
        Ani.SetBool(m_MovingKey, Mathf.Abs(velocity.x) > 0.01f);
        Ani.SetBool(m_JumpingKey, Mathf.Abs(velocity.y) > 0.01f);
        Ani.SetFloat(m_SpeedYKey, velocity.y);
    }

    public void Success()
    {
        Ani.SetTrigger("Success");
    }

    public void Failed()
    {
        Ani.SetTrigger("Failed");
    }
}
