// Stand-in for the Unity engine (namespace UnityEngine), which is not rebuilt here: a plain scene
// registry, frame loop, textures and JSON with only the members the flyer editor's scripts and its
// host call. There is no renderer: cameras read blank pixels. Engine is the host's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using StbImageSharp;
using StbImageWriteSharp;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// The engine's part: the scene's objects and coroutines, and the frame loop that runs Start
    /// once and Update every frame for active, enabled behaviours.
    /// </summary>
    public static class Engine
    {
        public static List<GameObject> scene = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static KeyCode? keyDown;

        public static void Reset()
        {
            foreach (GameObject g in scene.ToArray())
            {
                Object.Destroy(g);
            }
            coroutines.Clear();
            Time.time = 0;
        }

        public static void Frame(KeyCode? key = null)
        {
            keyDown = key;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> live = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled && b.gameObject.activeInHierarchy).ToList();
            // Only Start and Update are looked up and invoked. Unlike Unity, no Awake, OnEnable or
            // LateUpdate is ever sent.
            foreach (MonoBehaviour b in live.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in live)
            {
                b.Call("Update");
            }
            // Coroutines keep stepping even after their behaviour is destroyed or its object
            // deactivated, while Unity stops them then.
            foreach (Coroutine c in coroutines.ToArray())
            {
                c.Step();
            }
            coroutines.RemoveAll(c => c.done);
            keyDown = null;
        }
    }

    public class Object
    {
        static int lastID;
        internal int instanceID = ++lastID;
        internal bool destroyed;

        public virtual string name { get; set; }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        /// <summary>
        /// A destroyed object compares equal to null, as in Unity.
        /// </summary>
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.destroyed;
            bool yNull = (object)y == null || y.destroyed;
            return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        /// <summary>
        /// Immediate: a destroyed GameObject leaves the scene with its children and components.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Unity defers destruction to the end of the current frame. Here the object leaves the
            // scene and compares equal to null at once.
            if (obj is Texture texture)
            {
                texture.destroyed = true;
            }
            Component component = obj as Component;
            if (component != null)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
            GameObject g = obj as GameObject;
            if (g == null)
            {
                return;
            }
            g.transform.SetParent(null);
            foreach (GameObject each in g.Tree().ToList())
            {
                each.destroyed = true;
                each.components.ForEach(c => c.destroyed = true);
                Engine.scene.Remove(each);
            }
        }

        /// <summary>
        /// Copies the whole hierarchy with its components' field values; references into the
        /// copied hierarchy point at the copy. The copy is a root object at position.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            foreach (GameObject g in (original as GameObject).Tree())
            {
                Engine.scene.Add((GameObject)g.Copy(copies));
                g.components.ForEach(c => c.Copy(copies));
            }
            foreach (Object copy in copies.Values.ToList())
            {
                copy.Remap(copies);
            }
            GameObject root = (GameObject)copies[original];
            root.name = original.name + "(Clone)";
            root.transform.parentTransform = null;
            // The rotation argument is ignored, unlike Unity, which applies it to the clone.
            root.transform.position = position;
            return root as T;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Resources.FindObjectsOfTypeAll<T>().FirstOrDefault();
        }

        Object Copy(Dictionary<Object, Object> copies)
        {
            Object copy = (Object)MemberwiseClone();
            copy.instanceID = ++lastID;
            if (copy is MonoBehaviour b)
            {
                b.started = false;
            }
            copies[this] = copy;
            return copy;
        }

        void Remap(Dictionary<Object, Object> copies)
        {
            for (Type type = GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(this);
                    if (value is Object o && copies.ContainsKey(o))
                    {
                        field.SetValue(this, copies[o]);
                    }
                    else if (value is UnityEventBase e)
                    {
                        field.SetValue(this, e.Copy());
                    }
                    else if (value is IList list && !(value is Array))
                    {
                        IList copy = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object item in list)
                        {
                            copy.Add(item is Object io && copies.ContainsKey(io) ? copies[io] : item);
                        }
                        field.SetValue(this, copy);
                    }
                }
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (Type type in components.Where(t => t != typeof(RectTransform)))
            {
                AddComponent(type);
            }
            Engine.scene.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            // Only the flag changes. Unity would also send OnEnable or OnDisable to the object's
            // behaviours.
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Public array, List and [Serializable] class fields start non-null, as Unity's
        /// serializer leaves them.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.GetValue(component) == null))
            {
                Type t = field.FieldType;
                if (t.IsArray)
                {
                    field.SetValue(component, Array.CreateInstance(t.GetElementType(), 0));
                }
                else if (t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null && !typeof(Object).IsAssignableFrom(t))
                {
                    field.SetValue(component, Activator.CreateInstance(t));
                }
            }
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Active objects only; the name may be a path A/B.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(g => g.activeInHierarchy && g.Is(name));
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }

        internal bool Is(string path)
        {
            Transform t = transform;
            foreach (string part in path.Split('/').Reverse())
            {
                if (t == null || t.name != part)
                {
                    return false;
                }
                t = t.parent;
            }
            return true;
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Call(string method)
        {
            // A Start declared to return IEnumerator is invoked, but its routine is never stepped,
            // so none of its body runs. Unity runs such a Start as a coroutine.
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
        }

        /// <summary>
        /// Runs to the first yield at once, then on in the frame loop.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine };
            coroutine.Step();
            Engine.coroutines.Add(coroutine);
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal bool done;
        float wakeAt;

        internal void Step()
        {
            if (done || routine.Current is WaitForSeconds && Time.time < wakeAt || routine.Current is Coroutine nested && !nested.done)
            {
                return;
            }
            done = !routine.MoveNext();
            if (routine.Current is WaitForSeconds wait)
            {
                wakeAt = Time.time + wait.seconds;
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }

        public Vector3 position
        {
            // World position is the plain sum of local positions up the parents. Their rotation
            // and scale are ignored, unlike Unity, which applies them.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>
        /// Keeps the world position, as Unity does by default.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            position = world;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public int GetSiblingIndex()
        {
            // A root gives 0 here, whereas Unity gives its index among the scene's root objects.
            return parentTransform == null ? 0 : parentTransform.children.IndexOf(this);
        }

        /// <summary>
        /// A path A/B below this transform, inactive children included.
        /// </summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t == null ? null : t.children.FirstOrDefault(c => c.name == part);
            }
            return t;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);

        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }

        /// <summary>
        /// Corners around a centred pivot: bottom left, top left, top right, bottom right.
        /// </summary>
        public void GetWorldCorners(Vector3[] corners)
        {
            Vector3 p = position;
            float w = sizeDelta.x * localScale.x / 2;
            float h = sizeDelta.y * localScale.y / 2;
            corners[0] = new Vector3(p.x - w, p.y - h, p.z);
            corners[1] = new Vector3(p.x - w, p.y + h, p.z);
            corners[2] = new Vector3(p.x + w, p.y + h, p.z);
            corners[3] = new Vector3(p.x + w, p.y - h, p.z);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
        public static bool operator !=(Color x, Color y) { return !(x == y); }
        public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
    }

    public struct Color32
    {
        byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed step added every frame, while Unity measures the real time between frames.
        /// </summary>
        public static float deltaTime = 0.02f;
        public static float time;
    }

    public enum KeyCode { Backspace }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keyDown == key; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed sizes, whereas Unity reports the actual window or screen size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>
        /// A writable field here, unlike Unity's read-only property; the tests set it to a
        /// temporary folder.
        /// </summary>
        public static string dataPath = Directory.GetCurrentDirectory() + "/Assets";
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
    }

    public static class Resources
    {
        /// <summary>
        /// The project has no Resources folder.
        /// </summary>
        public static T Load<T>(string path) where T : Object { return null; }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return Engine.scene.SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class TextAsset : Object
    {
    }

    /// <summary>
    /// Unity's JSON format for plain classes: public fields, enums as numbers, and a reference to
    /// a scene object written as {"instanceID":N} and read back as null.
    /// </summary>
    public static class JsonUtility
    {
        static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Converters = { new SceneReference() } };

        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }

        class SceneReference : JsonConverterFactory
        {
            public override bool CanConvert(Type type) { return typeof(Object).IsAssignableFrom(type); }
            public override JsonConverter CreateConverter(Type type, JsonSerializerOptions options) { return (JsonConverter)Activator.CreateInstance(typeof(Reference<>).MakeGenericType(type)); }
        }

        class Reference<T> : JsonConverter<T> where T : Object
        {
            public override T Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions options)
            {
                reader.Skip();
                return null;
            }

            public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
            {
                writer.WriteStartObject();
                writer.WriteNumber("instanceID", value.instanceID);
                writer.WriteEndObject();
            }
        }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public enum TextureFormat { RGB24 }

    /// <summary>
    /// RGBA pixels; PNG and JPEG decoding and JPEG encoding hand on to StbImageSharp.
    /// </summary>
    public class Texture2D : Texture
    {
        byte[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 4];
        }

        /// <summary>
        /// The format is ignored and pixels stay four bytes each, whereas Unity stores RGB24 as
        /// three bytes per pixel.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height)
        {
        }

        public bool LoadImage(byte[] data)
        {
            try
            {
                ImageResult image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
                width = image.Width;
                height = image.Height;
                pixels = image.Data;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// There is no renderer: the pixels stay blank.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }

        public byte[] EncodeToJPG()
        {
            MemoryStream stream = new MemoryStream();
            new ImageWriter().WriteJpg(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream, 75);
            return stream.ToArray();
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture };
        }
    }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;
    }

    public class Material : Object
    {
        public Color color;
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
    }

    /// <summary>
    /// Loads a file:// address at once; error is set when the file can't be read or decoded.
    /// </summary>
    public class WWW : IDisposable
    {
        public string error;
        public Texture2D texture;

        public WWW(string url)
        {
            try
            {
                Texture2D loaded = new Texture2D(2, 2);
                if (loaded.LoadImage(File.ReadAllBytes(url.Substring("file://".Length))))
                {
                    texture = loaded;
                }
                else
                {
                    error = "Failed to decode " + url;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public void Dispose()
        {
        }
    }
}

namespace UnityEngine.Assertions
{
}
