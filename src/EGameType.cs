/// <summary>
/// Game identifier given to HYKBManager.GetHYKBGameId; it has one member.
/// </summary>
public enum EGameType
{
    FatherAndSon
}
