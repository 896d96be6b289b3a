// Stand-in for the loading screen asset: it shows no loading screen, it prints its style and loads
// the scene through SceneManager.
using System;
using UnityEngine.SceneManagement;

public static class LO_LoadingScreen
{
    public static string prefabName;

    public static void LoadScene(string sceneName)
    {
        Console.WriteLine("Loading screen (style " + prefabName + "): " + sceneName);
        SceneManager.LoadScene(sceneName);
    }
}
