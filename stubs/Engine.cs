// Stand-in for the Unity host, which cannot run here: it holds the scene that the host builds in code
// and sends the scripts their messages, frames and coroutine resumes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static double now;

        /// <summary>Drops every live object and coroutine.</summary>
        public static void NewScene()
        {
            scene.ToList().ForEach(Object.Destroy);
            routines.Clear();
        }

        /// <summary>Sends Awake to every script that has not had it, then Start.</summary>
        public static void Play()
        {
            foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken))
                if (script)
                {
                    script.awoken = true;
                    Call(script, "Awake");
                }
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
                if (script)
                {
                    script.started = true;
                    Call(script, "Start");
                }
        }

        /// <summary>Advances Time, sends FixedUpdate and Update, and resumes the coroutines that are due.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            now += seconds;
            foreach (string message in new[] { "FixedUpdate", "Update" })
                foreach (MonoBehaviour script in Scripts())
                    if (script && script.enabled && script.gameObject.active)
                        Call(script, message);
            foreach (var due in routines.Where(r => r.due <= now).ToList())
            {
                routines.Remove(due);
                Run(due.owner, due.routine);
            }
        }

        /// <summary>Calls the message on an active object's scripts; an IEnumerator result runs as a coroutine.</summary>
        public static void Send(GameObject gameObject, string message, params object[] args)
        {
            if (gameObject.active)
                foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
                    Call(script, message, args);
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner && owner.gameObject.active && routine.MoveNext())
                routines.Add((owner, routine, now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
        }

        static List<MonoBehaviour> Scripts() => scene.Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void Call(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method != null && method.GetParameters().Length == args.Length
                && method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
                script.StartCoroutine(routine);
        }
    }
}
