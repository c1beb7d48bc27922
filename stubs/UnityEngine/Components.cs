// Stand-in for the Unity engine (UnityEngine.dll): built-in components (Camera, colliders, renderers, Animator,
// Animation, ParticleSystem, AudioSource, Rigidbody), Physics and lightmaps. They hold the values set on them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Keeps its settings; projections use position and rotation of its transform and the full screen.</summary>
    public sealed class Camera : Behaviour
    {
        float m_aspect = -1f;
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0f);
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public Rect pixelRect { get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); } }
        public int pixelWidth { get { return (int)(rect.width * Screen.width); } }
        public int pixelHeight { get { return (int)(rect.height * Screen.height); } }
        public float aspect { get { return m_aspect > 0 ? m_aspect : (pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f); } set { m_aspect = value; } }
        public void ResetAspect() { m_aspect = -1f; }

        /// <summary>The first enabled camera tagged "MainCamera" on an active object.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineHost.SceneObjects())
                    if (go.CompareTag("MainCamera") && go.activeInHierarchy) { Camera c = (Camera)go.FindComponent(typeof(Camera)); if (c != null && c.enabled) return c; }
                return null;
            }
        }
        public static Camera[] allCameras { get { return Array.ConvertAll(FindObjectsOfType(typeof(Camera)), o => (Camera)o); } }
        public static int allCamerasCount { get { return allCameras.Length; } }

        Vector2 HalfSize(float z)
        {
            float h = orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector2(h * aspect, h);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector2 hs = HalfSize(v.z);
            Vector3 local = new Vector3((v.x * 2f - 1f) * hs.x, (v.y * 2f - 1f) * hs.y, v.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            Vector2 hs = HalfSize(local.z);
            return new Vector3(hs.x == 0 ? 0.5f : (local.x / hs.x + 1f) * 0.5f, hs.y == 0 ? 0.5f : (local.y / hs.y + 1f) * 0.5f, local.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 p) { Rect r = pixelRect; return new Vector3(r.width == 0 ? 0 : (p.x - r.x) / r.width, r.height == 0 ? 0 : (p.y - r.y) / r.height, p.z); }
        public Vector3 ViewportToScreenPoint(Vector3 v) { Rect r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(ScreenToViewportPoint(p)); }
        public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
        public Ray ViewportPointToRay(Vector3 v)
        {
            Vector3 o = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
            return new Ray(o, orthographic ? transform.forward : o - transform.position);
        }
        public Ray ScreenPointToRay(Vector3 p) { return ViewportPointToRay(ScreenToViewportPoint(p)); }
        public void Render() { }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
    }
    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }
    public sealed class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
    }

    public sealed class Rigidbody : Component
    {
        public bool freezeRotation { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
    }

    public class Renderer : Component
    {
        Material m_material; bool m_instanced;
        public bool enabled { get; set; } = true;
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        public Material sharedMaterial { get { return m_material; } set { m_material = value; m_instanced = false; } }
        /// <summary>As in Unity, the first read makes a copy of the shared material owned by this renderer.</summary>
        public Material material
        {
            get
            {
                if (!m_instanced) { m_material = m_material != null ? new Material(m_material) : new Material(Shader.Find("Diffuse")); m_instanced = true; }
                return m_material;
            }
            set { m_material = value; m_instanced = true; }
        }
        public Material[] sharedMaterials { get { return m_material == null ? new Material[0] : new[] { m_material }; } set { sharedMaterial = value != null && value.Length > 0 ? value[0] : null; } }
        public Material[] materials { get { return new[] { material }; } set { material = value != null && value.Length > 0 ? value[0] : null; } }
    }
    public sealed class MeshRenderer : Renderer { }
    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }
    public sealed class LineRenderer : Renderer
    {
        Vector3[] m_positions = new Vector3[2];
        public bool useWorldSpace { get; set; } = true;
        public void SetVertexCount(int count) { Array.Resize(ref m_positions, Math.Max(0, count)); }
        public int positionCount { get { return m_positions.Length; } set { SetVertexCount(value); } }
        public void SetPosition(int index, Vector3 position) { if (index >= 0 && index < m_positions.Length) m_positions[index] = position; }
        public Vector3 GetPosition(int index) { return m_positions[index]; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
    }

    /// <summary>Plays from its creation (or Play) for startDelay + duration + startLifetime seconds, forever if loop.</summary>
    public sealed class ParticleSystem : Component
    {
        float m_start = Time.time; bool m_playing = true, m_paused;
        public float startDelay { get; set; }
        public float duration { get; set; } = 5f;
        public float startLifetime { get; set; } = 5f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float playbackSpeed { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public float startSize { get; set; } = 1f;
        public float startSpeed { get; set; } = 5f;
        public int particleCount { get { return IsAlive() ? 1 : 0; } }
        public bool isPlaying { get { return m_playing && !m_paused && IsAlive(); } }
        public bool isStopped { get { return !IsAlive(); } }
        public bool isPaused { get { return m_paused; } }
        public float time { get { return Time.time - m_start; } }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { if (!m_paused) m_start = Time.time; m_playing = true; m_paused = false; if (withChildren) foreach (ParticleSystem p in Kids()) p.Play(false); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { m_playing = false; m_paused = false; if (withChildren) foreach (ParticleSystem p in Kids()) p.Stop(false); }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { m_paused = true; if (withChildren) foreach (ParticleSystem p in Kids()) p.Pause(false); }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { }
        public void Emit(int count) { }
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren)
        {
            bool me = m_playing && (loop || m_paused || Time.time - m_start < startDelay + duration + startLifetime);
            if (me || !withChildren) return me;
            foreach (ParticleSystem p in Kids()) if (p.IsAlive(false)) return true;
            return false;
        }
        IEnumerable<ParticleSystem> Kids() { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) yield return p; }
    }

    /// <summary>Holds its parameters; no state machine runs.</summary>
    public sealed class Animator : Behaviour
    {
        Dictionary<string, object> m_params = new Dictionary<string, object>();
        internal override void AfterClone() { m_params = new Dictionary<string, object>(m_params); }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public void SetInteger(string name, int value) { m_params[name] = value; }
        public int GetInteger(string name) { object v; return m_params.TryGetValue(name, out v) && v is int ? (int)v : 0; }
        public void SetFloat(string name, float value) { m_params[name] = value; }
        public float GetFloat(string name) { object v; return m_params.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
        public void SetBool(string name, bool value) { m_params[name] = value; }
        public bool GetBool(string name) { object v; return m_params.TryGetValue(name, out v) && v is bool && (bool)v; }
        public void SetTrigger(string name) { m_params[name] = true; }
        public void ResetTrigger(string name) { m_params.Remove(name); }
        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime) { m_params["#state"] = stateName; }
        public void Rebind() { m_params.Clear(); }
    }

    /// <summary>Legacy animation: remembers what plays; nothing moves.</summary>
    public sealed class Animation : Behaviour
    {
        string m_playing;
        public bool playAutomatically { get; set; } = true;
        public bool isPlaying { get { return m_playing != null; } }
        public bool IsPlaying(string name) { return m_playing == name; }
        public bool Play() { m_playing = ""; return true; }
        public bool Play(string animation) { m_playing = animation ?? ""; return true; }
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void Stop() { m_playing = null; }
        public void Stop(string name) { if (m_playing == name) m_playing = null; }
        public void Sample() { }
    }

    /// <summary>Holds its settings; nothing is heard. Play sets isPlaying until Stop (or the clip length passes).</summary>
    public sealed class AudioSource : Behaviour
    {
        float m_started = -1f;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float time { get { return m_started < 0 ? 0 : Time.time - m_started; } set { } }
        public bool isPlaying { get { return m_started >= 0 && (loop || clip == null || clip.length <= 0 || Time.time - m_started < clip.length); } }
        public void Play() { m_started = Time.time; }
        public void Play(ulong delay) { Play(); }
        public void Stop() { m_started = -1f; }
        public void Pause() { m_started = -1f; }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) { }
    }
    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
    }

    /// <summary>No physics world: nothing is ever hit.</summary>
    public sealed class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public const int IgnoreRaycastLayer = 4;
        public const int AllLayers = -1;
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, float distance) { return false; }
        public static bool Raycast(Ray ray, float distance, int layerMask) { return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) { hitInfo = new RaycastHit(); return false; }
        public static RaycastHit[] RaycastAll(Ray ray) { return new RaycastHit[0]; }
        public static RaycastHit[] RaycastAll(Ray ray, float distance) { return new RaycastHit[0]; }
        public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask) { return new RaycastHit[0]; }
    }

    public sealed class LightmapData
    {
        public Texture2D lightmapFar { get; set; }
        public Texture2D lightmapNear { get; set; }
    }
    public sealed class LightmapSettings
    {
        static LightmapData[] s_lightmaps = new LightmapData[0];
        public static LightmapData[] lightmaps { get { return s_lightmaps; } set { s_lightmaps = value ?? new LightmapData[0]; } }
    }
}
