/// <summary>
/// Top-level phase of the game: menu, playing, or over.
/// </summary>
public enum EGameState
{
    Menu,
    Game,
    GameOver
}
