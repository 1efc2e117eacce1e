// Stands in for Unity's player loop, its clock and its coroutines. The host calls Step for a frame
// and Collide for a contact between two bodies.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Engine
    {
        class Routine { public Component owner; public IEnumerator it; public float until; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject obj, float at)> doomed = new List<(GameObject, float)>();
        static readonly List<Routine> routines = new List<Routine>();

        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            // Awake and OnEnable are never sent here, whereas Unity calls them when a component is
            // created and enabled.
            foreach (var c in Scripts(false)) { c.started = true; Send(c, "Start"); }
            // FixedUpdate runs once per Step with the frame's deltaTime, whereas Unity runs it
            // zero or more times per frame on a fixed timestep.
            foreach (var c in Scripts(true)) Send(c, "FixedUpdate");
            foreach (var c in Scripts(true)) Send(c, "Update");
            foreach (var r in routines.ToList())
                if (Time.time >= r.until && routines.Remove(r)) Run(r.owner, r.it);
            foreach (var c in Scripts(true)) Send(c, "LateUpdate");
            foreach (var d in doomed.ToList())
                if (Time.time >= d.at && doomed.Remove(d)) Kill(d.obj);
        }

        public static void Collide(GameObject a, GameObject b)
        {
            foreach (var c in a.components.ToList()) Send(c, "OnCollisionEnter2D", new Collision2D { gameObject = b });
            foreach (var c in b.components.ToList()) Send(c, "OnCollisionEnter2D", new Collision2D { gameObject = a });
        }

        static List<Component> Scripts(bool started) =>
            objects.Where(g => g.activeSelf).SelectMany(g => g.components).Where(c => c is MonoBehaviour && c.started == started).ToList();

        // Messages are found by name, public or not; one that returns IEnumerator runs as a coroutine.
        static void Send(Component c, string message, params object[] args)
        {
            if (!(c is MonoBehaviour) || c.Gone || !c.gameObject.activeSelf) return;
            var m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null) is IEnumerator it)
                Run(c, it);
        }

        static void Run(Component owner, IEnumerator it)
        {
            if (it.MoveNext() && !owner.Gone && owner.gameObject.activeSelf)
                routines.Add(new Routine { owner = owner, it = it, until = Time.time + ((it.Current as WaitForSeconds)?.seconds ?? 0) });
        }

        internal static void Stop(GameObject g) => routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, g));

        internal static void Kill(GameObject g)
        {
            objects.Remove(g);
            g.dead = true;
            Stop(g);
        }

        internal static void Clear()
        {
            foreach (var g in objects.ToList()) Kill(g);
            doomed.Clear();
        }
    }
}
