// A stand-in for the Unity engine, not the engine itself: the components the scripts use, with
// plain box physics (no forces but a velocity, no drawing, no sound).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }
    }

    public enum ForceMode { VelocityChange = 2 }

    // The engine moves the object by its velocity each fixed step.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public void AddForce(Vector3 force, ForceMode mode) { velocity += force; }
    }

    public class Collider2D : Behaviour
    {
    }

    // An axis-aligned box of the given size around the object, whatever its turn.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector2 gap = (Vector2)transform.position - (Vector2)other.transform.position;
            return Math.Abs(gap.x) * 2 < size.x + other.size.x && Math.Abs(gap.y) * 2 < size.y + other.size.y;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            Vector2 d = direction.normalized;
            foreach (BoxCollider2D box in Engine.Live<BoxCollider2D>())
            {
                if (!box.enabled || (layerMask & 1 << box.gameObject.layer) == 0)
                    continue;
                Vector2 low = (Vector2)box.transform.position - box.size / 2, high = low + box.size;
                float near = 0, far = distance;
                if (Slab(origin.x, d.x, low.x, high.x, ref near, ref far) && Slab(origin.y, d.y, low.y, high.y, ref near, ref far))
                {
                    distance = near;
                    hit.collider = box;
                }
            }
            return hit;
        }

        // Narrows near..far to the part of the ray that lies between low and high on one axis.
        static bool Slab(float origin, float d, float low, float high, ref float near, ref float far)
        {
            if (d == 0)
                return origin >= low && origin <= high;
            float t1 = (low - origin) / d, t2 = (high - origin) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
    }

    public class AudioSource : Behaviour
    {
        public int playCount;
        public void Play() { playCount++; }
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
    }
}
