// Stand-in for the game engine's services and built-in components (Input, Debug, Application,
// Screen, Cursor, PlayerPrefs, JsonUtility, SceneManager, attributes, Camera, Light, AudioSource,
// Animator, Canvas, physics): the engine is a host that is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Return = 13, Escape = 27, A = 97, D = 100, E = 101, S = 115, W = 119, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, LeftShift = 304, Mouse0 = 323, Mouse1 = 324 }

    /// <summary>Key and mouse state, set by the host between frames.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static Vector2 mouseDelta;

        public static void Press(KeyCode key) { if (held.Add(key)) down.Add(key); }
        public static void Release(KeyCode key) { if (held.Remove(key)) up.Add(key); }
        public static void MoveMouse(float dx, float dy) { mouseDelta += new Vector2(dx, dy); }

        internal static void EndFrame() { down.Clear(); up.Clear(); mouseDelta = Vector2.zero; }
        internal static void Reset() { held.Clear(); EndFrame(); }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }

        public static float GetAxisRaw(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow);
                case "Vertical": return Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow);
                case "Mouse X": return mouseDelta.x;
                case "Mouse Y": return mouseDelta.y;
                default: throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            }
        }

        /// <summary>
        /// Returns the raw value with no smoothing, so a key gives 1 on the very frame it is
        /// pressed; Unity's GetAxis eases keyboard axes toward that value over several frames.
        /// </summary>
        public static float GetAxis(string axisName) { return GetAxisRaw(axisName); }

        static float Axis(KeyCode a, KeyCode b) { return GetKey(a) || GetKey(b) ? 1 : 0; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        /// <summary>
        /// Draws nothing here, unlike Unity, which draws the sphere in the editor from
        /// OnDrawGizmos.
        /// </summary>
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public static class Application
    {
        /// <summary>From any thread: the host ends.</summary>
        public static void Quit() { Host.QuitRequested = true; }
    }

    public static class Screen
    {
        /// <summary>
        /// Starts at a fixed 1920 by 1080 fullscreen whatever the display, and SetResolution only
        /// stores the values; Unity reports the real window and changes the actual resolution.
        /// </summary>
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; private set; } = true;
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
    }

    public enum CursorLockMode { None = 0, Locked = 1, Confined = 2 }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }

    /// <summary>Keys kept in the file Host.PrefsFile, so that what one run saves the next run reads.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(Host.PrefsFile)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Host.PrefsFile))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static string GetString(string key) { string v; return Values.TryGetValue(key, out v) ? v : ""; }
        /// <summary>
        /// Each SetString writes the whole file at once, unlike Unity, which keeps changes in
        /// memory until PlayerPrefs.Save or a normal quit.
        /// </summary>
        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Host.PrefsFile)));
            File.WriteAllText(Host.PrefsFile, JsonSerializer.Serialize(Values));
        }
    }

    public static class JsonUtility
    {
        /// <summary>Public and [SerializeField] fields, nested [Serializable] objects; floats as 0.0, 1.5.</summary>
        public static string ToJson(object obj)
        {
            if (obj == null) return "";
            StringBuilder sb = new StringBuilder();
            WriteObject(sb, obj);
            return sb.ToString();
        }

        static void WriteObject(StringBuilder sb, object obj)
        {
            sb.Append('{');
            bool first = true;
            for (Type t = obj.GetType(); t != null && t != typeof(object) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true))) continue;
                    object v = f.GetValue(obj);
                    Type ft = f.FieldType;
                    bool nested = !ft.IsPrimitive && ft != typeof(string) && !ft.IsEnum;
                    if (nested && (v == null || (ft.Attributes & TypeAttributes.Serializable) == 0 && ft.Assembly != typeof(Vector3).Assembly)) continue;
                    if (!first) sb.Append(',');
                    first = false;
                    sb.Append(JsonSerializer.Serialize(f.Name)).Append(':');
                    WriteValue(sb, v);
                }
            }
            sb.Append('}');
        }

        static void WriteValue(StringBuilder sb, object v)
        {
            switch (v)
            {
                case null: sb.Append("\"\""); break;
                case string s: sb.Append(JsonSerializer.Serialize(s)); break;
                case bool b: sb.Append(b ? "true" : "false"); break;
                case float f: sb.Append(Number(f)); break;
                case double d: sb.Append(Number(d)); break;
                case Enum e: sb.Append(Convert.ToInt64(e)); break;
                case IList list:
                    sb.Append('[');
                    for (int i = 0; i < list.Count; i++) { if (i > 0) sb.Append(','); WriteValue(sb, list[i]); }
                    sb.Append(']');
                    break;
                default:
                    if (v.GetType().IsPrimitive) sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture));
                    else WriteObject(sb, v);
                    break;
            }
        }

        static string Number(double d)
        {
            string s = ((float)d).ToString("R", CultureInfo.InvariantCulture);
            return s.Contains('.') || s.Contains('E') ? s : s + ".0";
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }

    public abstract class PropertyAttribute : Attribute { public int order { get; set; } }
    public sealed class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SpaceAttribute : PropertyAttribute { public readonly float height; public SpaceAttribute(float height) { this.height = height; } }
    public sealed class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public Type m_Type0; public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute { public string fileName { get; set; } public string menuName { get; set; } }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            T asset = Activator.CreateInstance<T>();
            Serializer.FillDefaults(asset);
            return asset;
        }
    }

    public class Sprite : Object { }

    public sealed class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }
    }

    public sealed class Light : Behaviour { public float intensity { get; set; } = 1; }
    public sealed class AudioSource : Behaviour { public float pitch { get; set; } = 1; }

    public sealed class Animator : Behaviour
    {
        [NonSerialized] internal Dictionary<int, object> parameters = new Dictionary<int, object>();

        /// <summary>FNV-1a of the name.</summary>
        public static int StringToHash(string name)
        {
            uint hash = 2166136261;
            foreach (byte b in Encoding.UTF8.GetBytes(name)) hash = (hash ^ b) * 16777619;
            return (int)hash;
        }

        /// <summary>
        /// Any name is stored and read back here, unlike Unity, which only holds parameters defined
        /// in the controller and warns that any other parameter does not exist.
        /// </summary>
        public void SetBool(string name, bool value) { parameters[StringToHash(name)] = value; }
        public void SetFloat(string name, float value) { parameters[StringToHash(name)] = value; }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(StringToHash(name), out v) && (bool)v; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(StringToHash(name), out v) ? (float)v : 0; }
    }

    public sealed class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1;
        public bool blocksRaycasts { get; set; } = true;
    }

    public sealed class Canvas : Behaviour { public float scaleFactor { get; set; } = 1; }

    public class Collider : Component { }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    /// <summary>Moves on a flat floor at y = 0.</summary>
    public sealed class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        /// <summary>
        /// No collider is checked: the motion is applied in full and only y is clamped at 0, so
        /// from y = 0.5 a move of -2 ends at 0 with isGrounded true. Unity's controller stops and
        /// slides against colliders in its way.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0.0001f;
            if (p.y < 0) p.y = 0;
            transform.position = p;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Transform transform { get; set; }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

        /// <summary>The nearest box that a sphere swept from origin meets within maxDistance; boxes around the origin are not met.</summary>
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            // Only BoxColliders count, as axis-aligned boxes at position plus center with a size
            // the transform's scale does not change, and with no layer mask; Unity tests every
            // collider type with its rotation and scale.
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (GameObject go in Host.objects.Where(o => o.activeInHierarchy).ToList())
            {
                foreach (BoxCollider box in go.GetComponents<BoxCollider>())
                {
                    Vector3 c = box.transform.position + box.center;
                    Vector3 half = box.size / 2 + Vector3.one * radius;
                    float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                    float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z }, dir = { d.x, d.y, d.z }, h = { half.x, half.y, half.z };
                    for (int i = 0; i < 3; i++)
                    {
                        if (Math.Abs(dir[i]) < 1e-8f) { if (Math.Abs(o[i]) > h[i]) exit = -1; continue; }
                        float t1 = (-h[i] - o[i]) / dir[i], t2 = (h[i] - o[i]) / dir[i];
                        enter = Math.Max(enter, Math.Min(t1, t2));
                        exit = Math.Min(exit, Math.Max(t1, t2));
                    }
                    if (enter <= exit && enter > 0 && enter <= maxDistance && enter < best)
                    {
                        best = enter;
                        hitInfo = new RaycastHit { distance = enter, point = origin + d * (enter + radius), transform = box.transform };
                    }
                }
            }
            return best <= maxDistance;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame, among the scenes that the host registers.</summary>
        public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>
    /// Has no members in this stub, unlike Unity's class for HTTP requests.
    /// </summary>
    public class UnityWebRequest { }
}

namespace UnityEngine.Animations
{
    public enum Axis { None = 0, X = 1, Y = 2, Z = 4 }
}
