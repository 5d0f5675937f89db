// Stand-in for the Unity engine (UnityEngine.dll), a host that no registry serves and that is not
// rebuilt: only the members the game's scripts call and the host example needs, doing plain work.
// The player loop, input, PlayerPrefs and WWW are in Player.cs.
using System;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // Keeps the whole object, with its children, across scene loads.
        public static void DontDestroyOnLoad(Object target)
        {
            var gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.transform.root.gameObject.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Player.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public T AddComponent<T>() where T : Component, new()
        {
            // In this stub Awake is not run here, unlike Unity, which runs it inside AddComponent.
            // Player.Load sends it only after the whole scene is built.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Here a name with a slash must match an object named exactly that, unlike Unity, which
        /// reads it as a hierarchy path.
        /// </summary>
        public static GameObject Find(string name) => Player.objects.FirstOrDefault(o => o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Player.objects.FirstOrDefault(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Goes to standard error, like a player's log.
        public static void print(object message) => Console.Error.WriteLine(message);
    }

    // Positions follow the parent's position; rotations are Euler angles kept in [0, 360).
    public class Transform : Component
    {
        public Vector3 localPosition;
        Vector3 angles;
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set { var world = position; parentTransform = value; position = world; }
        }
        public Transform root => parent == null ? this : parent.root;
        /// <summary>
        /// This adds the parent's position only, ignoring its rotation, unlike Unity, where a
        /// parent's rotation turns its children's offsets.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public Vector3 localEulerAngles
        {
            get => angles;
            set => angles = new Vector3((value.x % 360 + 360) % 360, (value.y % 360 + 360) % 360, (value.z % 360 + 360) % 360);
        }
        public void Rotate(Vector3 eulers) => localEulerAngles = angles + eulers;
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
        public void LookAt(Vector3 target)
        {
            var d = target - position;
            localEulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), MathF.Atan2(d.x, d.z), 0) * (180 / MathF.PI);
        }
    }

    public class RectTransform : Component
    {
        public Vector2 anchorMin, anchorMax;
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
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black => new Color(0, 0, 0);
        public static Color white => new Color(1, 1, 1);
        public static Color green => new Color(0, 1, 0);
        public static Color blue => new Color(0, 0, 1);
        public static bool operator ==(Color p, Color q) => p.r == q.r && p.g == q.g && p.b == q.b && p.a == q.a;
        public static bool operator !=(Color p, Color q) => !(p == q);
        public override bool Equals(object other) => other is Color c && this == c;
        public override int GetHashCode() => (r, g, b, a).GetHashCode();
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        /// <summary>
        /// In this stub rect and pivot are ignored, unlike Unity, which uses them for the sprite's
        /// area and pivot point.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture.name };
    }

    public class Font : Object { }
    public class AudioClip : Object { }
    public class Material : Object { public Texture mainTexture; }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        /// <summary>
        /// No audio plays in this stub: each call only prints a sound line, unlike Unity.
        /// </summary>
        public void Play() => Player.Say("sound " + clip?.name);
        public void PlayOneShot(AudioClip clip) => Player.Say("sound " + clip?.name);
    }

    public class Camera : Behaviour
    {
        // The first enabled camera on an object tagged MainCamera.
        public static Camera main => Player.objects.Where(o => o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public enum KeyCode { Escape }
    public enum FontStyle { Normal }
    public enum TextAnchor { UpperLeft, MiddleCenter }

    public class GUIStyle
    {
        public int fontSize;
        public FontStyle fontStyle;
        public Font font;
        public TextAnchor alignment;
    }

    public class GUISkin
    {
        public GUIStyle box = new GUIStyle();
    }

    // Immediate-mode GUI: each frame's boxes and buttons are kept in drawn for the host; a button
    // takes the frame's tap when it is the first drawn under it.
    public static class GUI
    {
        public static Color backgroundColor = Color.white, color = Color.white;
        public static int depth;
        public static GUISkin skin = new GUISkin();
        public static readonly List<(string kind, Rect rect, string label)> drawn = new List<(string, Rect, string)>();

        public static void Box(Rect position, string text) => drawn.Add(("box", position, text));
        public static void Box(Rect position, Texture image) => drawn.Add(("box", position, image?.name));
        public static bool Button(Rect position, Texture image)
        {
            drawn.Add(("button", position, image?.name));
            if (Player.tap is not Vector2 tap || !position.Contains(tap)) return false;
            Player.tap = null;
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color = Color.black;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }
}
