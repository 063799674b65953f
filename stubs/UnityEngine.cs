// Stand-in for the Unity engine, which can't run here: only the members that src/ and the example
// call. Nothing is drawn; the speaker and the browser are printed lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using Newtonsoft.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>A parentless deep copy of a GameObject with its children and components.</summary>
        public static T Instantiate<T>(T original) where T : Object => (original as GameObject).Copy() as T;

        /// <summary>Takes a GameObject out of its parent at once.</summary>
        public static void Destroy(Object obj) => (obj as GameObject)?.transform.SetParent(null);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get => gameObject.transform; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<RectTransform>();
        }

        public Transform transform { get => (Transform)components[0]; }
        public bool activeSelf { get; private set; } = true;
        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return default;
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name) { activeSelf = activeSelf };
            foreach (Component component in components.GetRange(1, components.Count - 1))
                copy.components.Add(component.CopyTo(copy));
            foreach (Transform child in transform)
                child.gameObject.Copy().transform.SetParent(copy.transform, false);
            return copy;
        }
    }

    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parent;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public int childCount { get => children.Count; }
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only a direct child's exact name matches here; Unity's Find also takes a path such as
        /// "a/b".
        /// </summary>
        public Transform Find(string name) => children.Find(child => child.gameObject.name == name);

        /// <summary>
        /// worldPositionStays is ignored, as the stub keeps no positions.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        // Over a copy, so a child may be destroyed inside foreach.
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class RectTransform : Transform { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red { get => new Color(1, 0, 0, 1); }
        public static Color green { get => new Color(0, 1, 0, 1); }
        public static Color white { get => new Color(1, 1, 1, 1); }
    }

    public class Sprite : Object { }
    public class Animator : Behaviour { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { English, Russian }

    public static class Application
    {
        /// <summary>
        /// This is settable here, as is internetReachability, which is read once at class load; in
        /// Unity both are read-only.
        /// </summary>
        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WordGame");
        public static string streamingAssetsPath { get => Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        public static NetworkReachability internetReachability { get; set; } = NetworkInterface.GetIsNetworkAvailable()
            ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        /// <summary>
        /// Only English or Russian comes back here; Unity reports many more languages.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English;
        }

        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public static class Debug
    {
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    public class WWW
    {
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Newtonsoft writes public properties and skips private [SerializeField] fields, whereas
        /// Unity's JsonUtility does the opposite, taking only public or [SerializeField] fields.
        /// </summary>
        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj);
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json);
    }

    public class SerializeField : Attribute { }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private Action listeners;
        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData { }
}
