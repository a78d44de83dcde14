// A plain stand-in for the Unity engine: the player loop that the engine's host drives one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>(), joining = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();

        public static IEnumerable<GameObject> activeObjects => objects.Where(o => o.activeSelf);

        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds * 60); frames > 0 && !Application.quitRequested; frames--)
                RunFrame(1f / 60);
        }

        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Enter();
            Physics2D.Simulate();
            var resuming = coroutines.ToList();
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
                behaviour.Call("Update");
            foreach (var invoke in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(invoke);
                invoke.owner.Call(invoke.method);
            }
            foreach (var coroutine in resuming.Where(coroutines.Contains))
                if (!coroutine.routine.MoveNext())
                    coroutines.Remove(coroutine);
            destroying.Distinct().ToList().ForEach(Remove);
            destroying.Clear();
            SceneManager.LoadPending();
            Input.EndFrame();
        }

        internal static List<T> Active<T>() where T : Component
        {
            return activeObjects.Where(o => !joining.Contains(o)).SelectMany(o => o.components.OfType<T>())
                .Where(c => c is not Behaviour b || b.enabled).ToList();
        }

        static void Enter()
        {
            var behaviours = joining.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            joining.Clear();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.Call("Awake");
                behaviour.Call("OnEnable");
            }
            behaviours.ForEach(b => b.Call("Start"));
        }

        internal static void Remove(GameObject obj)
        {
            if (obj.activeSelf && !joining.Contains(obj))
                obj.SendMessage("OnDisable");
            objects.Remove(obj);
            joining.Remove(obj);
            obj.destroyed = true;
            obj.components.ForEach(c => c.destroyed = true);
            coroutines.RemoveAll(c => c.owner.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
        }
    }
}
