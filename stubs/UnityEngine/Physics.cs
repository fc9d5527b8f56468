// Stand-in for the Unity engine's physics: every collider is an axis-aligned box of `size` around its transform's
// position; rays find the nearest box, and triggers report when their box starts to overlap another. No gravity or collisions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;
        public bool isTrigger;
        internal Vector3 min => transform.position - size / 2;
        internal Vector3 max => transform.position + size / 2;
    }

    public class BoxCollider : Collider { }

    public class MeshCollider : Collider
    {
        public bool convex;
    }

    /// <summary>
    /// Here the members are plain values 0, 1 and 2, unlike Unity, where this enum is a set of
    /// flags with per-axis members and FreezeRotation and FreezeAll are combinations of them.
    /// </summary>
    public enum RigidbodyConstraints { None, FreezeRotation, FreezeAll }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public RigidbodyConstraints constraints;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static IEnumerable<Collider> Colliders() =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToArray();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float best = maxDistance;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & 1 << c.gameObject.layer) == 0) continue;
                float d = Enter(ray, c.min, c.max);
                if (d >= 0 && d <= best)
                {
                    best = d;
                    hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * d, distance = d };
                }
            }
            return hitInfo.collider != null;
        }

        // distance at which the ray enters the box; -1 when it misses it or starts inside
        static float Enter(Ray ray, Vector3 min, Vector3 max)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return -1;
                    continue;
                }
                float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far && near >= 0 ? near : -1;
        }

        // OnTriggerEnter goes to the scripts on both objects, except between colliders under one Rigidbody
        internal static void CheckTriggers()
        {
            Collider[] all = Colliders().ToArray();
            var now = new HashSet<(Collider, Collider)>();
            foreach (Collider t in all.Where(c => c.isTrigger))
            {
                // Pairs with no Rigidbody on either side still fire here, unlike Unity, which
                // sends trigger messages only when one collider has a Rigidbody.
                Rigidbody body = t.gameObject.GetComponentInParent<Rigidbody>();
                foreach (Collider other in all)
                {
                    if (other == t || body && other.gameObject.GetComponentInParent<Rigidbody>() == body) continue;
                    Vector3 a0 = t.min, a1 = t.max, b0 = other.min, b1 = other.max;
                    if (a0.x >= b1.x || b0.x >= a1.x || a0.y >= b1.y || b0.y >= a1.y || a0.z >= b1.z || b0.z >= a1.z) continue;
                    now.Add((t, other));
                    if (touching.Contains((t, other))) continue;
                    // When both colliders are triggers, the pair is found from each side, so each
                    // script gets OnTriggerEnter twice in one step, unlike Unity's once.
                    foreach (MonoBehaviour s in t.gameObject.components.OfType<MonoBehaviour>().ToArray()) Engine.Send(s, "OnTriggerEnter", other);
                    foreach (MonoBehaviour s in other.gameObject.components.OfType<MonoBehaviour>().ToArray()) Engine.Send(s, "OnTriggerEnter", t);
                }
            }
            touching = now;
        }
    }

    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default" };

        // a number per name, fixed at first use, from 8 up
        public static int NameToLayer(string layerName)
        {
            // An unknown name is added and numbered, unlike Unity, which returns -1; Unity's
            // built-in layers 1 to 7 are not known here.
            if (!names.Contains(layerName)) names.Add(layerName);
            int i = names.IndexOf(layerName);
            return i == 0 ? 0 : i + 7;
        }
        public static string LayerToName(int layer) => layer == 0 ? names[0] : layer - 7 < names.Count && layer >= 8 ? names[layer - 7] : "";
    }
}
