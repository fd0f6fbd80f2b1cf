// Stand-in for the Unity engine (UnityEngine): plain behaviour the game's scripts rely on; not Unity's code.
// Time, input, screen, logging, application, social, camera, audio, textures and resources.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's time, input, screen, logging, application, social, camera, audio and
    /// resource classes, with internal Advance, Reset and frame-flag hooks and fixed or simplified
    /// values in place of device queries.
    /// </summary>
    public static class Time
    {
        internal static double timeD, unscaledD;
        static float scale = 1;

        public static float time { get { return (float)timeD; } }
        public static float unscaledTime { get { return (float)unscaledD; } }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>
        /// Returns the unscaled time summed by Advance, not wall-clock time as in Unity.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)unscaledD; } }
        public static int frameCount { get; internal set; }
        public static float timeScale { get { return scale; } set { scale = Math.Max(0, value); } }

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            deltaTime = dt * scale;
            timeD += deltaTime;
            unscaledD += dt;
            frameCount++;
        }

        internal static void Reset()
        {
            timeD = unscaledD = 0;
            scale = 1;
            deltaTime = unscaledDeltaTime = 0;
            frameCount = 0;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Delete,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow, Home, End, PageUp, PageDown, Menu,
        LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt,
        Mouse0, Mouse1, Mouse2,
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Input
    {
        internal static bool mouseDown, mouseHeld, mouseUp;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly Touch[] noTouches = new Touch[0];

        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 is tracked, so other buttons always report false here, unlike Unity, which
        /// reports the right and middle buttons too.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButton(int button) { return button == 0 && (mouseHeld || mouseDown); }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        static Touch touch;
        static bool touching;

        /// <summary>
        /// Reports the mouse as one touch; in Unity a mouse on a desktop build gives a touchCount
        /// of 0.
        /// </summary>
        public static int touchCount { get { return touching ? 1 : 0; } }
        public static Touch[] touches { get { return touching ? new[] { touch } : noTouches; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        // The mouse stands in for one finger: Began on the press, Moved or Stationary while held,
        // Ended on the release.
        internal static void UpdateTouch(float deltaTime)
        {
            Vector2 position = mousePosition;
            if (mouseDown)
            {
                touching = true;
                touch = new Touch { position = position, deltaTime = deltaTime, tapCount = 1, phase = TouchPhase.Began };
            }
            else if (touching && (mouseHeld || mouseUp))
            {
                Vector2 delta = position - touch.position;
                touch.phase = mouseUp ? TouchPhase.Ended : delta == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved;
                touch.deltaPosition = delta;
                touch.position = position;
                touch.deltaTime = deltaTime;
            }
            else
            {
                touching = false;
            }
        }
        public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Mouse0 ? mouseDown : keysDown.Contains(key); }
        /// <summary>
        /// Reads the same per-frame set as GetKeyDown, so a key counts as held only on the frame it
        /// went down; Unity's GetKey stays true while the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) { return key == KeyCode.Mouse0 ? GetMouseButton(0) : keysDown.Contains(key); }

        internal static void ClearFrameFlags() { mouseDown = mouseUp = false; keysDown.Clear(); }
        internal static void Reset() { ClearFrameFlags(); mouseHeld = false; touching = false; mousePosition = Vector3.zero; }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 960 by 640; Unity reports the real window or screen size.
        /// </summary>
        public static int width { get { return 960; } }
        public static int height { get { return 640; } }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class QualitySettings
    {
        static int level = 3;
        public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
        public static int vSyncCount { get; set; } = 1;
        public static int antiAliasing { get; set; }
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Mathf.Clamp(index, 0, names.Length - 1); }
        internal static void Reset() { level = 3; vSyncCount = 1; antiAliasing = 0; }
    }

    public static class Debug
    {
        static void Write(string line) { EngineHost.Output?.Invoke(line); }
        public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Write(string.Format(format, args)); }
        public static void LogWarning(object message) { Write("Warning: " + (message ?? "Null")); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Write("Error: " + (message ?? "Null")); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception) { Write("Exception: " + exception); }
        public static void LogException(Exception exception, Object context) { LogException(exception); }
    }

    public static class Application
    {
        /// <summary>
        /// Settable here; in Unity this property is read-only and reflects the device's network.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static string loadedLevelName { get { return EngineHost.CurrentScene; } }

        public static void LoadLevel(string name) { EngineHost.ScheduleLoad(name); }
        public static void Quit() { EngineHost.QuitRequested = true; EngineHost.Output?.Invoke("Application.Quit"); }
        public static void OpenURL(string url) { EngineHost.Output?.Invoke("OPEN URL: " + url); }
    }

    public static class Social
    {
        static ISocialPlatform active;
        public static ISocialPlatform Active
        {
            get { return active ?? (active = new LocalSocialPlatform()); }
            set { active = value; }
        }
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
        internal static void Reset() { active = null; }
    }

    // The default platform: nobody is ever signed in.
    internal sealed class LocalSocialPlatform : ISocialPlatform, ILocalUser
    {
        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get { return false; } }
        public void Authenticate(Action<bool> callback) { callback?.Invoke(false); }
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback?.Invoke(false); }
        public void ShowAchievementsUI() { Debug.Log("ShowAchievementsUI: no user is signed in"); }
    }

    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (Component c in EngineHost.components)
                    if (c is Camera cam && !cam.destroyed && cam.enabled && cam.gameObject.activeInHierarchy && cam.gameObject.tag == "MainCamera")
                        return cam;
                return null;
            }
        }

        // 100 screen pixels per world unit; the screen centre shows the camera's x,y.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            // Ignores the camera's rotation, projection and field of view, all of which Unity's
            // conversion uses.
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * 100 + Screen.width / 2f, (p.y - c.y) * 100 + Screen.height / 2f, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - Screen.width / 2f) / 100 + c.x, (p.y - Screen.height / 2f) / 100 + c.y, p.z + c.z);
        }
    }

    public sealed class Rigidbody : Component
    {
        public bool freezeRotation { get; set; }
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
    }

    public sealed class Animation : Behaviour
    {
        bool playing;
        public bool isPlaying { get { return playing; } }
        /// <summary>
        /// Always returns true and ignores the name, and playback never ends by itself; Unity
        /// returns false when no clip is found and stops when the clip finishes.
        /// </summary>
        public bool Play() { playing = true; return true; }
        public bool Play(string animation) { playing = true; return true; }
        public void Stop() { playing = false; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }
        public float progress { get { return 1; } }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public sealed class AudioSource : Behaviour
    {
        bool playing, paused;
        double startTime, pausedAt;
        int startFrame;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;

        public bool isPlaying
        {
            get
            {
                if (!playing || clip == null) return false;
                if (loop) return true;
                // Measures play time in scaled game time; Unity's audio plays on in real time
                // regardless of timeScale.
                bool over = clip.length <= 0 ? Time.frameCount > startFrame : Time.timeD - startTime >= clip.length;
                if (over) playing = false;
                return playing;
            }
        }

        public void Play()
        {
            startTime = paused ? Time.timeD - pausedAt : Time.timeD;
            startFrame = Time.frameCount;
            paused = false;
            playing = true;
        }
        public void Stop() { playing = paused = false; }
        public void Pause()
        {
            if (!isPlaying) return;
            pausedAt = Time.timeD - startTime;
            paused = true;
            playing = false;
        }
        /// <summary>
        /// Empty here, so nothing plays; Unity plays the clip once on this source.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly string[] extensions = { ".png", ".jpg", ".wav", ".ogg", ".mp3" };

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            if (!cache.TryGetValue(path, out Object asset))
            {
                asset = LoadFile(path);
                if (asset == null) return null;
                cache[path] = asset;
            }
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        public static AsyncOperation UnloadUnusedAssets() { cache.Clear(); return new AsyncOperation(); }
        internal static void Reset() { cache.Clear(); }

        static Object LoadFile(string path)
        {
            // Loads only images and audio from a Resources folder beside the program, and textures
            // hold only their size; Unity loads any asset type built from project Resources
            // folders.
            string basePath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach (string ext in extensions)
            {
                string file = basePath + ext;
                if (!File.Exists(file)) continue;
                try
                {
                    byte[] bytes = File.ReadAllBytes(file);
                    string name = Path.GetFileNameWithoutExtension(file);
                    if (ext == ".png" || ext == ".jpg")
                    {
                        ImageSize(bytes, out int w, out int h);
                        return new Texture2D(w, h) { name = name };
                    }
                    // Length is read only from WAV headers, so OGG and MP3 clips get 0 here, while
                    // Unity knows every clip's length.
                    return new AudioClip { name = name, length = ext == ".wav" ? WavLength(bytes) : 0 };
                }
                catch (IOException e) { Debug.LogException(e); return null; }
            }
            return null;
        }

        static int Big16(byte[] b, int i) { return b[i] << 8 | b[i + 1]; }

        static void ImageSize(byte[] b, out int w, out int h)
        {
            w = h = 0;
            if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
            {
                w = Big16(b, 16) << 16 | Big16(b, 18);
                h = Big16(b, 20) << 16 | Big16(b, 22);
                return;
            }
            // JPEG: walk the segments up to the first start-of-frame marker.
            for (int i = 2; i + 9 < b.Length && b[i] == 0xFF;)
            {
                int marker = b[i + 1];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    h = Big16(b, i + 5);
                    w = Big16(b, i + 7);
                    return;
                }
                i += 2 + Big16(b, i + 2);
            }
        }

        static float WavLength(byte[] b)
        {
            if (b.Length < 12 || BitConverter.ToUInt32(b, 0) != 0x46464952) return 0; // "RIFF"
            int byteRate = 0;
            for (int i = 12; i + 8 <= b.Length;)
            {
                string id = System.Text.Encoding.ASCII.GetString(b, i, 4);
                int size = BitConverter.ToInt32(b, i + 4), avail = b.Length - i - 8;
                if (size < 0 || size > avail) size = avail;
                if (id == "fmt " && i + 20 <= b.Length) byteRate = BitConverter.ToInt32(b, i + 16);
                if (id == "data") return byteRate > 0 ? (float)size / byteRate : 0;
                i += 8 + size + (size & 1);
            }
            return 0;
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
    }
}
