// Stands in for Unity's built-in components and physics queries: Rigidbody2D, Rigidbody, Collider,
// Renderer, Collision2D, AudioSource, Camera and Physics. There is no physics step and no sound.
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>
        /// Moves the transform at once, whereas Unity moves the body there during the next physics
        /// update.
        /// </summary>
        public void MovePosition(Vector2 position) => transform.position = new Vector3(position.x, position.y, transform.position.z);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
        public Bounds bounds;
    }

    public class Renderer : Component
    {
        public Bounds bounds;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class AudioSource : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    // An orthographic camera looking along +z; screen (0,0) to (Screen.width, Screen.height) spans its view.
    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main =>
            Engine.objects.Where(g => g.activeSelf && g.CompareTag("MainCamera")).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c is not null);

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float height = orthographicSize * 2, width = height * Screen.width / Screen.height;
            var c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * width, c.y + (p.y / Screen.height - 0.5f) * height, c.z + p.z);
        }

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(p), new Vector3(0, 0, 1));
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float nearest = float.MaxValue;
            // Colliders are tested by their box bounds, and one that contains the origin is hit at
            // distance 0. Unity's Raycast does not detect colliders its origin starts inside.
            foreach (var c in Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<Collider>())
                if (c.bounds.IntersectRay(ray, out float d) && d < nearest)
                {
                    nearest = d;
                    hit = new RaycastHit { collider = c, point = ray.origin + ray.direction * d };
                }
            return hit.collider is not null;
        }
    }
}
