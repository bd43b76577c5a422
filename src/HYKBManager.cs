/*
 * Returns one fixed game id whatever the type, and opens a web page for a given id.
 */
using UnityEngine;

public class HYKBManager : Singleton<HYKBManager>
{
    public int GetHYKBGameId(EGameType gameType)
    {
        return 117848;
    }

    public void OpenOnHYKBApp(int id)
    {
        Application.OpenURL("https://www.3839.com/a/" + id + ".htm");
    }
}
