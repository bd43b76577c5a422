/*
 * Ends the level as a win or a loss through the game controller. It can also play a jump, a double
 * spin and a landing on the unit animation's transform before the win is reported. Win and Lose
 * both return early once the state is GameOver, so in a round only the first result reaches
 * GameCtrl.GameOver.
 */
using UnityEngine;
using DG.Tweening;

public class EventResult : MonoBehaviour
{

    public void Result(bool result)
    {
        if (result)
        {
            Win();
        }
        else
        {
            Lose();
        }
    }

    public void Win()
    {
        if (Singleton<GameCtrl>.Instance.gameState == EGameState.GameOver)
        {
            return;
        }
        Debug.LogError("you win");
        Singleton<GameCtrl>.Instance.gameState = EGameState.GameOver;
        Singleton<GameCtrl>.Instance.GameOver(true);
    }

    public void Lose()
    {
        if (Singleton<GameCtrl>.Instance.gameState == EGameState.GameOver)
        {
            return;
        }
        Debug.LogError("you lose");
        Singleton<GameCtrl>.Instance.gameState = EGameState.GameOver;
        Singleton<GameCtrl>.Instance.GameOver(false);
    }

    public void Replay()
    {
        Singleton<GameCtrl>.Instance.ResetCurLevel();
    }

    /// <summary>
    /// Values for the win sequence: the jump ends two units above the target, and the landing point
    /// is offset by 0.25 on X and 0.1 on Y.
    /// </summary>
    Vector3 jump = new Vector3(0, 2, 0);
    Vector3 down = new Vector3(0.25f, 0.1f, 0);
    float jiumpTime = 0.2f;
    float downTime = 0.1f;
    float rotTime = 0.5f;
    Vector3 targetPos;
    Transform unitTsf;

    /// <summary>
    /// Read again on each Jump, so the current level's target and the current animated transform
    /// are used.
    /// </summary>
    void Init()
    {
        targetPos = Singleton<GameCtrl>.Instance.curGameLevel.GetTargetPos();
        unitTsf = Singleton<GameCtrl>.Instance.curUnitAnimation.transform;
    }

    public void Jump()
    {
        Init();
        // Each stage chains to the next through its completion callback: jump, then spin, then
        // landing.
        unitTsf.DOJump(targetPos + jump, 1, 1, jiumpTime).OnComplete(Rot);
    }

    void Rot()
    {
        // Adds 720 degrees around the local Z axis, two full turns, before the landing.
        unitTsf.DORotate(new Vector3(0, 0, 720), rotTime, RotateMode.LocalAxisAdd).OnComplete(Down);
    }

    void Down()
    {
        unitTsf.DOMove(targetPos + down, downTime);
        // The win is reported at once, when the landing tween starts rather than when it ends.
        Win();

    }


}
