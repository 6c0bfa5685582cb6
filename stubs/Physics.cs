// Stand-in for the Unity engine: 2D bodies, box colliders, contact messages and queries, and the 3D
// raycast that touch input uses. Bodies move by their velocity; gravity, drag and collision response
// are not simulated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1f;
        public float drag;
        public float mass = 1f;
        [NonSerialized] Vector2 force;

        public Vector2 position { get { return transform.position; } }

        /// <summary>Force is applied over the next physics step; an impulse changes the velocity at once.</summary>
        public void AddForce(Vector2 f, ForceMode2D mode = ForceMode2D.Force)
        {
            if (mode == ForceMode2D.Impulse) velocity += f / mass;
            else force += f;
        }

        internal void Step(float dt)
        {
            velocity += force / mass * dt;
            force = new Vector2(0, 0);
            transform.position += (Vector3)(velocity * dt);
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, angularVelocity * dt)) * transform.rotation;
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        internal abstract (Vector2 min, Vector2 max) Bounds();
    }

    /// <summary>An axis-aligned box, scaled by the object's scale; rotation is ignored.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override (Vector2 min, Vector2 max) Bounds()
        {
            Vector2 c = transform.TransformPoint(offset);
            Vector3 s = transform.lossyScale;
            var half = new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
            return (c - half, c + half);
        }
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public struct LayerMask
    {
        public int value;
        static List<string> layers;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }

        /// <summary>Reads the layer table from ProjectSettings/TagManager.asset beside the program; an unknown name gives -1.</summary>
        public static int NameToLayer(string layerName)
        {
            if (layers == null)
            {
                string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset"));
                layers = lines.SkipWhile(l => l.Trim() != "layers:").Skip(1).TakeWhile(l => l.TrimStart().StartsWith("-"))
                    .Select(l => l.Trim().Substring(1).Trim()).ToList();
            }
            return layerName.Length == 0 ? -1 : layers.IndexOf(layerName);
        }
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        static IEnumerable<Collider2D> Colliders(int layerMask = -1)
        {
            return Engine.LiveObjects().Where(g => (layerMask & (1 << g.layer)) != 0)
                .SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled);
        }

        /// <summary>Moves the bodies, then sends the messages of contacts that began or ended.</summary>
        internal static void Step(float dt)
        {
            foreach (Rigidbody2D rb in Engine.LiveObjects().SelectMany(g => g.components.OfType<Rigidbody2D>()).ToArray()) rb.Step(dt);
            Collider2D[] all = Colliders().ToArray();
            var current = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null)) continue;
                    var (amin, amax) = a.Bounds();
                    var (bmin, bmax) = b.Bounds();
                    if (amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y) current.Add((a, b));
                }
            foreach (var (a, b) in current.Where(p => !contacts.Contains(p)).ToArray())
                if (a.isTrigger || b.isTrigger) { Send(a, "OnTriggerEnter2D", b); Send(b, "OnTriggerEnter2D", a); }
                else { Send(a, "OnCollisionEnter2D", new Collision2D { collider = b }); Send(b, "OnCollisionEnter2D", new Collision2D { collider = a }); }
            // Here only trigger contacts that end send a message: a solid contact that ends sends
            // no OnCollisionExit2D, and no Stay messages are sent at all, unlike Unity, which
            // sends both.
            foreach (var (a, b) in contacts.Where(p => !current.Contains(p)).ToArray())
                if ((a.isTrigger || b.isTrigger) && a && b) { Send(a, "OnTriggerExit2D", b); Send(b, "OnTriggerExit2D", a); }
            contacts.Clear();
            contacts.UnionWith(current);
        }

        static void Send(Collider2D to, string message, object argument)
        {
            if (!to.gameObject.activeInHierarchy) return;
            foreach (MonoBehaviour mb in to.gameObject.components.OfType<MonoBehaviour>().ToArray())
                if (mb.enabled && mb.started) Engine.Invoke(mb, message, argument);
        }

        /// <summary>The first collider on the mask's layers that the circle touches, triggers included; null if none.</summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            return Colliders(layerMask).FirstOrDefault(c =>
            {
                var (min, max) = c.Bounds();
                var nearest = new Vector2(Math.Clamp(point.x, min.x, max.x), Math.Clamp(point.y, min.y, max.y));
                return Vector2.Distance(point, nearest) <= radius;
            });
        }

        /// <summary>The first collider that the box touches; the angle is ignored.</summary>
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask)
        {
            return Colliders(layerMask).FirstOrDefault(c =>
            {
                var (min, max) = c.Bounds();
                return point.x - size.x / 2 <= max.x && min.x <= point.x + size.x / 2 && point.y - size.y / 2 <= max.y && min.y <= point.y + size.y / 2;
            });
        }

        /// <summary>The nearest collider that the segment from start to end crosses.</summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            var hit = new RaycastHit2D();
            float best = float.MaxValue;
            foreach (Collider2D c in Colliders(layerMask))
            {
                var (min, max) = c.Bounds();
                float? t = Slab(start, end - start, min, max, 1f);
                if (t < best) { best = t.Value; hit.collider = c; }
            }
            return hit;
        }

        /// <summary>Where along origin + direction * t (0 to maxT) the ray enters the box, or null.</summary>
        internal static float? Slab(Vector3 origin, Vector3 direction, Vector3 min, Vector3 max, float maxT)
        {
            float enter = 0, exit = maxT;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo[i] || o[i] > hi[i]) return null; continue; }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            return enter <= exit ? enter : (float?)null;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        /// <summary>
        /// These are fixed, settable fields here; in Unity the pixel size comes from the screen or
        /// render target and is read-only.
        /// </summary>
        public int pixelWidth = 1280, pixelHeight = 720;

        /// <summary>Orthographic: the screen point's place in the world, looking along the camera's forward axis.</summary>
        public Ray ScreenPointToRay(Vector3 screen)
        {
            float unit = 2 * orthographicSize / pixelHeight;
            var offset = new Vector3((screen.x - pixelWidth / 2f) * unit, (screen.y - pixelHeight / 2f) * unit, 0);
            return new Ray(transform.position + transform.rotation * offset, transform.rotation * Vector3.forward);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    /// <summary>A 3D axis-aligned box, scaled by the object's scale.</summary>
    public class BoxCollider : Behaviour
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (BoxCollider box in Engine.LiveObjects().SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled))
            {
                Vector3 c = box.transform.TransformPoint(box.center), s = Vector3.Scale(box.size, box.transform.lossyScale);
                var half = new Vector3(Math.Abs(s.x) / 2, Math.Abs(s.y) / 2, Math.Abs(s.z) / 2);
                // Slab starts enter at 0, so a ray that starts inside a box hits it at distance 0
                // here; Unity's Physics.Raycast does not report colliders that contain the ray's
                // origin.
                float? t = Physics2D.Slab(ray.origin, ray.direction, c - half, c + half, float.MaxValue);
                if (t < hit.distance) hit = new RaycastHit { transform = box.transform, distance = t.Value };
            }
            return hit.transform != null;
        }
    }
}
