// Stand-in for the Unity engine (see Engine.cs): the player loop that a host drives, with the
// static services the scripts call. The host registers how each scene is built, starts one and
// runs frames of 1/50 s.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Collections;
using System.Buffers.Binary;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Player
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<string> said = new List<string>();
        public static Vector2? tap;
        public static KeyCode? key;
        public static Action pressed;
        public static bool quit;
        internal static string pendingLevel;
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        static readonly Dictionary<Collider, float> lastZ = new Dictionary<Collider, float>();

        // What the game does for the user to see: scene loads, URLs, sounds, quitting, script errors.
        public static void Say(string line)
        {
            said.Add(line);
            Console.WriteLine(line);
        }

        public static void Start(string scene)
        {
            objects.Clear();
            started.Clear();
            routines.Clear();
            lastZ.Clear();
            said.Clear();
            Time.timeScale = 1;
            quit = false;
            PlayerPrefs.Load();
            Load(scene);
        }

        // Drops what DontDestroyOnLoad does not keep, builds the scene, then Awake and Main on its behaviours.
        static void Load(string scene)
        {
            pendingLevel = null;
            objects.RemoveAll(o => !o.transform.root.gameObject.kept);
            int kept = objects.Count;
            Application.loadedLevelName = scene;
            Say("scene " + scene);
            scenes[scene]();
            var fresh = Behaviours(objects.Skip(kept));
            foreach (var behaviour in fresh) Send(behaviour, "Awake");
            foreach (var behaviour in fresh) Send(behaviour, "Main");
        }

        static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> from) =>
            from.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        public static void Frame()
        {
            var behaviours = Behaviours(objects).Where(b => b.enabled).ToList();
            foreach (var behaviour in behaviours)
                if (started.Add(behaviour) && Send(behaviour, "Start") is IEnumerator routine) Resume(behaviour, routine);
            if (pressed != null) Run("button", pressed);
            pressed = null;
            foreach (var behaviour in behaviours) Send(behaviour, "Update");
            var waiting = routines.ToList();
            routines.Clear();
            foreach (var (owner, routine) in waiting)
                if (objects.Contains(owner.gameObject)) Resume(owner, routine);
            CheckTriggers();
            // As in Unity, a tap is an event of its own for OnGUI, before the repaint that is kept in GUI.drawn.
            if (tap is Vector2 point)
            {
                foreach (var behaviour in behaviours) Send(behaviour, "OnGUI");
                // A tap no button took goes to the GUITexture under it; its rect counts y from the bottom.
                var under = tap == null ? null : objects.FirstOrDefault(o => o.GetComponent<GUITexture>() is GUITexture t && t.enabled &&
                    new Rect(o.transform.position.x * Screen.width + t.pixelInset.x, o.transform.position.y * Screen.height + t.pixelInset.y,
                        t.pixelInset.width, t.pixelInset.height).Contains(new Vector2(point.x, Screen.height - point.y)));
                if (under != null) foreach (var behaviour in Behaviours(new[] { under })) Send(behaviour, "OnMouseDown");
                tap = null;
            }
            GUI.drawn.Clear();
            foreach (var behaviour in behaviours) Send(behaviour, "OnGUI");
            key = null;
            if (pendingLevel != null) Load(pendingLevel);
        }

        // The physics stand-in: a collider whose z passes a trigger's z enters that trigger.
        static void CheckTriggers()
        {
            var colliders = objects.SelectMany(o => o.components).OfType<Collider>().ToList();
            foreach (var mover in colliders.Where(c => !c.isTrigger))
            {
                float z = mover.transform.position.z;
                if (lastZ.TryGetValue(mover, out float was))
                    foreach (var trigger in colliders.Where(c => c.isTrigger))
                        if (was < trigger.transform.position.z != z < trigger.transform.position.z)
                            foreach (var behaviour in Behaviours(new[] { trigger.gameObject })) Send(behaviour, "OnTriggerEnter", mover);
                lastZ[mover] = z;
            }
        }

        static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            Run(owner.GetType().Name + ".Start", () => { if (routine.MoveNext()) routines.Add((owner, routine)); });
        }

        static object Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object result = null;
            if (method != null) Run(behaviour.GetType().Name + "." + message, () => result = method.Invoke(behaviour, args));
            return result;
        }

        // As in Unity, a script's exception is printed and the game goes on.
        static void Run(string where, Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException) e = e.InnerException;
                Say("error in " + where + ": " + e.GetType().Name + ": " + e.Message);
            }
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        // The level changes at the end of the frame.
        public static void LoadLevel(string name) => Player.pendingLevel = name;
        public static void OpenURL(string url) => Player.Say("url " + url);
        public static void Quit()
        {
            Player.Say("quit");
            Player.quit = true;
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Player.key == key;
    }

    // Kept in the file that the PLAYERPREFS_FILE setting names (playerprefs.txt by default),
    // one "key<TAB>int|string<TAB>value" a line.
    public static class PlayerPrefs
    {
        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
        static Dictionary<string, object> values = new Dictionary<string, object>();

        internal static void Load()
        {
            values = new Dictionary<string, object>();
            if (File.Exists(path))
                foreach (var line in File.ReadAllLines(path).Select(l => l.Split('\t', 3)))
                    values[line[0]] = line[1] == "int" ? int.Parse(line[2]) : line[2];
        }
        public static void Save() =>
            File.WriteAllLines(path, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : "string") + "\t" + v.Value));
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteKey(string key) => values.Remove(key);
    }

    // A real HTTP GET, finished when the constructor returns; HttpClient honours http_proxy.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly string url;
        readonly byte[] bytes = new byte[0];

        public WWW(string url)
        {
            this.url = url;
            try { bytes = client.GetByteArrayAsync(url).Result; }
            catch (Exception e) { MonoBehaviour.print("WWW " + url + ": " + e.GetBaseException().Message); }
        }

        public string text => System.Text.Encoding.UTF8.GetString(bytes);
        // A PNG's size is read from its header.
        public Texture2D texture => new Texture2D(BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)),
            BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20))) { name = url };
    }
}
