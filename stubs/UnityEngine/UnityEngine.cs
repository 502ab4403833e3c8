// A plain stand-in for the Unity engine: only the members that the scripts in src/, the start in
// example/ and the tests call. It renders nothing and loads no scene; the host builds the scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject
    {
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        /// <summary>
        /// Looks on this component's own GameObject only; the stand-in has no hierarchy.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            foreach (Component component in gameObject.components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class ScriptableObject
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines)
        {
        }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners)
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene activeScene;

        /// <summary>
        /// Records the scene's name; the host builds the scene it names.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            activeScene.name = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return activeScene;
        }
    }
}
