// Stand-in for the Unity engine (not Unity's code): time, randomness, prefs, resources, sound,
// particles, input, the camera, logging, the application and scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double scaledTime;
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }

        internal static void Advance(float frame)
        {
            unscaledDeltaTime = frame;
            deltaTime = frame * timeScale;
            scaledTime += deltaTime;
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static void InitState(int seed) { generator = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
    }

    // Kept in memory; a missing key reads 0 or "".
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    // There is no art here: every resource is a blank placeholder named by its path.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path) { return Load(path, typeof(GameObject)); }

        static Object Load(string path, Type type)
        {
            if (type == typeof(Sprite)) return new Sprite { name = path };
            var prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
            prefab.AddComponent<UI.Image>();
            return prefab;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Play(bool withChildren) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public static class Input
    {
        internal static bool up;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
    }

    // Screen units are world units here: the camera keeps x and y.
    public class Camera : Behaviour
    {
        public static Camera main { get; } = new Camera();
        public Vector3 ScreenToWorldPoint(Vector3 position) { return new Vector3(position.x, position.y, 0f); }
    }

    public static class Debug
    {
        // The log goes to standard error, apart from what the host prints of the screen.
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static int loadedLevel { get { return Engine.sceneOrder.IndexOf(Engine.sceneName); } }
        public static void LoadLevel(int index) { Engine.RequestLoad(Engine.sceneOrder[index]); }
        public static AsyncOperation LoadLevelAsync(string levelName) { return Engine.RequestLoad(levelName); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = Engine.sceneName }; }
    }
}
