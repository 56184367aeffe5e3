// Stand-in for the Unity engine: time, input, physics queries, saved settings, resources, scenes and
// the screen. The host (example, tests) sets the input and the screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Unity measures each frame's real duration, but here every frame counts as 0.02 seconds
        /// before timeScale applies.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
        public static float unscaledDeltaTime => 0.02f;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum KeyCode { U }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mousePressed;
        public static Touch[] touches = new Touch[0];
        public static List<KeyCode> keysDown = new List<KeyCode>();

        /// <summary>
        /// Unity reads all mouse buttons, but here only button 0 can ever read as pressed.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mousePressed;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) =>
            Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, -1);

        // The nearest box along the ray; a box that holds the ray's start is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            direction = direction.normalized;
            foreach (BoxCollider box in Engine.ActiveColliders())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                Vector3 min = box.Min, max = box.Max;
                for (int axis = 0; axis < 3; axis++)
                {
                    float o = Axis(origin, axis), d = Axis(direction, axis), lo = Axis(min, axis), hi = Axis(max, axis);
                    if (Mathf.Abs(d) < 1e-6f)
                    {
                        if (o < lo || o > hi) far = float.NegativeInfinity;
                        continue;
                    }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (near > 0 && near <= far && near <= maxDistance && (hitInfo.collider is null || near < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = box, distance = near, point = origin + direction * near };
            }
            return !(hitInfo.collider is null);
        }

        static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }

    // Kept in memory only.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    /// <summary>
    /// Unity's Resources.Load gives null for a path with nothing there and returns only assets of
    /// the requested type; this one never gives null and ignores the type argument.
    /// </summary>
    public static class Resources
    {
        // A path with no prefab registered is missing art: a blank placeholder of that name.
        public static Object Load(string path, System.Type systemTypeInstance) =>
            Engine.prefabs.TryGetValue(path, out GameObject prefab) ? prefab : Engine.Unlist(new GameObject(path));
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static void LoadLevel(string name) => Engine.levelToLoad = name;
    }

    public static class Screen
    {
        public static int width = 800, height = 600;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }
}
