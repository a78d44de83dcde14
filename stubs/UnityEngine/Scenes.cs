// A plain stand-in for the Unity engine: scenes the host registers by name, and events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Action pending;

        public static void Register(string sceneName, Action build) => scenes[sceneName] = build;

        public static void LoadScene(string sceneName)
        {
            if (scenes.TryGetValue(sceneName, out Action build))
                pending = build;
            else
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: no scene has that name.");
        }

        internal static void LoadPending()
        {
            Action build = pending;
            pending = null;
            if (build == null)
                return;
            Engine.objects.ToList().ForEach(Engine.Remove);
            build();
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void RemoveListener(UnityAction<T0> call) => listeners.Remove(call);

        public void Invoke(T0 arg0) => listeners.ToList().ForEach(listener => listener(arg0));
    }
}
