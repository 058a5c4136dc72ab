// Stand-in for the Unity engine's UI, not the engine itself: Text, Image, Button, InputField,
// Outline and Mask hold their values; nothing is drawn. EventSystem reports the pointer over the
// UI as the host sets it.
using System.Linq;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        [field: Serialized]
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        [field: Serialized]
        public string text { get; set; } = string.Empty;

        [field: Serialized]
        public int fontSize { get; set; } = 14;
    }

    public class Image : Graphic
    {
    }

    public class Button : MonoBehaviour
    {
    }

    public class InputField : MonoBehaviour
    {
        [field: Serialized]
        public string text { get; set; } = string.Empty;
    }

    public class Outline : MonoBehaviour
    {
        [field: Serialized]
        public Color effectColor { get; set; }
    }

    public class Mask : MonoBehaviour
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current
        {
            get { return Host.Behaviours.OfType<EventSystem>().FirstOrDefault(e => e.Live); }
        }

        public bool IsPointerOverGameObject()
        {
            return Host.PointerOverUI;
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            return Host.PointerOverUI;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single
    }

    /// <summary>
    /// LoadScene takes effect at the end of the frame; the host builds the new scene's objects
    /// in sceneLoaded.
    /// </summary>
    public static class SceneManager
    {
        internal static string ActiveName = string.Empty;

        public static event System.Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            Host.PendingScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = ActiveName };
        }

        internal static void Loaded()
        {
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }

        internal static void ClearHandlers()
        {
            sceneLoaded = null;
        }
    }
}

namespace UnityEngine.Video
{
    /// <summary>
    /// Play shows nothing; it marks the video playing.
    /// </summary>
    public class VideoPlayer : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }
}
