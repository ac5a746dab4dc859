using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A scene change behind a fade.
/// </summary>
public class ChangeScene : MonoBehaviour
{
    public string sceneName;

    /// <summary>
    /// Fades the screen out over time, then loads the scene.
    /// </summary>
    public static void StartChange(string scene, float time)
    {
        ChangeScene change = new GameObject("ChangeScene").AddComponent<ChangeScene>();
        change.sceneName = scene;
        FadeEffect.DoFade(time, change.gameObject, "LoadScene", 0);
    }

    private void LoadScene()
    {
        SceneManager.LoadScene(sceneName);
    }
}
