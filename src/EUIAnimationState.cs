/// <summary>
/// Animation states a unit's visuals can be in.
/// </summary>
public enum EUIAnimationState
{
    Idle,
    Move,
    Jump,
    Down
}
