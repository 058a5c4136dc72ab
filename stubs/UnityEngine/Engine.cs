// Stand-in for the Unity engine, not the engine itself: time, PlayerPrefs in memory, application
// and screen settings, input fed by the host, and the components the scripts touch. Nothing is
// rendered, no sound is output and there is no physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static string GetString(string key)
        {
            return Values.TryGetValue(key, out object v) && v is string s ? s : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        IPhonePlayer,
        Android
    }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer here, whatever machine runs it, whereas Unity reports the platform
        /// the player actually runs on.
        /// </summary>
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        /// <summary>
        /// The version in the game's build file (src/Assembly-CSharp.csproj).
        /// </summary>
        public static string version
        {
            get
            {
                Assembly game = Assembly.Load("Assembly-CSharp");
                return game.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
            }
        }

        public static int targetFrameRate { get; set; } = -1;
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
        LandscapeLeft = 3
    }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; }
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>
    /// Reads what the host feeds through Host's input members.
    /// </summary>
    public static class Input
    {
        public static int touchCount
        {
            get { return Host.Touches.Length; }
        }

        public static Touch[] touches
        {
            get { return (Touch[])Host.Touches.Clone(); }
        }

        public static Touch GetTouch(int index)
        {
            return Host.Touches[index];
        }

        public static Vector3 mousePosition
        {
            get { return Host.MousePosition; }
        }

        public static bool GetMouseButton(int button)
        {
            // Only button 0 can read as held or pressed here; every other button always reads
            // false, unlike Unity.
            return button == 0 && Host.MouseHeld;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && Host.MouseDown;
        }

        public static float GetAxis(string axisName)
        {
            // An axis missing from Host.Axes reads 0 here, whereas Unity throws for an axis not
            // set up in its input settings.
            return Host.Axes.TryGetValue(axisName, out float v) ? v : 0;
        }
    }

    /// <summary>
    /// Screen and world coincide: no renderer is rebuilt.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                return Host.Objects.Where(o => o.tag == "MainCamera" && o.InScene && o.activeInHierarchy)
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        /// <summary>
        /// Returns the point unchanged in this stub, whereas Unity maps it through the camera's
        /// projection and position.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public class Light : Behaviour
    {
        [field: Serialized]
        public Color color { get; set; } = Color.white;
    }

    public class Canvas : Behaviour
    {
        [Serialized] int m_SortingOrder;

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Play outputs nothing: the source reads as playing until the end of the frame.
    /// </summary>
    public class AudioSource : Behaviour
    {
        [Serialized] AudioClip m_Clip;

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public bool isPlaying { get; internal set; }

        public void Play()
        {
            isPlaying = true;
            Host.Playing.Add(this);
        }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        [Serialized] RuntimeAnimatorController m_Controller;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set { m_Controller = value; }
        }
    }

    public class SpriteRenderer : Component
    {
        [Serialized] Color m_Color = Color.white;

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }

    /// <summary>
    /// Holds a velocity; nothing moves bodies, as no physics is rebuilt.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }

        /// <summary>
        /// Adds the force straight to velocity, ignoring mass and time, whereas Unity's default
        /// mode applies it over the physics step, scaled by mass.
        /// </summary>
        public void AddForce(Vector2 force)
        {
            velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
        }
    }

    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class MultilineAttribute : Attribute
    {
        public MultilineAttribute(int lines)
        {
        }
    }
}
