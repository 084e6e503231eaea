// Stand-in for the Unity engine (UnityEngine): a scene of GameObjects and components run on a
// frame clock, with only the members that the game's scripts call. No physics, rendering or
// sound: transforms keep world poses (a child does not follow its parent), the ground is the
// plane y = 0, and Engine is the host's part (frames, reset, prefabs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get { return Go().nimi; } set { Go().nimi = value; } }

        GameObject Go() { return this is GameObject g ? g : ((Component)this).gameObject; }

        static bool Dead(Object o) { return o is null || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }

        /// <summary>
        /// Acts at once, so the object and its components compare equal to null straight away;
        /// Unity destroys at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g) Engine.Poista(g);
            else if (!Dead(obj)) { obj.destroyed = true; ((Component)obj).gameObject.komponentit.Remove((Component)obj); }
        }

        public static T Instantiate<T>(T original) where T : Object { return Engine.Kloonaa(original, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Engine.Kloonaa(original, position, rotation); }
        public static void DontDestroyOnLoad(Object target) { Engine.Juuri(target.Go()).pysyva = true; }
    }

    public class GameObject : Object
    {
        internal string nimi;
        internal bool prefab, pysyva;
        internal List<Component> komponentit = new List<Component>();
        /// <summary>
        /// Any string is accepted here; Unity throws when a tag is set that the project's tag list
        /// does not define.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// A writable field here; Unity's activeSelf is read-only and changes only through
        /// SetActive.
        /// </summary>
        public bool activeSelf = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            nimi = name;
            transform = new Transform { gameObject = this };
            komponentit.Add(transform);
            Engine.kaikki.Add(this);
        }

        public bool activeInHierarchy { get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Sends no OnEnable or OnDisable, which Unity calls on the components when activity
        /// changes.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; Engine.Heraa(this); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            komponentit.Add(c);
            Engine.Heraa(this);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in komponentit) if (c is T t) return t;
            return null;
        }

        public T GetComponentInChildren<T>() where T : class
        {
            T t = GetComponent<T>();
            foreach (Transform lapsi in transform.lapset)
                if (t == null && lapsi.gameObject.activeSelf) t = lapsi.gameObject.GetComponentInChildren<T>();
            return t;
        }

        /// <summary>
        /// Calls nothing and reports nothing when no component has the method; with its default
        /// RequireReceiver option, Unity logs an error then.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            Engine.Viesti(this, methodName, value);
        }

        /// <summary>
        /// Matches whole names only; Unity also reads a name containing '/' as a path through the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.kaikki) if (g.nimi == name && Engine.Nayttamolla(g) && g.activeInHierarchy) return g;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool herannyt, aloitettu;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        /// <summary>
        /// MemberwiseClone copies every field, private and non-serialized ones included, and
        /// Kloonaa remaps only references into the cloned tree; Unity's Instantiate copies only
        /// serialized fields and leaves the rest at their initial values.
        /// </summary>
        internal Component Kopio() { Component c = (Component)MemberwiseClone(); c.herannyt = c.aloitettu = false; c.Kloonattu(); return c; }
        internal virtual void Kloonattu() { }
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Starts even on an inactive object, where Unity refuses with an error; the first step
        /// runs here, and RunFrames then drops the coroutine.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Rutiini(this, routine); }
        public void Invoke(string methodName, float time) { Engine.ajastimet.Add(new Engine.Ajastin { kohde = this, metodi = methodName, aika = Time.time + time }); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.ajastimet.Add(new Engine.Ajastin { kohde = this, metodi = methodName, aika = Time.time + time, vali = repeatRate }); }
    }

    public class Coroutine { internal IEnumerator rutiini; internal MonoBehaviour omistaja; internal object odottaa; internal float aika; internal int ruutu; }
    public class WaitForSeconds { internal float sekunnit; public WaitForSeconds(float seconds) { sekunnit = seconds; } }
    public class AsyncOperation { public bool isDone { get; protected set; } }

    public class Transform : Component
    {
        internal List<Transform> lapset = new List<Transform>();
        Transform vanhempi;
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return vanhempi; }
            set { vanhempi?.lapset.Remove(this); vanhempi = value; value?.lapset.Add(this); }
        }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value, Vector3.up); } }
        public void Translate(Vector3 translation) { position += rotation * translation; }
        public void Translate(float x, float y, float z, Space relativeTo) { Vector3 v = new Vector3(x, y, z); position += relativeTo == Space.World ? v : rotation * v; }
        public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
        public void LookAt(Vector3 worldPosition, Vector3 worldUp) { rotation = Quaternion.LookRotation(worldPosition - position, worldUp); }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }

    public enum Space { World, Self }

    public static class Time
    {
        internal static double kello;
        public static float time { get { return (float)kello; } }
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Clamp01(float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0, and reseeded with 0 by Engine.Reset, so each run draws the same numbers;
        /// Unity seeds its generator with a varying value at startup.
        /// </summary>
        internal static System.Random rng = new System.Random(0);
        public static void InitState(int seed) { rng = new System.Random(seed); }
        public static int Range(int minInclusive, int maxExclusive) { return maxExclusive <= minInclusive ? minInclusive : rng.Next(minInclusive, maxExclusive); }
        public static float Range(float minInclusive, float maxInclusive) { return minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive); }
        public static Vector3 onUnitSphere
        {
            get
            {
                Vector3 v;
                do { v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); } while (v.sqrMagnitude > 1 || v.sqrMagnitude < 1e-6f);
                return v.normalized;
            }
        }
        public static Vector3 insideUnitSphere { get { return onUnitSphere * (float)Math.Cbrt(rng.NextDouble()); } }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only, so values last as long as the process; Unity's PlayerPrefs are
        /// saved to disk and survive restarts.
        /// </summary>
        static readonly Dictionary<string, object> arvot = new Dictionary<string, object>();
        static T Hae<T>(string key, T defaultValue) { return arvot.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { return Hae(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Hae(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Hae(key, defaultValue); }
        public static void SetInt(string key, int value) { arvot[key] = value; }
        public static void SetFloat(string key, float value) { arvot[key] = value; }
        public static void SetString(string key, string value) { arvot[key] = value; }
        public static void DeleteAll() { arvot.Clear(); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color LerpUnclamped(Color x, Color y, float t) { return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t); }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Plays no sound, and isPlaying stays true for good; in Unity it turns false when the clip
        /// ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { isPlaying = true; }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, object> parametrit = new Dictionary<string, object>();
        public float speed = 1;
        public void SetFloat(string name, float value) { parametrit[name] = value; }
        public void SetInteger(string name, int value) { parametrit[name] = value; }
        public void SetTrigger(string name) { parametrit[name] = true; }
        public float GetFloat(string name) { return parametrit.TryGetValue(name, out object v) ? (float)v : 0; }
        public int GetInteger(string name) { return parametrit.TryGetValue(name, out object v) ? (int)v : 0; }
        public bool GetBool(string name) { return parametrit.TryGetValue(name, out object v) && (bool)v; }
        internal override void Kloonattu() { parametrit = new Dictionary<string, object>(parametrit); }
    }

    public class Material
    {
        readonly Dictionary<string, Color> varit = new Dictionary<string, Color>();
        public void SetColor(string name, Color value) { varit[name] = value; }
        public Color GetColor(string name) { return varit.TryGetValue(name, out Color c) ? c : default(Color); }
    }

    public class Renderer : Component
    {
        Material materiaali;
        public Material material { get { return materiaali ?? (materiaali = new Material()); } }
        internal override void Kloonattu() { materiaali = null; }
    }

    public class Collider : Component { public bool enabled = true; }

    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            transform.position = p;
        }
    }

    public class CanvasGroup : Component { public bool blocksRaycasts = true; }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.kaikki)
                    if (g.tag == "MainCamera" && Engine.Nayttamolla(g) && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }
        // The viewport point is not used: every ray leaves along the camera's forward.
        public Ray ViewportPointToRay(Vector3 position) { return new Ray(transform.position, transform.forward); }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit { public Vector3 point; }

    public static class Physics
    {
        // The only collider is the ground plane y = 0, on every layer.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            float matka = ray.direction.y == 0 ? -1 : -ray.origin.y / ray.direction.y;
            if (matka < 0 || matka > maxDistance) return false;
            hitInfo.point = ray.origin + ray.direction * matka;
            return true;
        }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.prefabit.TryGetValue(path, out GameObject g) ? g : null; }
    }

    /// <summary>
    /// The host's part of the engine: frames, a reset between runs and prefabs. Awake runs when a
    /// component reaches an active object in the scene, Start before its first Update.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> kaikki = new List<GameObject>();
        internal static Dictionary<string, GameObject> prefabit = new Dictionary<string, GameObject>();
        internal static List<Ajastin> ajastimet = new List<Ajastin>();
        static List<Coroutine> rutiinit = new List<Coroutine>();
        internal static int ruutu;
        internal class Ajastin { public MonoBehaviour kohde; public string metodi; public float aika, vali; }

        /// <summary>A GameObject kept out of the scene, registered under its name for Resources.Load and PhotonNetwork.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject g = new GameObject(name) { prefab = true };
            prefabit[name] = g;
            return g;
        }

        public static void Reset()
        {
            kaikki.Clear(); prefabit.Clear(); ajastimet.Clear(); rutiinit.Clear();
            Time.kello = 0; ruutu = 0;
            PlayerPrefs.DeleteAll();
            Random.InitState(0);
            SceneManagement.SceneManager.nimi = string.Empty;
            PhotonNetwork.Nollaa();
        }

        public static void RunFrames(int count, float deltaTime = 0.02f)
        {
            for (int i = 0; i < count; i++)
            {
                ruutu++;
                Time.deltaTime = deltaTime;
                Time.kello += deltaTime;
                foreach (MonoBehaviour mb in Kaynnissa()) if (!mb.aloitettu && Elossa(mb)) { mb.aloitettu = true; Kutsu(mb, "Start"); }
                foreach (MonoBehaviour mb in Kaynnissa()) if (mb.aloitettu && Elossa(mb)) Kutsu(mb, "Update");
                foreach (Ajastin a in ajastimet.ToArray())
                {
                    if (a.kohde.destroyed) ajastimet.Remove(a);
                    else if (Time.time >= a.aika)
                    {
                        if (a.vali > 0) a.aika += a.vali; else ajastimet.Remove(a);
                        Kutsu(a.kohde, a.metodi);
                    }
                }
                foreach (Coroutine c in rutiinit.ToArray())
                {
                    if (c.omistaja.destroyed || !c.omistaja.gameObject.activeInHierarchy) rutiinit.Remove(c);
                    else if (ruutu > c.ruutu && Time.time >= c.aika && !(c.odottaa is AsyncOperation op && !op.isDone)) Askel(c);
                }
                PhotonNetwork.Sarjallista();
                foreach (MonoBehaviour mb in Kaynnissa()) if (mb.aloitettu && Elossa(mb)) Kutsu(mb, "LateUpdate");
            }
        }

        internal static bool Nayttamolla(GameObject g) { return !Juuri(g).prefab; }
        internal static GameObject Juuri(GameObject g) { return g.transform.parent is null ? g : Juuri(g.transform.parent.gameObject); }

        internal static List<MonoBehaviour> Kaynnissa()
        {
            List<MonoBehaviour> lista = new List<MonoBehaviour>();
            foreach (GameObject g in kaikki.ToArray())
                if (Nayttamolla(g) && g.activeInHierarchy)
                    foreach (Component c in g.komponentit) if (c is MonoBehaviour mb && mb.herannyt) lista.Add(mb);
            return lista;
        }

        static bool Elossa(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        internal static void Kutsu(MonoBehaviour mb, string metodi, params object[] args)
        {
            if (mb.destroyed) return;
            MethodInfo m = mb.GetType().GetMethod(metodi, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { object tulos = m.Invoke(mb, m.GetParameters().Length == 0 ? null : args); if (tulos is IEnumerator e) Rutiini(mb, e); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        }

        /// <summary>Calls the method on every MonoBehaviour of the object that has it.</summary>
        internal static void Viesti(GameObject g, string metodi, params object[] args)
        {
            foreach (Component c in g.komponentit.ToArray()) if (c is MonoBehaviour mb) Kutsu(mb, metodi, args);
        }

        internal static void Heraa(GameObject g)
        {
            if (!Nayttamolla(g) || !g.activeInHierarchy) return;
            foreach (Component c in g.komponentit.ToArray())
                if (!c.herannyt) { c.herannyt = true; if (c is MonoBehaviour mb) Kutsu(mb, "Awake"); }
            foreach (Transform lapsi in g.transform.lapset.ToArray()) Heraa(lapsi.gameObject);
        }

        internal static void Poista(GameObject g)
        {
            if (g == null) return;
            g.destroyed = true;
            foreach (Component c in g.komponentit) c.destroyed = true;
            foreach (Transform lapsi in g.transform.lapset.ToArray()) Poista(lapsi.gameObject);
            g.transform.parent = null;
            kaikki.Remove(g);
        }

        internal static Coroutine Rutiini(MonoBehaviour omistaja, IEnumerator rutiini)
        {
            Coroutine c = new Coroutine { rutiini = rutiini, omistaja = omistaja };
            rutiinit.Add(c);
            Askel(c);
            return c;
        }

        static void Askel(Coroutine c)
        {
            if (!c.rutiini.MoveNext()) { rutiinit.Remove(c); return; }
            c.odottaa = c.rutiini.Current;
            c.ruutu = ruutu;
            // Only WaitForSeconds, and an unfinished AsyncOperation, hold a coroutine back; any
            // other yielded value, a nested Coroutine included, waits one frame, whereas Unity
            // waits until a yielded Coroutine has finished.
            c.aika = c.odottaa is WaitForSeconds w ? Time.time + w.sekunnit : 0;
        }

        internal static T Kloonaa<T>(T alkuperainen, Vector3? paikka, Quaternion? asento) where T : Object
        {
            GameObject lahde = alkuperainen as GameObject ?? ((Component)(Object)alkuperainen).gameObject;
            Dictionary<Object, Object> vastineet = new Dictionary<Object, Object>();
            GameObject kopio = KloonaaPuu(lahde, null, vastineet);
            kopio.nimi = lahde.nimi + "(Clone)";
            if (paikka.HasValue) { kopio.transform.position = paikka.Value; kopio.transform.rotation = asento.Value; }
            foreach (Object o in vastineet.Values)
                for (Type t = o.GetType(); t != typeof(Component) && t != typeof(GameObject); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(o) is Object viite && vastineet.TryGetValue(viite, out Object uusi)) f.SetValue(o, uusi);
                        if (f.GetValue(o) is Object[] taulu)
                        {
                            Object[] uusiTaulu = (Object[])taulu.Clone();
                            for (int i = 0; i < taulu.Length; i++) if (taulu[i] is Object v && vastineet.TryGetValue(v, out Object u)) uusiTaulu[i] = u;
                            f.SetValue(o, uusiTaulu);
                        }
                    }
            Heraa(kopio);
            return (T)vastineet[alkuperainen];
        }

        static GameObject KloonaaPuu(GameObject lahde, Transform vanhempi, Dictionary<Object, Object> vastineet)
        {
            GameObject g = new GameObject(lahde.nimi) { tag = lahde.tag, activeSelf = lahde.activeSelf };
            g.transform.parent = vanhempi;
            g.transform.position = lahde.transform.position;
            g.transform.rotation = lahde.transform.rotation;
            vastineet[lahde] = g;
            vastineet[lahde.transform] = g.transform;
            foreach (Component c in lahde.komponentit)
                if (!(c is Transform)) { Component k = c.Kopio(); k.gameObject = g; g.komponentit.Add(k); vastineet[c] = k; }
            foreach (Transform lapsi in lahde.transform.lapset) KloonaaPuu(lapsi.gameObject, g.transform, vastineet);
            return g;
        }
    }
}
