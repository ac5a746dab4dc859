// Stand-in for the Unity engine's UI widgets, events, pointer events and scene loading, written from
// what the scripts call. Widgets only hold what they show; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount = 1;
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToList())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static Scene active;

        // Raised once the old scene is gone; the host builds the new scene's objects here.
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return active;
        }

        // Destroys every object that DontDestroyOnLoad does not keep, then makes the scene active.
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject obj in GameObject.all.Where(g => g.transform.parent == null && !g.kept).ToList())
            {
                Engine.DestroyNow(obj);
            }
            active = new Scene { name = sceneName };
            if (sceneLoaded != null)
            {
                sceneLoaded(active);
            }
        }
    }
}
