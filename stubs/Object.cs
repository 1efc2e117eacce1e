// Stands in for Unity's scene objects: Object, Component, MonoBehaviour, GameObject and Transform.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool dead;
        internal virtual bool Gone => dead;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || ((a is null || a.Gone) && (b is null || b.Gone));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => this == other as Object;
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Components are shallow copies that still reference the original's objects. Unity's
            // Instantiate also copies children and repoints references inside the copied
            // hierarchy.
            foreach (var c in source.components) copy.components.Add(c.CopyTo(copy));
            return copy as T;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            // A zero delay destroys at once, whereas Unity waits until the current frame's update
            // ends. Passing a component throws on the cast; Unity would remove just that
            // component.
            if (t <= 0) Engine.Kill((GameObject)obj);
            else Engine.doomed.Add(((GameObject)obj, Time.time + t));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;
        internal override bool Gone => dead || gameObject.Gone;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.started = false;
            return c;
        }
    }

    public class MonoBehaviour : Component { }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            active = value;
            if (!value) Engine.Stop(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.active && g.name == name);
    }

    public class Transform : Component
    {
        public Vector3 position;
        Quaternion turn = Quaternion.identity;

        // Unity normalises a quaternion on assignment.
        public Quaternion rotation { get => turn; set => turn = value.Normalized(); }
        public Vector3 up => turn * Vector3.up;
    }
}
