// Plain stand-in for Unity: only the members that the scripts and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;

namespace UnityEngine
{
    public class GameObject
    {
        private readonly List<MonoBehaviour> components = new();
        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            SetActive(activeSelf);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            activeSelf = value;
            foreach (var component in components.Where(component => value && !component.awoken))
            {
                component.awoken = true;
                component.Call("Awake");
            }
        }
    }

    public class MonoBehaviour
    {
        public GameObject gameObject;
        internal bool awoken;

        public void Invoke(string methodName, float time)
        {
            // The stub sleeps the calling thread for the delay and then calls the method, unlike
            // Unity, which schedules the call and returns at once.
            Thread.Sleep((int)(time * 1000));
            Call(methodName);
        }

        internal void Call(string methodName) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class UnityEvent : List<Action>
    {
        public void AddListener(Action call) => Add(call);
        public void Invoke() => ForEach(call => call());
    }

    public class UnityEvent<T> : List<Action<T>>
    {
        public void AddListener(Action<T> call) => Add(call);
        public void Invoke(T arg) => ForEach(call => call(arg));
    }

    public static class Screen
    {
        public static int width, height;
        public static FullScreenMode fullScreenMode;
        public static Resolution currentResolution => new() { width = 1920, height = 1080 };

        public static void SetResolution(int newWidth, int newHeight, FullScreenMode mode) => (width, height, fullScreenMode) = (newWidth, newHeight, mode);
    }

    public struct Resolution { public int width, height; }

    public enum FullScreenMode { ExclusiveFullScreen, Windowed }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Quit here only raises quitting and ends nothing itself, unlike Unity, where it shuts the
        /// player down.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public record struct Color(float r, float g, float b, float a = 1)
    {
        public static Color white => new(1, 1, 1);
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour { public UnityEvent onClick = new(); }

    public class Image : MonoBehaviour { public Color color; }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public enum EventTriggerType { PointerDown }

    public class EventTrigger : MonoBehaviour
    {
        public List<Entry> triggers = new();

        public class Entry
        {
            public EventTriggerType eventID;
            public UnityEvent<PointerEventData> callback = new();
        }

        /// <summary>
        /// Every trigger entry runs whatever its eventID is, unlike Unity, which runs only the
        /// PointerDown entries here.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData) => triggers.ForEach(entry => entry.callback.Invoke(eventData));
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.MonoBehaviour
    {
        public string text;
        public UnityEngine.Color color;
    }
}
