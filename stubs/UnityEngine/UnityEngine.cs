// Stand-in for the Unity engine, the host that loads these scripts and is not rebuilt here:
// only the members that src/, the example and the tests call, each doing the small plain thing.
// One scene, no rendering; positions ignore rotation and scale; Destroy is done at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // A copy of the object with its children, at the original's world position and with no parent
        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be passed here, while Unity also takes a component and returns
            // the clone's matching component.
            GameObject copy = ((GameObject)original).Copy(original.name + "(Clone)");
            copy.transform.position = ((GameObject)original).transform.position;
            return copy;
        }

        public static void Destroy(Object obj) => ((GameObject)obj).Remove();
    }

    public class GameObject : Object
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            scene.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Finds inactive objects too and matches the whole name only, unlike Unity's
        /// GameObject.Find, which returns only active objects and reads '/' as a path.
        /// </summary>
        public static GameObject Find(string name) => scene.Find(go => go.name == name);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal GameObject Copy(string copyName)
        {
            GameObject copy = new GameObject(copyName) { activeSelf = activeSelf };
            copy.components.Clear();
            foreach (Component component in components)
                copy.components.Add(component.CopyFor(copy));
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.Copy(transform.GetChild(i).name).transform.SetParent(copy.transform, false);
            return copy;
        }

        internal void Remove()
        {
            transform.SetParent(null, false);
            Unregister();
        }

        void Unregister()
        {
            scene.Remove(this);
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.Unregister();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        /// <summary>
        /// Searches inactive children too, unlike Unity's default, which skips inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
                found = transform.GetChild(i).GetComponentInChildren<T>();
            return found;
        }

        // Instantiate copies each component's fields for the copy, as Unity copies serialized fields
        internal virtual Component CopyFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform parent { get => parentTransform; set => SetParent(value, true); }
        public int childCount => children.Count;

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
                position = world;
        }

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Matches direct children by their whole name, while Unity's Transform.Find also reads a
        /// name with '/' as a path.
        /// </summary>
        public Transform Find(string childName) => children.Find(child => child.name == childName);

        internal override Component CopyFor(GameObject owner)
        {
            Transform copy = (Transform)base.CopyFor(owner);
            copy.children = new List<Transform>();
            copy.parentTransform = null;
            return copy;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static implicit operator Color32(Color c) => new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));

        static byte ToByte(float value) => (byte)Math.Round(Math.Clamp(value, 0f, 1f) * 255f);
    }

    public class Mesh : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Material(string name) { this.name = name; }
        public Material(Material source) { name = source.name; values = new Dictionary<string, object>(source.values); }

        public void SetColor(string property, Color color) => values["color " + property] = color;
        public Color GetColor(string property) => Get<Color>("color " + property);
        public void SetTextureScale(string property, Vector2 scale) => values["scale " + property] = scale;
        public Vector2 GetTextureScale(string property) => Get<Vector2>("scale " + property);
        public void SetTextureOffset(string property, Vector2 offset) => values["offset " + property] = offset;
        public Vector2 GetTextureOffset(string property) => Get<Vector2>("offset " + property);

        T Get<T>(string key) => values.TryGetValue(key, out object value) ? (T)value : default;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Renderer : Component
    {
        Material[] shared = { new Material("Default-Material") };
        bool instanced;
        public bool enabled = true;

        /// <summary>
        /// Reading materials returns the array itself with no per-renderer copies, while Unity's
        /// materials getter instantiates them as material does.
        /// </summary>
        public Material[] materials { get => shared; set { shared = value; instanced = false; } }

        // As in Unity: the first read makes this renderer its own copy, so that clones don't share one colour
        public Material material
        {
            get
            {
                if (!instanced)
                {
                    shared = (Material[])shared.Clone();
                    shared[0] = new Material(shared[0]);
                    instanced = true;
                }
                return shared[0];
            }
            set => materials = new[] { value };
        }

        internal override Component CopyFor(GameObject owner)
        {
            Renderer copy = (Renderer)base.CopyFor(owner);
            copy.instanced = false;
            return copy;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class ParticleSystem : Component
    {
        public int particleCount;

        /// <summary>
        /// Emit only adds to particleCount, which never falls here, while in Unity the count drops
        /// as particles die.
        /// </summary>
        public void Emit(int count) => particleCount += count;
    }

    public class Animation : Component
    {
        string playing;

        public void Play(string clip) => playing = clip;
        public void Stop() => playing = null;
        /// <summary>
        /// A clip counts as playing from Play until Stop, whatever its name. Unity plays only clips
        /// added to the component, and those clips end.
        /// </summary>
        public bool IsPlaying(string clip) => playing == clip;
        public void Sample() { } // no curves here: nothing to pose
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    // Loads the blank placeholders under Resources/ beside the program; the shop loads only materials
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (!loaded.ContainsKey(path) && File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".mat")))
                loaded[path] = new Material(Path.GetFileName(path));
            return loaded.GetValueOrDefault(path);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }
}
