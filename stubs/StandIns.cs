// Stand-ins for the host (Unity, BepInEx, the game and its On.* hooks), with only what is used.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Only a null reference gives false here, while in Unity a destroyed object also tests
        /// false.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;

        // The transform and children are not copied.
        public static GameObject Instantiate(GameObject original)
        {
            // The copy keeps the original name, while Unity's Instantiate adds "(Clone)" to it.
            GameObject copy = new GameObject(original.name);
            foreach (Component c in original.components.Skip(1))
            {
                copy.Add((Component)c.MemberwiseClone());
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public string name;
        public Transform transform;

        // All objects here are UI objects, with a RectTransform.
        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new RectTransform());
        }

        internal T Add<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = Add(new T());
            // Only a non-public Awake declared on T itself is found and called, while Unity also
            // calls a public Awake.
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, null);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component, IEnumerable
    {
        private List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        // Set once for each object here.
        public Transform parent
        {
            set => value.children.Add(this);
        }

        public Transform Find(string path) => path.Split('/').Aggregate(this, (t, name) => t?.children.Find(c => c.gameObject.name == name));

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class RectTransform : Transform
    {
    }

    public struct Vector3
    {
        public static Vector3 one = new Vector3(1f, 1f, 1f);
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        /// <summary>
        /// Each component uses default float formatting, so 2 prints as "2", while Unity's Vector3
        /// prints a fixed number of decimal places.
        /// </summary>
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public static class Application
    {
        // No browser is here, so the URL is written out.
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : Events.UnityEvent
        {
        }
    }
}

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public string GUID, Name, Version;

        public BepInPlugin(string GUID, string Name, string Version) => (this.GUID, this.Name, this.Version) = (GUID, Name, Version);
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
    }
}

namespace RoR2.UI
{
    public class HGButton : UnityEngine.UI.Button
    {
        public string hoverToken;
    }

    public class LanguageTextMeshController : MonoBehaviour
    {
        public string token;
    }
}

namespace RoR2.UI.MainMenu
{
    public class BaseMainMenuScreen : MonoBehaviour
    {
        private void Awake() => On.RoR2.UI.MainMenu.BaseMainMenuScreen.Run(this);
    }
}

namespace On.RoR2.UI.MainMenu
{
    using Screen = global::RoR2.UI.MainMenu.BaseMainMenuScreen;

    public static class BaseMainMenuScreen
    {
        public delegate void orig_Awake(Screen self);
        public delegate void hook_Awake(orig_Awake orig, Screen self);
        public static event hook_Awake Awake;

        // Runs the screen's own Awake (empty here) inside each hook, the last added outermost.
        internal static void Run(Screen screen) => (Awake?.GetInvocationList() ?? new Delegate[0]).Cast<hook_Awake>()
            .Aggregate((orig_Awake)(self => { }), (orig, hook) => self => hook(orig, self))(screen);
    }
}
