// Stand-in for the level manager asset: only the member LevelManager calls.
using UnityEngine.SceneManagement;

namespace MadLevelManager
{
    public static class MadLevel
    {
        public static string currentLevelName { get { return SceneManager.GetActiveScene().name; } }
    }
}
