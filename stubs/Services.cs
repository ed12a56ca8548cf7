// Stand-in for the game engine, not the engine itself: time, screen, mouse, camera, saved settings,
// scene loading and the plain components and assets that the scripts in src/ call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    // The host sets the size.
    public static class Screen
    {
        /// <summary>
        /// Unity gives width and height only getters; here both can be set, and they start at 720
        /// by 1280.
        /// </summary>
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
    }

    // Fed once a frame by the host through EngineHost.Frame.
    public static class Input
    {
        private static bool held, down, up;

        public static Vector3 mousePosition { get; private set; }

        internal static void Feed(Vector3 position, bool pressed)
        {
            mousePosition = position;
            down = pressed && !held;
            up = !pressed && held;
            held = pressed;
        }

        /// <summary>
        /// The button number is ignored here, so every button reports the one pressed state; Unity
        /// keeps buttons 0, 1 and 2 apart.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => down;
        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonUp(int button) => up;
    }

    // An orthographic camera: orthographicSize is half the height it sees, in world units.
    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        private float UnitsPerPixel => 2 * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            transform.position + new Vector3((p.x - Screen.width / 2f) * UnitsPerPixel, (p.y - Screen.height / 2f) * UnitsPerPixel, p.z);

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 d = w - transform.position;
            return new Vector3(Screen.width / 2f + d.x / UnitsPerPixel, Screen.height / 2f + d.y / UnitsPerPixel, d.z);
        }
    }

    // Kept in a file in the save folder, written at each change.
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string loadedFrom;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        private static Dictionary<string, string> Values
        {
            get
            {
                if (loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static string GetString(string key) => Values.TryGetValue(key, out string v) ? v : string.Empty;
        public static int GetInt(string key) => int.TryParse(GetString(key), out int v) ? v : 0;

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            // Each set rewrites the whole file at once, where Unity writes to disk on Save or on
            // quit.
            Save();
        }

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        // The save folder, set by the host.
        public static string persistentDataPath { get; set; } = ".";

        /// <summary>
        /// Only prints the address; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("[open url] " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string name, string text)
        {
            this.name = name;
            this.text = text;
        }

        public string text { get; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    // No sound device here: the volume and mute are kept, nothing is heard.
    public class AudioSource : Component
    {
        private float level = 1;
        public bool mute;

        public float volume { get => level; set => level = Math.Clamp(value, 0, 1); }

        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    // Nothing is drawn: a system is alive for its duration after Play.
    public class ParticleSystem : Component
    {
        public float duration = 1;
        public bool enableEmission = true;
        private double playedAt = double.NegativeInfinity;

        /// <summary>
        /// withChildren is ignored here, so child systems are not started, unlike Unity.
        /// </summary>
        public void Play(bool withChildren) => playedAt = EngineHost.time;

        public bool IsAlive(bool withChildren) => EngineHost.time < playedAt + duration;
    }

    public enum TextAnchor { LowerCenter }

    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// Does nothing here, whereas Unity adds the named component along with one carrying this
        /// attribute.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
        public int fontSize = 14;
    }

    public class Image : Component
    {
        private float fill = 1;
        public Sprite sprite;
        public Color color = Color.white;

        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class InputField : Component
    {
        public string text = string.Empty;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loaded at the end of the frame, from the builders that the host registered.
        public static void LoadScene(string sceneName) => EngineHost.sceneToLoad = sceneName;
    }
}
