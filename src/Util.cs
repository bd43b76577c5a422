using UnityEngine;

public class Util
{
    /// <summary>
    /// Opens a fixed more-games web page.
    /// </summary>
    public static void MoreGame()
    {
        Application.OpenURL("https://games.example/more");
    }
}
