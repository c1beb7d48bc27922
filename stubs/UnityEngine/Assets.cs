// Stand-in for the Unity engine (UnityEngine.dll): assets (Texture2D, Sprite, TextAsset, Font, AudioClip, Shader,
// Material), AssetBundle, Resources and WWW. Nothing is decoded or drawn: missing art is a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class Texture : Object
    {
        internal int m_width, m_height;
        public virtual int width { get { return m_width; } set { m_width = value; } }
        public virtual int height { get { return m_height; } set { m_height = value; } }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) { m_width = width; m_height = height; }
    }

    public sealed class Sprite : Object
    {
        Texture2D m_texture; Rect m_rect;
        Sprite() { }
        public Texture2D texture { get { return m_texture; } }
        public Rect rect { get { return m_rect; } }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { m_texture = texture, m_rect = rect, name = texture != null ? texture.name : "" };
        }
    }

    public class TextAsset : Object
    {
        byte[] m_bytes;
        string m_text;
        internal TextAsset(string text) { m_text = text ?? ""; }
        internal TextAsset(byte[] bytes, string name) { m_bytes = bytes; m_name = name; }
        public string text { get { return m_text ?? (m_text = EngineText.Decode(m_bytes)); } }
        public byte[] bytes { get { return m_bytes ?? (m_bytes = Encoding.UTF8.GetBytes(m_text)); } }
        public override string ToString() { return text; }
    }

    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { m_name = name; }
        public Material material { get; set; }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();
        Shader() { }
        public static Shader Find(string name)
        {
            Shader s;
            if (name == null) return null;
            // Any non-null name yields a shader here, the same instance each time for the same
            // name; Unity's Shader.Find returns null for a shader it cannot find.
            if (!s_shaders.TryGetValue(name, out s)) s_shaders[name] = s = new Shader { m_name = name };
            return s;
        }
    }

    /// <summary>Holds the shader, textures, colors and numbers that are set on it.</summary>
    public class Material : Object
    {
        Dictionary<string, object> m_props = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; m_name = ""; }
        public Material(Material source) { shader = source.shader; m_props = new Dictionary<string, object>(source.m_props); renderQueue = source.renderQueue; m_name = source.name; }
        internal override Object CloneAsset() { Material m = (Material)base.CloneAsset(); m.m_props = new Dictionary<string, object>(m_props); return m; }
        public Shader shader { get; set; }
        /// <summary>
        /// Stays 2000 whatever the shader is, until set; Unity reports the shader's own queue, e.g.
        /// 3000 for a transparent shader, until a value is set.
        /// </summary>
        public int renderQueue { get; set; } = 2000;
        public void SetTexture(string propertyName, Texture texture) { m_props[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { object v; return m_props.TryGetValue(propertyName, out v) ? v as Texture : null; }
        public void SetTextureOffset(string propertyName, Vector2 offset) { m_props[propertyName + "#o"] = offset; }
        public void SetTextureScale(string propertyName, Vector2 scale) { m_props[propertyName + "#s"] = scale; }
    }

    static class EngineText
    {
        internal static string Decode(byte[] b)
        {
            if (b == null) return "";
            int off = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(b, off, b.Length - off);
        }
        internal static byte[] ZipFolder(string dir)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipArchive z = new ZipArchive(ms, ZipArchiveMode.Create, true))
                    foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(x => x, StringComparer.Ordinal))
                        z.CreateEntryFromFile(f, Path.GetRelativePath(dir, f).Replace('\\', '/'));
                return ms.ToArray();
            }
        }
    }

    /// <summary>
    /// A bundle is read from a folder named like the bundle file (e.g. config.ab/) or from the bytes WWW
    /// returned for it (a zip made from such a folder): each file is a TextAsset named by its file name
    /// without extension. Anything else (including real Unity bundle files, which are not decoded) gives
    /// blank placeholders named as asked; a blank prefab takes the parts list "&lt;name&gt;.parts" of its bundle
    /// (Prefabs.ApplyParts), e.g. the file ui.ab/ItemMainUI.parts.txt.
    /// </summary>
    public sealed class AssetBundle : Object
    {
        readonly Dictionary<string, Object> m_assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Object> m_placeholders = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        AssetBundle() { }

        internal static AssetBundle FromFolder(string dir)
        {
            AssetBundle b = new AssetBundle { m_name = Path.GetFileName(dir.TrimEnd('/', '\\')) };
            foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(x => x, StringComparer.Ordinal))
                b.Add(f, File.ReadAllBytes(f));
            return b;
        }
        internal static AssetBundle FromBytes(byte[] bytes, string name)
        {
            AssetBundle b = new AssetBundle { m_name = name };
            if (bytes != null && bytes.Length > 4 && bytes[0] == 'P' && bytes[1] == 'K' && bytes[2] == 3 && bytes[3] == 4)
            {
                try
                {
                    using (ZipArchive z = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read))
                        foreach (ZipArchiveEntry e in z.Entries)
                        {
                            if (e.FullName.EndsWith("/")) continue;
                            using (Stream s = e.Open()) using (MemoryStream ms = new MemoryStream()) { s.CopyTo(ms); b.Add(e.Name, ms.ToArray()); }
                        }
                }
                catch (Exception ex) { Debug.LogWarning("AssetBundle " + name + ": " + ex.Message); }
            }
            return b;
        }
        void Add(string file, byte[] data)
        {
            string n = Path.GetFileNameWithoutExtension(file);
            if (!m_assets.ContainsKey(n)) m_assets[n] = new TextAsset(data, n);
        }

        public Object Load(string name) { return Load(name, null); }
        public Object Load(string name, Type type)
        {
            Object o;
            if (m_assets.TryGetValue(name, out o) && (type == null || type.IsInstanceOfType(o))) return o;
            // A name that is not in the bundle still gives an object here, a cached placeholder;
            // Unity's AssetBundle.Load returns null for it.
            if (type == null || type == typeof(Object)) type = EngineHost.placeholderType != null ? EngineHost.placeholderType(m_name, name) : null;
            string key = name + "|" + type;
            if (!m_placeholders.TryGetValue(key, out o) || Object.IsNull(o))
            {
                m_placeholders[key] = o = EngineHost.MakePlaceholderAsset(type, name);
                Object parts;
                GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
                if (go != null && m_assets.TryGetValue(name + ".parts", out parts)) Prefabs.ApplyParts(go, ((TextAsset)parts).text);
            }
            return o;
        }
        /// <summary>Every asset, and the blank prefab of each parts list (a bundle of prefabs asked for all of them).</summary>
        public Object[] LoadAll()
        {
            return m_assets.Values.Concat(m_assets.Keys.Where(k => k.EndsWith(".parts")).ToList()
                .Select(k => Load(k.Substring(0, k.Length - 6), typeof(GameObject)))).ToArray();
        }
        public Object[] LoadAll(Type type) { return m_assets.Values.Where(type.IsInstanceOfType).ToArray(); }
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (Object o in m_assets.Values.Concat(m_placeholders.Values)) Object.DestroyNow(o);
            m_destroyed = true;
        }
    }

    /// <summary>Loads from the folder EngineHost.resourcesPath: a file there is a TextAsset; anything missing is a blank placeholder.</summary>
    public sealed class Resources
    {
        static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type systemTypeInstance) { return LoadFile(Path.Combine(EngineHost.resourcesPath, path ?? ""), path, systemTypeInstance, true); }
        /// <summary>Unity 4 (editor) form: loads the file at the path (with or without its extension).</summary>
        public static Object LoadAssetAtPath(string assetPath, Type type) { return LoadFile(assetPath, assetPath, type, false); }
        /// <summary>
        /// Completes at once and frees nothing here; Unity's call runs over later frames and
        /// unloads assets that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { m_isDone = true, m_progress = 1f }; }

        static Object LoadFile(string full, string path, Type type, bool anyExtension)
        {
            if (type == null) type = typeof(Object);
            string key = full + "|" + type;
            Object o;
            if (s_cache.TryGetValue(key, out o) && !Object.IsNull(o)) return o;
            string name = Path.GetFileNameWithoutExtension(path ?? "");
            string file = File.Exists(full) ? full : null;
            if (file == null && anyExtension)
            {
                string dir = Path.GetDirectoryName(full);
                if (Directory.Exists(dir)) file = Directory.GetFiles(dir, Path.GetFileName(full) + ".*").OrderBy(x => x, StringComparer.Ordinal).FirstOrDefault();
            }
            if (file != null && type.IsAssignableFrom(typeof(TextAsset))) o = new TextAsset(File.ReadAllBytes(file), name);
            else
            {
                Type t = type;
                if (t == typeof(Object)) t = EngineHost.placeholderType != null ? EngineHost.placeholderType(null, path) : null;
                // A path with no file still gives a cached placeholder here; Unity's
                // Resources.Load returns null when no asset is at the path.
                o = EngineHost.MakePlaceholderAsset(t, name);
            }
            s_cache[key] = o;
            return o;
        }
    }

    /// <summary>
    /// file:// and jar:file://&lt;dataPath&gt;!/assets/&lt;x&gt; (read from streamingAssetsPath/&lt;x&gt;) are read at once;
    /// http(s) goes through HttpClient and completes in the background. A folder read as a file gives a zip
    /// of its contents (so a folder bundle survives being copied through WWW.bytes).
    /// </summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient s_http = new HttpClient();
        volatile bool m_done;
        byte[] m_bytes;
        string m_error, m_text, m_folder;
        AssetBundle m_bundle;

        public WWW(string url)
        {
            this.url = url;
            string path = LocalPath(url);
            if (path == null) { StartHttp(url); return; }
            try
            {
                if (Directory.Exists(path)) { m_folder = path; m_bytes = EngineText.ZipFolder(path); }
                else if (File.Exists(path)) m_bytes = File.ReadAllBytes(path);
                else m_error = "Couldn't open file " + path;
            }
            catch (Exception e) { m_error = e.Message; }
            m_done = true;
        }
        /// <summary>
        /// The version is ignored and nothing is cached here, so each call reads or downloads
        /// again; Unity keeps a downloaded bundle in its cache under that version.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

        static string LocalPath(string url)
        {
            if (url == null) return "";
            string lower = url.ToLowerInvariant();
            if (lower.StartsWith("http://") || lower.StartsWith("https://")) return null;
            string p = url;
            if (lower.StartsWith("jar:file://"))
            {
                int i = url.IndexOf("!/assets/", StringComparison.Ordinal);
                p = i >= 0 ? Path.Combine(EngineHost.streamingAssetsPath ?? "", url.Substring(i + 9)) : url.Substring(11);
            }
            else if (lower.StartsWith("file://")) p = url.Substring(7);
            int q = p.IndexOf('?');
            if (q >= 0 && !File.Exists(p)) p = p.Substring(0, q);
            if (p.Length > 3 && p[0] == '/' && p[2] == ':') p = p.Substring(1);
            return p;
        }

        void StartHttp(string u)
        {
            s_http.GetAsync(u).ContinueWith(t =>
            {
                try
                {
                    HttpResponseMessage r = t.Result;
                    m_bytes = r.Content.ReadAsByteArrayAsync().Result;
                    if (!r.IsSuccessStatusCode) m_error = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
                catch (Exception e) { m_error = (e.InnerException ?? e).Message; if (m_bytes == null) m_bytes = new byte[0]; }
                m_done = true;
            });
        }

        public string url { get; private set; }
        public bool isDone { get { return m_done; } }
        public float progress { get { return m_done ? 1f : 0f; } }
        public string error { get { return m_done ? m_error : null; } }
        public byte[] bytes { get { return m_done ? (m_bytes ?? new byte[0]) : new byte[0]; } }
        public string text { get { if (!m_done) return ""; return m_text ?? (m_text = EngineText.Decode(m_bytes)); } }
        public AssetBundle assetBundle
        {
            get
            {
                if (!m_done || m_error != null) return null;
                if (m_bundle == null)
                {
                    string name = Path.GetFileName(LocalPath(url) ?? new Uri(url).AbsolutePath);
                    m_bundle = m_folder != null ? AssetBundle.FromFolder(m_folder) : AssetBundle.FromBytes(m_bytes, name);
                }
                return m_bundle;
            }
        }
        /// <summary>
        /// Does nothing here, so a pending HTTP request keeps running; Unity's Dispose aborts the
        /// request and frees its data.
        /// </summary>
        public void Dispose() { }
    }
}
