/// <summary>
/// Plain record of one level: sequential id, chapter, localized tip, prefab name and controlled
/// role.
/// </summary>
public class  LevelData
{
    public int id;
    public int chapterId;
    public string tip;
    public string levelName;
    public ECtrlType ctrlType;
}
