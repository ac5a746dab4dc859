using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading scene's script: it loads the scene that LoadScene remembered.
/// </summary>
public class Loading : MonoBehaviour
{
    private static string nextScene;

    /// <summary>
    /// Remembers scene and opens the loading scene, which then loads it.
    /// </summary>
    public static void LoadScene(string scene, string loadingScene)
    {
        nextScene = scene;
        SceneManager.LoadScene(loadingScene);
    }

    void Start()
    {
        SceneManager.LoadScene(nextScene);
    }
}
