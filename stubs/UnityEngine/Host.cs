// Stand-in for the Unity engine, not the engine itself: the host side, used only by the example
// and the tests. It runs frames with a chosen deltaTime, resets everything between runs, marks
// prefabs, switches scenes and feeds input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Tuple<MonoBehaviour, string, float>> Invokes = new List<Tuple<MonoBehaviour, string, float>>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static readonly List<Tuple<Object, float>> Destroys = new List<Tuple<Object, float>>();
        internal static readonly List<AudioSource> Playing = new List<AudioSource>();
        internal static string PendingScene;
        internal static float Now;

        /// <summary>
        /// Where print writes; nothing by default.
        /// </summary>
        public static TextWriter Log = TextWriter.Null;

        public static Touch[] Touches = new Touch[0];
        public static Vector3 MousePosition;
        public static bool MouseHeld;
        /// <summary>
        /// The left button went down this frame; cleared at the end of the frame.
        /// </summary>
        public static bool MouseDown;
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static bool PointerOverUI;

        public static void Reset()
        {
            foreach (GameObject go in Objects)
            {
                go.Destroyed = true;
            }
            Objects.Clear();
            Behaviours.Clear();
            Invokes.Clear();
            Coroutines.Clear();
            Destroys.Clear();
            Playing.Clear();
            PendingScene = null;
            Now = 0;
            Time.deltaTime = 0;
            PlayerPrefs.DeleteAll();
            SceneManager.ActiveName = string.Empty;
            SceneManager.ClearHandlers();
            Random.InitState(0);
            Application.targetFrameRate = -1;
            Screen.orientation = ScreenOrientation.Portrait;
            RenderSettings.ambientLight = Color.black;
            Touches = new Touch[0];
            MousePosition = new Vector3(0, 0, 0);
            MouseHeld = false;
            MouseDown = false;
            Axes.Clear();
            PointerOverUI = false;
            Log = TextWriter.Null;
        }

        /// <summary>
        /// Marks an object tree as a prefab: it is in no scene, never wakes or updates, and
        /// Instantiate copies it into the running scene.
        /// </summary>
        public static GameObject Prefab(GameObject go)
        {
            go.Deactivate();
            go.IsPrefabRoot = true;
            return go;
        }

        /// <summary>
        /// Switches scene at once, as a LoadScene does at the end of a frame.
        /// </summary>
        public static void OpenScene(string sceneName)
        {
            foreach (GameObject go in Objects.ToArray())
            {
                if (go.transform.parent == null && go.InScene && !go.KeepOnLoad) DestroyNow(go);
            }
            SceneManager.ActiveName = sceneName;
            SceneManager.Loaded();
        }

        public static void RunFrame(float deltaTime = 1f / 60)
        {
            Time.deltaTime = deltaTime;
            Now += deltaTime;
            foreach (MonoBehaviour b in Behaviours.ToArray())
            {
                if (Runs(b) && !b.Started)
                {
                    b.Started = true;
                    b.Send("Start");
                }
            }
            foreach (MonoBehaviour b in Behaviours.ToArray())
            {
                if (Runs(b) && b.Started) b.Send("Update");
            }
            foreach (Tuple<MonoBehaviour, string, float> call in Invokes.Where(i => i.Item3 <= Now + 1E-4f).ToArray())
            {
                Invokes.Remove(call);
                if (call.Item1) call.Item1.Send(call.Item2);
            }
            foreach (Coroutine c in Coroutines.Where(c => c.ResumeAt <= Now + 1E-4f).ToArray())
            {
                Coroutines.Remove(c);
                Step(c);
            }
            foreach (Tuple<Object, float> d in Destroys.Where(d => d.Item2 <= Now + 1E-4f).ToArray())
            {
                Destroys.Remove(d);
                DestroyNow(d.Item1);
            }
            foreach (AudioSource a in Playing)
            {
                a.isPlaying = false;
            }
            Playing.Clear();
            MouseDown = false;
            if (PendingScene != null)
            {
                string next = PendingScene;
                PendingScene = null;
                OpenScene(next);
            }
        }

        /// <summary>
        /// Runs frames of deltaTime until the given game seconds have passed.
        /// </summary>
        public static void RunSeconds(float seconds, float deltaTime = 0.1f)
        {
            for (float t = 0; t < seconds - 1E-4f; t += deltaTime)
            {
                RunFrame(deltaTime);
            }
        }

        static bool Runs(MonoBehaviour b)
        {
            return !b.Destroyed && b.Live && b.gameObject.InScene && b.gameObject.activeInHierarchy;
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            Destroys.Add(Tuple.Create(obj, Now + delay));
        }

        internal static void Step(Coroutine c)
        {
            if (!c.Owner || !c.Owner.gameObject.activeInHierarchy || !c.Routine.MoveNext()) return;
            c.ResumeAt = Now + (c.Routine.Current is WaitForSeconds w ? w.Seconds : 1E-6f);
            Coroutines.Add(c);
        }

        /// <summary>
        /// Destroys an object and its children at once: OnDisable and OnDestroy on the scripts
        /// that woke, then every reference to them reads as null.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                (c as MonoBehaviour)?.Sleep();
                if (c is MonoBehaviour mb && mb.Awoken) mb.Send("OnDestroy");
                c.gameObject.Components.Remove(c);
                c.Destroyed = true;
                return;
            }
            go.Deactivate();
            List<GameObject> tree = new List<GameObject>();
            Collect(go, tree);
            foreach (GameObject g in tree)
            {
                foreach (MonoBehaviour b in g.Components.OfType<MonoBehaviour>().ToArray())
                {
                    if (b.Awoken) b.Send("OnDestroy");
                }
            }
            go.transform.Link(null);
            foreach (GameObject g in tree)
            {
                g.Destroyed = true;
                foreach (Component c in g.Components)
                {
                    c.Destroyed = true;
                }
                Objects.Remove(g);
            }
            Behaviours.RemoveAll(b => b.Destroyed);
        }

        static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.Children)
            {
                Collect(child.gameObject, tree);
            }
        }
    }
}
