// Stand-in for the Unity engine, which is not served here and is not rebuilt: only the members that
// the game's scripts and example/Program.cs call, behaving as the scripts' comments rely on.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// The cast means only a GameObject can be passed here; Unity also accepts a component and
        /// keeps its object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).persistent = true;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new();
        internal readonly List<Component> components = new();
        internal bool persistent;
        public bool activeSelf = true;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            live.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Awake is not run here but by SceneManager.LoadScene once the scene is built, whereas
        /// Unity runs Awake at once when the object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            var component = System.Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => live.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Transform parent;
        readonly List<Transform> children = new();

        public void SetParent(Transform newParent)
        {
            // Unlike Unity, the old parent keeps this transform among its children.
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Component
    {
        public Rect rect;
    }

    public struct Rect
    {
        public Vector2 size;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public record WaitForSeconds(float seconds);

    public class MonoBehaviour : Component
    {
        internal record Routine(MonoBehaviour owner, IEnumerator body)
        {
            public float wait;
        }

        const float FrameSeconds = 0.25f;
        internal static readonly List<Routine> routines = new();
        bool started;

        /// <summary>Runs the routine to its first yield; the rest runs as time passes.</summary>
        public void StartCoroutine(IEnumerator routine) => Resume(new Routine(this, routine));

        static void Resume(Routine routine)
        {
            if (routine.body.MoveNext())
            {
                routine.wait = (routine.body.Current as WaitForSeconds)?.seconds ?? 0;
                routines.Add(routine);
            }
        }

        /// <summary>Lets seconds of play pass in frames; WaitForSeconds counts scaled time.</summary>
        public static void PassTime(float seconds)
        {
            for (; seconds > 0; seconds -= FrameSeconds)
            {
                foreach (var routine in routines.ToList())
                {
                    routine.wait -= FrameSeconds * Time.timeScale;
                    if (routine.wait <= 0 && routines.Remove(routine))
                    {
                        Resume(routine);
                    }
                }
            }
        }

        /// <summary>Runs Awake on every new behaviour, then Start.</summary>
        internal static void RunNew()
        {
            var fresh = GameObject.live.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => !b.started).ToList();
            fresh.ForEach(b => b.started = true);
            foreach (var message in new[] { "Awake", "Start" })
            {
                fresh.ForEach(b => b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null));
            }
        }
    }

    /// <summary>What a player has saved is read from PlayerPrefs.txt, key=value lines, in the working folder.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> saved;

        static Dictionary<string, int> Saved => saved ??= File.Exists("PlayerPrefs.txt")
            ? File.ReadLines("PlayerPrefs.txt").Where(l => l.Contains('=')).Select(l => l.Split('=')).ToDictionary(p => p[0].Trim(), p => int.Parse(p[1]))
            : new();

        public static int GetInt(string key) => Saved.TryGetValue(key, out var value) ? value : 0;

        /// <summary>
        /// Kept in memory only and never written to the file, unlike Unity, which stores the value
        /// on disk.
        /// </summary>
        public static void SetInt(string key, int value) => Saved[key] = value;
    }

    public class Animator : Component
    {
        public string state = "";

        public void Play(string stateName) => state = stateName;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        /// <summary>
        /// Plays nothing, unlike Unity, which plays the clip.
        /// </summary>
        public void Play()
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name);

    public static class SceneManager
    {
        static Scene active;

        /// <summary>The host's part: builds the objects of the named scene.</summary>
        public static System.Action<string> sceneBuilder;

        public static Scene GetActiveScene() => active;

        /// <summary>Tears down the old scene but for objects kept with DontDestroyOnLoad, then builds and starts the named one.</summary>
        public static void LoadScene(string sceneName)
        {
            // Unlike Unity, which completes LoadScene in the next frame, the whole swap happens
            // here before the call returns.
            GameObject.live.RemoveAll(o => !o.persistent);
            MonoBehaviour.routines.RemoveAll(r => !GameObject.live.Contains(r.owner.gameObject));
            active = new Scene(sceneName);
            sceneBuilder?.Invoke(sceneName);
            MonoBehaviour.RunNew();
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction listeners;

        public void AddListener(UnityAction call) => listeners += call;

        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color;
    }

    public class Image : Component
    {
        float fill = 1;

        public float fillAmount { get => fill; set => fill = System.Math.Clamp(value, 0f, 1f); }
    }

    public class Button : Component
    {
        public bool interactable = true;
        public readonly UnityEvent onClick = new();

        /// <summary>A player's click: it does nothing on a button that is not interactable or not active.</summary>
        public bool Click()
        {
            if (!interactable || !gameObject.activeInHierarchy)
            {
                return false;
            }
            onClick.Invoke();
            return true;
        }
    }

    public class GridLayoutGroup : Component
    {
        public Vector2 cellSize;
    }
}
