// Stand-in for the Unity engine (not Unity's code): 2D colliders, line casts and layers. A box is
// axis-aligned around its object's world position.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1f, 1f);

        internal Rect Bounds()
        {
            Vector3 p = transform.position;
            return new Rect(p.x - size.x / 2f, p.y - size.y / 2f, size.x, size.y);
        }
    }

    public class BoxCollider2D : Collider2D { }

    internal struct Rect
    {
        public float xMin, yMin, xMax, yMax;
        public Rect(float x, float y, float w, float h) { xMin = x; yMin = y; xMax = x + w; yMax = y + h; }
        public bool Overlaps(Rect o) { return xMin <= o.xMax && o.xMin <= xMax && yMin <= o.yMax && o.yMin <= yMax; }

        // Where along start→end (0..1) the segment enters the box, or -1 if it misses it.
        public float Enter(Vector2 start, Vector2 end)
        {
            float t0 = 0f, t1 = 1f;
            if (!Slab(start.x, end.x - start.x, xMin, xMax, ref t0, ref t1)) return -1f;
            if (!Slab(start.y, end.y - start.y, yMin, yMax, ref t0, ref t1)) return -1f;
            return t0;
        }

        static bool Slab(float from, float delta, float min, float max, ref float t0, ref float t1)
        {
            if (Math.Abs(delta) < 1e-9f) return from >= min && from <= max;
            float a = (min - from) / delta, b = (max - from) / delta;
            if (a > b) { float t = a; a = b; b = t; }
            t0 = Math.Max(t0, a);
            t1 = Math.Min(t1, b);
            return t0 <= t1;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform { get { return collider ? collider.transform : null; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider; }
    }

    public static class Physics2D
    {
        // The collider nearest to start that the segment crosses, among enabled colliders of active
        // objects on a layer in the mask.
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            Collider2D best = null;
            float bestT = float.MaxValue;
            foreach (GameObject go in Engine.objects)
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Collider2D c in go.components.OfType<Collider2D>())
                {
                    if (!c.enabled || c.destroyed) continue;
                    float t = c.Bounds().Enter(start, end);
                    if (t >= 0f && t < bestT) { bestT = t; best = c; }
                }
            }
            return new RaycastHit2D { collider = best };
        }
    }

    public static class LayerMask
    {
        // The project's layers, as its Tag Manager would list them.
        static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Character", "BreadAndBun" };

        public static int NameToLayer(string layerName) { return layers.IndexOf(layerName); }
    }
}
