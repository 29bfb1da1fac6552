// Stand-in for the UnityEngine core (the engine is not on this machine): objects and components,
// transforms, vectors and rotations, time, input, the log, sounds, animators, cameras, prefs and
// JSON. Written from the scripts' calls and the engine's documented behaviour; Motor.cs runs the
// frames that drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        static int sayac;
        internal readonly int no = ++sayac;
        internal bool yok;
        public virtual string name { get; set; }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b) =>
            a is null ? b is null || b.yok : b is null ? a.yok : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        internal Object Klon() => (Object)MemberwiseClone();

        public static void Destroy(Object obj, float t = 0f) => Motor.YokEt(obj, t);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Motor.Kopyala(original, position, rotation);
        /// <summary>
        /// Called for a child, this keeps the child's whole root tree; Unity works only on root
        /// objects and warns for a child.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) =>
            ((target as GameObject) ?? ((Component)target).gameObject).transform.root.gameObject.kalici = true;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool aktif = true, kalici, prefab;
        internal readonly List<Component> bilesenler = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool kok)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (kok) Motor.kokler.Add(this);
        }

        public bool activeSelf => aktif;
        public bool activeInHierarchy => aktif && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable is sent, where Unity sends them on
        /// SetActive.
        /// </summary>
        public void SetActive(bool value) => aktif = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            bilesenler.Add(c);
            Motor.Mesaj(c, "Awake");
            return c;
        }
        public T GetComponent<T>() => bilesenler.OfType<T>().FirstOrDefault();
        public Component GetComponent(string type) => bilesenler.FirstOrDefault(c => c.GetType().Name == type);
        public T[] GetComponentsInChildren<T>() =>
            Motor.Agac(this).Where(g => g.activeInHierarchy).SelectMany(g => g.bilesenler.OfType<T>()).ToArray();
        public bool CompareTag(string tag) => this.tag == tag;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: setting it sends no OnEnable or OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool basladi;
        public Coroutine StartCoroutine(IEnumerator routine) => Motor.RutinBaslat(this, routine);
        // No script calls Invoke, so there is never a pending call of that name to cancel.
        public void CancelInvoke(string methodName) { }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour sahibi;
        internal IEnumerator rutin;
        internal float bekle;
        internal int kare;
    }

    public class WaitForSeconds
    {
        internal readonly float sure;
        public WaitForSeconds(float seconds) => sure = seconds;
    }

    public class Transform : Component
    {
        internal Vector3 yerel;
        internal Quaternion yerelDonus = Quaternion.identity;
        internal Transform ust;
        internal List<Transform> cocuklar = new List<Transform>();

        public Transform parent { get => ust; set => SetParent(value); }
        public Transform root => ust == null ? this : ust.root;
        public int childCount => cocuklar.Count;
        public Transform GetChild(int index) => cocuklar[index];
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 position
        {
            get => ust == null ? yerel : ust.position + ust.rotation * yerel;
            set => yerel = ust == null ? value : Quaternion.Inverse(ust.rotation) * (value - ust.position);
        }
        public Quaternion rotation
        {
            get => ust == null ? yerelDonus : ust.rotation * yerelDonus;
            set => yerelDonus = ust == null ? value : Quaternion.Inverse(ust.rotation) * value;
        }

        // Keeps the world position and rotation.
        public void SetParent(Transform p)
        {
            Vector3 yer = position;
            Quaternion donus = rotation;
            if (ust != null) ust.cocuklar.Remove(this); else Motor.kokler.Remove(gameObject);
            ust = p;
            if (p != null) p.cocuklar.Add(this); else Motor.kokler.Add(gameObject);
            position = yer;
            rotation = donus;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
        internal float this[int i] => i == 0 ? x : i == 1 ? y : z;

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            axis = axis.normalized;
            float yarim = angle * MathF.PI / 360f, s = MathF.Sin(yarim);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(yarim));
        }
        // Turns +z onto forward: a turn about y, then a tilt about x.
        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.normalized;
            return AngleAxis(MathF.Atan2(f.x, f.z) * 180f / MathF.PI, Vector3.up)
                 * AngleAxis(-MathF.Asin(Math.Clamp(f.y, -1f, 1f)) * 180f / MathF.PI, new Vector3(1, 0, 0));
        }
        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2f;
            return v + t * q.w + Vector3.Cross(u, t);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color green => new Color { g = 1, a = 1 };
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad => time - yuklenme;
        internal static float yuklenme;
        public static float deltaTime => Motor.Adim * timeScale;
        public static float timeScale = 1f;
    }

    /// <summary>
    /// Only these keys exist, numbered from 0, unlike Unity's KeyCode values.
    /// </summary>
    public enum KeyCode { B, E, H, R, Escape, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Mouse0, Mouse1 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> basili = new HashSet<KeyCode>(), inen = new HashSet<KeyCode>(), kalkan = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => basili.Contains(key);
        public static bool GetKeyDown(KeyCode key) => inen.Contains(key);
        public static bool GetKeyUp(KeyCode key) => kalkan.Contains(key);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("HATA: " + message);
        // The editor's scene-view line: there is no editor view here to draw it in.
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)MathF.Floor(f);
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
    }

    public static class Random
    {
        static readonly System.Random uretec = new System.Random();
        // The upper bound is left out; an empty range gives min.
        public static int Range(int min, int max) => max > min ? uretec.Next(min, max) : min;
    }

    public static class Application
    {
        public static void Quit() => Motor.Cikis = true;
    }

    // Kept in a JSON file from one run to the next: OYUN_PREFS names it (playerprefs.json by default).
    public static class PlayerPrefs
    {
        public static string dosya = Environment.GetEnvironmentVariable("OYUN_PREFS") ?? "playerprefs.json";
        static Dictionary<string, string> degerler;
        static string okunan;

        static Dictionary<string, string> Degerler
        {
            get
            {
                if (degerler == null || okunan != dosya)
                {
                    okunan = dosya;
                    degerler = File.Exists(dosya) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(dosya)) : new Dictionary<string, string>();
                }
                return degerler;
            }
        }
        internal static void Unut() => degerler = null;
        public static bool HasKey(string key) => Degerler.ContainsKey(key);
        public static string GetString(string key) => Degerler.TryGetValue(key, out var v) ? v : "";
        public static void SetString(string key, string value) => Degerler[key] = value;
        /// <summary>
        /// Only this method writes the file in this class, whereas Unity also writes prefs by
        /// itself when the application quits.
        /// </summary>
        public static void Save() => File.WriteAllText(dosya, JsonSerializer.Serialize(Degerler));
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions alanlar = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// System.Text.Json with IncludeFields also writes public properties and leaves out private
        /// [SerializeField] fields, whereas Unity's JsonUtility takes public and [SerializeField]
        /// fields and no properties.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), alanlar);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, alanlar);
    }

    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) => this.header = header;
    }
    public class SerializeField : Attribute { }
    public class TextAreaAttribute : Attribute { }

    // Blank placeholders: no art is on this machine.
    public class Texture : Object { }
    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    // This machine's speaker: a sound is one line naming its object.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public void Play() => Cal(clip);
        public void PlayOneShot(AudioClip clip) => Cal(clip);
        /// <summary>
        /// The enabled flag is not checked, where Unity will not play from a disabled source; a
        /// null clip still prints a line here.
        /// </summary>
        void Cal(AudioClip c)
        {
            if (!mute) Console.WriteLine("Ses: " + name + (c != null ? " (" + c.name + ")" : ""));
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, object> degerler = new Dictionary<string, object>();
        internal string oynayan;
        public void SetBool(string name, bool value) => degerler[name] = value;
        public void SetFloat(string name, float value) => degerler[name] = value;
        /// <summary>
        /// No state machine runs, so a trigger stays true until SetBool clears it; Unity resets a
        /// trigger once a transition uses it.
        /// </summary>
        public void SetTrigger(string name) => degerler[name] = true;
        public void Play(string stateName) => oynayan = stateName;
        public bool GetBool(string name) => degerler.TryGetValue(name, out var v) && v is true;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public int cullingMask = -1;
    }

    public class AsyncOperation
    {
        internal int sahne, adim;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }
}
