/// <summary>
/// Which of the three units is controlled: Son, Dad or Son2.
/// </summary>
public enum ECtrlType
{
    Son,
    Dad,
    Son2
}
