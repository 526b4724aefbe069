// Stand-in for Unity's physics: every Collider is an axis-aligned box (center, size, isTrigger);
// Physics.Raycast meets the nearest active box, and a WheelCollider finds its ground by casting
// down by its radius. Engine sends OnTriggerExit when a box stops overlapping a trigger.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public bool isTrigger;

        Vector3 Min { get { return transform.position + center - size * 0.5f; } }
        Vector3 Max { get { return transform.position + center + size * 0.5f; } }

        internal bool Overlaps(Collider other)
        {
            Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
            return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
        }

        internal bool Contains(Vector3 p)
        {
            Vector3 a = Min, b = Max;
            return a.x < p.x && p.x < b.x && a.y < p.y && p.y < b.y && a.z < p.z && p.z < b.z;
        }

        /// <summary>Distance along a unit direction at which the ray enters the box, or infinity.</summary>
        internal float Enter(Vector3 origin, Vector3 dir)
        {
            float near = 0, far = float.PositiveInfinity;
            float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
            Vector3 min = Min, max = Max;
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return float.PositiveInfinity;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : float.PositiveInfinity;
        }
    }

    public class WheelCollider : Collider
    {
        public float radius = 0.5f;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit();
            bool found = Physics.Raycast(transform.position, Vector3.down, out RaycastHit ground, radius);
            hit.collider = ground.collider;
            return found;
        }
    }

    public struct WheelHit
    {
        public Collider collider;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public struct Ray
    {
    }

    public static class Physics
    {
        /// <summary>The nearest active collider the ray meets within maxDistance, skipping those it starts inside.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction * (1 / direction.magnitude);
            float best = maxDistance;
            foreach (Collider c in Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()))
            {
                if (c is WheelCollider || c.Contains(origin)) continue;
                float t = c.Enter(origin, dir);
                if (t <= best)
                {
                    best = t;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
