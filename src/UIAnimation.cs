/*
 * Drives a UI character's Animator from animationState in each LateUpdate. Down sets the attack
 * float to 1 and snaps to downPos; Move and Jump set their bools; Idle, Move and Jump snap to
 * idlePos. Every parameter that doesn't match the state is reset, so at most one of the attack,
 * moving and jumping values is active.
 */
using UnityEngine;

public class UIAnimation : MonoBehaviour
{
    [SerializeField]
    private string m_MovingKey = "Moving";

    [SerializeField]
    private string m_JumpingKey = "Jumping";

    [SerializeField]
    private string m_SpeedYKey = "SpeedY";

    [SerializeField]
    private string m_AttackingKey = "AttackID";

    private Animator m_Ani = null;

    private Animator Ani
    {
        get
        {
            // The Animator is looked up on first use and cached in m_Ani.
            return m_Ani ?? (m_Ani = GetComponent<Animator>());
        }
    }
    public Transform idlePos;
    public Transform downPos;
    public EUIAnimationState animationState;
    void Start()
    {
        
    }

    void LateUpdate()
    {
        if (animationState == EUIAnimationState.Idle)
        {
            transform.position = idlePos.position;
        }

        if (animationState == EUIAnimationState.Down)
        {
            Ani.SetFloat(m_AttackingKey, 1);
            transform.position = downPos.position;
        }
        else
        {
            Ani.SetFloat(m_AttackingKey, 0);
        }

        if (animationState == EUIAnimationState.Move)
        {
            Ani.SetBool(m_MovingKey, true);
            transform.position = idlePos.position;
        }
        else
        {
            Ani.SetBool(m_MovingKey, false);
        }
        if (animationState == EUIAnimationState.Jump)
        {
            Ani.SetBool(m_JumpingKey, true);
            transform.position = idlePos.position;
        }
        else
        {
            Ani.SetBool(m_JumpingKey, false);
        }
    }
}
