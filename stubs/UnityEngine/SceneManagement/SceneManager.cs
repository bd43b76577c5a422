// Stand-in for the engine's SceneManager: the game has one scene, so nothing is here.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
