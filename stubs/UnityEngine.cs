// A plain stand-in for the Unity engine: only what the scripts and the host use.
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        /// <summary>
        /// This removes the object from live at once and acts only on GameObjects, unlike Unity,
        /// which destroys components too and defers destruction until after the current Update
        /// loop.
        /// </summary>
        public static void Destroy(Object obj) => GameObject.live.Remove(obj as GameObject);
    }

    public class GameObject : Object
    {
        public static readonly List<GameObject> live = new(); // the loaded scene
        public string tag = "Untagged";
        public int layer;
        private readonly List<Component> components = new();

        public GameObject() => live.Add(this);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components)
            {
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, value == null ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class MonoBehaviour : Component { }
    public class ScriptableObject : Object { }
    public class Collider2D : Component { public Bounds bounds; }
    public class BoxCollider2D : Collider2D { }
    public class Rigidbody2D : Component { public Vector2 velocity; }
    public class SpriteRenderer : Component { public bool flipX; }
    public class AudioClip : Object { }
    public class SerializeField : Attribute { }
    public class HeaderAttribute(string header) : Attribute { }
    public enum KeyCode { W }
    public struct Bounds(Vector2 center, Vector2 size) { public Vector2 center = center, size = size; }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true for good, unlike Unity, where it turns false once a non-looping
        /// clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public struct Vector2(float x, float y)
    {
        public float x = x, y = y;
        public static Vector2 down => new(0, -1);
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        // Hits a live collider in layerMask that the box overlaps along its sweep (angle 0).
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask)
        {
            float dx = direction.x * distance, dy = direction.y * distance;
            return new RaycastHit2D
            {
                collider = GameObject.live.Select(g => g.GetComponent<Collider2D>()).FirstOrDefault(c => c != null
                    && (layerMask & 1 << c.gameObject.layer) != 0
                    && Math.Abs(c.bounds.center.x - origin.x - dx / 2) * 2 < c.bounds.size.x + size.x + Math.Abs(dx)
                    && Math.Abs(c.bounds.center.y - origin.y - dy / 2) * 2 < c.bounds.size.y + size.y + Math.Abs(dy))
            };
        }
    }

    public static class Input
    {
        public static float horizontal; // set by the host
        public static bool anyKey, jumpDown, jumpUp, w;
        /// <summary>
        /// Any other axis name gives 0 here, unlike Unity, which throws ArgumentException for an
        /// axis not set up in the Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : 0;
        public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && jumpDown;
        public static bool GetButtonUp(string buttonName) => buttonName == "Jump" && jumpUp;
        public static bool GetKey(KeyCode key) => key == KeyCode.W && w;
    }

    public static class Time { public static float deltaTime; }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int? requested; // the host loads it after the frame
        public static void LoadScene(int sceneBuildIndex) => requested = sceneBuildIndex;
    }
}

namespace Unity.VisualScripting
{
    internal class Empty { }
}
