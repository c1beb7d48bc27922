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
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public Rect pixelRect { get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); } }
        public int pixelWidth { get { return (int)(rect.width * Screen.width); } }
        public int pixelHeight { get { return (int)(rect.height * Screen.height); } }
        public float aspect { get { return m_aspect > 0 ? m_aspect : (pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f); } set { m_aspect = value; } }

        /// <summary>The enabled cameras on active objects.</summary>
        public static Camera[] allCameras
        {
            get
            {
                List<Camera> l = new List<Camera>();
                foreach (GameObject go in EngineHost.SceneObjects())
                    if (go.activeInHierarchy) { Camera c = (Camera)go.FindComponent(typeof(Camera)); if (c != null && c.enabled) l.Add(c); }
                return l.ToArray();
            }
        }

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
            return new Ray(o, orthographic ? transform.rotation * Vector3.forward : o - transform.position);
        }
        public Ray ScreenPointToRay(Vector3 p) { return ViewportPointToRay(ScreenToViewportPoint(p)); }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public sealed class Rigidbody : Component
    {
        /// <summary>
        /// Only the flag is kept; no body is moved by physics here, whereas Unity's physics engine
        /// moves a Rigidbody.
        /// </summary>
        public bool freezeRotation { get; set; }
    }

    public class Renderer : Component
    {
        Material m_material; bool m_instanced;
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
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
        /// <summary>
        /// Only one material slot exists here, so reading gives a one-element array (copied as by
        /// material) and setting keeps only the first element, or null for a null or empty array;
        /// Unity keeps one material per sub-mesh.
        /// </summary>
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
        /// <summary>
        /// An index past the end grows the array to index + 1 and a negative index is ignored,
        /// unlike Unity, where an index outside the position count is an error.
        /// </summary>
        public void SetPosition(int index, Vector3 position) { if (index >= m_positions.Length) Array.Resize(ref m_positions, index + 1); if (index >= 0) m_positions[index] = position; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
    }

    /// <summary>Plays from its creation (or Play) for startDelay + duration + 5 (particle lifetime) seconds, forever if loop.</summary>
    public sealed class ParticleSystem : Component
    {
        /// <summary>
        /// Every system starts playing when it is created; playOnAwake is kept but never read,
        /// unlike Unity, where a system with playOnAwake false waits for Play.
        /// </summary>
        float m_start = Time.time; bool m_playing = true, m_paused;
        public float startDelay { get; set; }
        public float duration { get; set; } = 5f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float startSize { get; set; } = 1f;
        public float startSpeed { get; set; } = 5f;
        public bool isPlaying { get { return m_playing && !m_paused && IsAlive(); } }
        public bool isPaused { get { return m_paused; } }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { if (!m_paused) m_start = Time.time; m_playing = true; m_paused = false; if (withChildren) foreach (ParticleSystem p in Kids()) p.Play(false); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { m_playing = false; m_paused = false; if (withChildren) foreach (ParticleSystem p in Kids()) p.Stop(false); }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { m_paused = true; if (withChildren) foreach (ParticleSystem p in Kids()) p.Pause(false); }
        public void Clear() { Clear(true); }
        /// <summary>
        /// No particles exist here, so there is nothing to clear; Unity removes the live particles.
        /// </summary>
        public void Clear(bool withChildren) { }
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren)
        {
            bool me = m_playing && (loop || m_paused || Time.time - m_start < startDelay + duration + 5f);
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
        public void SetInteger(string name, int value) { m_params[name] = value; }
        public void SetTrigger(string name) { m_params[name] = true; }
        public void Rebind() { m_params.Clear(); }
    }

    /// <summary>Legacy animation: remembers what plays; nothing moves.</summary>
    public sealed class Animation : Behaviour
    {
        string m_playing;
        public bool isPlaying { get { return m_playing != null; } }
        /// <summary>
        /// This always returns true and marks the given name as playing, even for a clip that does
        /// not exist (null counts as ""); Unity returns false when the animation cannot be played.
        /// </summary>
        public bool Play(string animation) { m_playing = animation ?? ""; return true; }
        public void Stop() { m_playing = null; }
    }

    /// <summary>Holds its settings; nothing is heard. Play sets isPlaying until Stop (or the clip length passes).</summary>
    public sealed class AudioSource : Behaviour
    {
        float m_started = -1f;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get { return m_started >= 0 && (loop || clip == null || clip.length <= 0 || Time.time - m_started < clip.length); } }
        public void Play() { m_started = Time.time; }
        public void Stop() { m_started = -1f; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    /// <summary>
    /// Rays against the world bounds of the box colliders (a collider of another kind counts as a unit box) of
    /// active objects: the nearest one crossed, or the one under the host's finger (EngineHost.touched) when the
    /// ray crosses it; a widget under the finger (EngineHost.touchedCovers) covers what lies behind it: that one or
    /// nothing, wherever its tap moved it. The layer mask and distance are kept; the "Ignore Raycast" layer is not
    /// hit by default.
    /// </summary>
    public sealed class Physics
    {
        const int DefaultRaycastLayers = ~(1 << 2);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = float.PositiveInfinity;
            GameObject touched = EngineHost.touched;
            bool covers = touched != null && EngineHost.touchedCovers;
            foreach (GameObject go in EngineHost.SceneObjects())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.m_layer)) == 0 || (covers && go != touched)) continue;
                foreach (Component c in go.m_components)
                {
                    Collider col = c as Collider;
                    float d;
                    if (col != null && col.enabled && covers) { hitInfo.collider = col; return true; }
                    if (col == null || !col.enabled || !Crosses(ray, col, out d) || d > distance) continue;
                    if (go == touched) { hitInfo.collider = col; return true; }
                    if (d < best) { best = d; hitInfo.collider = col; }
                }
            }
            return hitInfo.collider != null;
        }

        /// <summary>Whether the ray crosses the axis-aligned world box around the collider, and at what distance (0 from inside).</summary>
        static bool Crosses(Ray ray, Collider col, out float distance)
        {
            BoxCollider box = col as BoxCollider;
            Vector3 c = box != null ? box.center : Vector3.zero, h = (box != null ? box.size : Vector3.one) * 0.5f;
            Transform t = col.transform;
            float[] min = { float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity }, max = { float.NegativeInfinity, float.NegativeInfinity, float.NegativeInfinity };
            // The eight corners of the local box are sent through the transform and the min and
            // max per axis are kept, so a rotated box is hit over its larger axis-aligned hull,
            // unlike Unity's BoxCollider, which is oriented with its transform.
            for (int i = 0; i < 8; i++)
            {
                Vector3 p = t.TransformPoint(c + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
                float[] q = { p.x, p.y, p.z };
                for (int a = 0; a < 3; a++) { min[a] = Math.Min(min[a], q[a]); max[a] = Math.Max(max[a], q[a]); }
            }
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, dir = { ray.direction.x, ray.direction.y, ray.direction.z };
            float near = 0f, far = float.PositiveInfinity;
            for (int a = 0; a < 3; a++)
            {
                if (Math.Abs(dir[a]) < 1e-9f) { if (o[a] < min[a] || o[a] > max[a]) { distance = 0; return false; } continue; }
                float t0 = (min[a] - o[a]) / dir[a], t1 = (max[a] - o[a]) / dir[a];
                if (t0 > t1) { float s = t0; t0 = t1; t1 = s; }
                near = Math.Max(near, t0); far = Math.Min(far, t1);
                if (near > far) { distance = 0; return false; }
            }
            distance = near;
            return true;
        }
    }

    public sealed class LightmapData
    {
        public Texture2D lightmapFar { get; set; }
    }
    public sealed class LightmapSettings
    {
        static LightmapData[] s_lightmaps = new LightmapData[0];
        public static LightmapData[] lightmaps { get { return s_lightmaps; } set { s_lightmaps = value ?? new LightmapData[0]; } }
    }
}
