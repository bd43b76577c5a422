/// <summary>
/// Logic operators for combining conditions.
/// </summary>
public enum EContitionType
{
    AND,
    OR,
    NOT
}
