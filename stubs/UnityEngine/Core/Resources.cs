// Stand-in of the Unity engine (not the real engine): asset types and Resources.Load over Assets/Resources (text, `.prefab` views, `.asset` objects, art by name and size).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine;

public class TextAsset : Object
{
    readonly byte[] m_bytes;
    string m_text;
    internal TextAsset(byte[] bytes) { m_bytes = bytes; }
    public string text => m_text ??= new StreamReader(new MemoryStream(m_bytes), Encoding.UTF8, true).ReadToEnd();
}

public class ScriptableObject : Object
{
    internal void Wake() { Loop.Call(this, "Awake", null, false); Loop.Call(this, "OnEnable", null, false); }
}

public class Texture : Object
{
    internal int m_width, m_height;
    public virtual int width { get { return m_width; } set { m_width = value; } }
    public virtual int height { get { return m_height; } set { m_height = value; } }
}

public class Texture2D : Texture
{
    public Texture2D(int width, int height) { m_width = width; m_height = height; }
    /// <summary>
    /// Only a PNG header is read here: width and height come from its IHDR chunk and no pixels are
    /// decoded. Any other data, JPEG included, returns false with both sizes set to 0. Unity's
    /// LoadImage decodes PNG and JPEG data into the texture.
    /// </summary>
    public bool LoadImage(byte[] data) => PngSize(data, out m_width, out m_height);
    internal static bool PngSize(byte[] d, out int w, out int h)
    {
        w = h = 0;
        if (d == null || d.Length < 24 || d[0] != 0x89 || d[1] != (byte)'P' || d[2] != (byte)'N' || d[3] != (byte)'G' || d[12] != (byte)'I' || d[13] != (byte)'H') return false;
        w = d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19];
        h = d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23];
        return true;
    }
}

public class Sprite : Object
{
    public Rect rect { get; internal set; }
}

public class Material : Object
{
    internal readonly Dictionary<int, Texture> m_tex = new Dictionary<int, Texture>();
    internal Material() { }
    public Material(Material source) { m_name = source.name; m_tex = new Dictionary<int, Texture>(source.m_tex); }
    public void SetTexture(int nameID, Texture value) { m_tex[nameID] = value; }
}

public sealed class Shader : Object
{
    Shader() { }
    // As in Unity, each property name keeps one id for the whole run; ids here count from 1.
    static readonly Dictionary<string, int> s_ids = new Dictionary<string, int>();
    public static int PropertyToID(string name)
    {
        if (!s_ids.TryGetValue(name, out int id)) s_ids[name] = id = s_ids.Count + 1;
        return id;
    }
}

public static class Resources
{
    static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
    static readonly string[] s_art = { ".png", ".jpg", ".jpeg", ".tga", ".psd", ".gif", ".bmp", ".tif", ".tiff", ".exr" };

    public static Object Load(string path) => Load(path, typeof(Object));
    public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
    public static Object Load(string path, Type systemTypeInstance)
    {
        if (string.IsNullOrEmpty(path)) return null;
        var type = systemTypeInstance ?? typeof(Object);
        var dir = Application.dataPath + "/Resources";
        if (!Directory.Exists(dir)) return null;
        var parts = path.Replace('\\', '/').Trim('/').Split('/');
        for (int i = 0; i < parts.Length - 1 && dir != null; i++) dir = Entry(Directory.GetDirectories(dir), parts[i]);
        if (dir == null) return null;
        var last = parts[parts.Length - 1];
        var files = new List<string>();
        // A file also matches when the last path part includes its extension, so "icons/a.png"
        // finds a.png here. Unity expects Resources paths without extensions and would return null
        // for that path.
        foreach (var f in Directory.GetFiles(dir))
            if (!f.EndsWith(".meta") && (Same(Path.GetFileName(f), last) || Same(Path.GetFileNameWithoutExtension(f), last))) files.Add(f);
        files.Sort((a, b) => Rank(a, type, last).CompareTo(Rank(b, type, last)));
        foreach (var f in files)
        {
            var o = LoadFile(f, type);
            if (o != null) return o;
        }
        return null;
    }

    // Unity's Resources paths are not case-sensitive: an exact name first, else one differing in case only.
    static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    static string Entry(string[] entries, string name)
    {
        string r = null;
        foreach (var e in entries) { var n = Path.GetFileName(e); if (n == name) return e; if (r == null && Same(n, name)) r = e; }
        return r;
    }
    static string Ext(string f) => Path.GetExtension(f).ToLowerInvariant();
    static bool IsArt(string f) => Array.IndexOf(s_art, Ext(f)) >= 0;
    static bool IsText(string f) { var e = Ext(f); return e != ".prefab" && e != ".asset" && e != ".mat" && !IsArt(f); }
    static Type Kind(string f)
    {
        switch (Ext(f))
        {
            case ".prefab": return typeof(GameObject);
            case ".asset": return typeof(ScriptableObject);
            case ".mat": return typeof(Material);
        }
        return IsArt(f) ? typeof(Texture2D) : typeof(TextAsset);
    }
    static int Rank(string f, Type t, string last) => (Natural(f, t) ? 0 : 2) + (Path.GetFileName(f) == last || Path.GetFileNameWithoutExtension(f) == last ? 0 : 1);
    static bool Natural(string f, Type t) { var k = Kind(f); return t.IsAssignableFrom(k) || k.IsAssignableFrom(t) || (k == typeof(GameObject) && typeof(Component).IsAssignableFrom(t)); }

    static Object LoadFile(string f, Type t)
    {
        if (t == typeof(Object)) t = Kind(f);
        if (typeof(Component).IsAssignableFrom(t))
            return Ext(f) == ".prefab" ? (Cached(f, typeof(GameObject)) as GameObject)?.GetComponent(t) : null;
        if (t.IsAssignableFrom(typeof(GameObject))) return Ext(f) == ".prefab" ? Cached(f, typeof(GameObject)) : null;
        if (typeof(ScriptableObject).IsAssignableFrom(t))
        {
            var so = Ext(f) == ".asset" ? Cached(f, typeof(ScriptableObject)) : null;
            return t.IsInstanceOfType(so) ? so : null;
        }
        if (t == typeof(TextAsset)) return IsText(f) ? Cached(f, t) : null;
        if (t.IsAssignableFrom(typeof(Texture2D))) t = typeof(Texture2D);
        if (t == typeof(Texture2D) || t == typeof(Sprite) || t == typeof(Material)) return Cached(f, t);
        return null;
    }

    static Object Cached(string f, Type kind)
    {
        var key = kind.Name + "|" + f;
        if (s_cache.TryGetValue(key, out var o) && o != null) return o;
        string name = Path.GetFileNameWithoutExtension(f);
        try
        {
            // Prefabs are built from the line-based view format that View.Build parses, not from
            // Unity's serialized YAML, and .asset files likewise use View.Asset's key=value lines.
            if (kind == typeof(GameObject)) o = View.Build(File.ReadAllLines(f), name, f);
            else if (kind == typeof(ScriptableObject)) o = View.Asset(File.ReadAllLines(f), f);
            else if (kind == typeof(TextAsset)) o = new TextAsset(File.ReadAllBytes(f));
            else if (kind == typeof(Material)) o = new Material();
            else
            {
                var tex = new Texture2D(0, 0);
                var head = new byte[24];
                using (var s = File.OpenRead(f)) s.ReadAtLeast(head, 24, false);
                // Size is taken from a PNG header only, so JPEG, TGA and other art files load as 0
                // by 0 textures or sprite rects. Unity reports their imported size.
                Texture2D.PngSize(head, out tex.m_width, out tex.m_height);
                tex.m_name = name;
                o = kind == typeof(Sprite) ? new Sprite { rect = new Rect(0, 0, tex.m_width, tex.m_height) } : (Object)tex;
            }
        }
        catch (Exception e) { Debug.LogError("Resources.Load " + f + ": " + e.Message); return null; }
        if (o == null) return null;
        o.m_name = name;
        return s_cache[key] = o;
    }

    internal static void Clear()
    {
        foreach (var o in s_cache.Values) Loop.DestroyNow(o);
        s_cache.Clear();
    }
}

// The plain-text `.prefab` view and `.asset` formats (DESIGN.md, "View and asset files").
static class View
{
    static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    internal static GameObject Build(string[] lines, string name, string file)
    {
        var root = new GameObject(name);
        root.m_scene = false;
        var objs = new Dictionary<string, GameObject> { ["."] = root };
        var sets = new List<Action>();
        foreach (var raw in lines)
        {
            var line = raw.Trim();
            if (line.Length == 0 || line[0] == '#') continue;
            int colon = line.IndexOf(':');
            var path = (colon < 0 ? line : line.Substring(0, colon)).Trim().Trim('/');
            var go = Node(objs, path.Length == 0 ? "." : path);
            if (colon < 0) continue;
            foreach (var spec in Specs(line.Substring(colon + 1)))
            {
                object target = go;
                if (spec.Key != "GameObject")
                {
                    var t = FindType(spec.Key, typeof(Component));
                    if (t == null) { Debug.LogError(file + ": unknown component " + spec.Key); continue; }
                    target = go.AddComponent(t);
                }
                foreach (var kv in spec.Value) sets.Add(() => Set(target, kv[0], kv[1], objs, file));
            }
        }
        foreach (var s in sets) s();
        return root;
    }

    static GameObject Node(Dictionary<string, GameObject> objs, string path)
    {
        if (objs.TryGetValue(path, out var go)) return go;
        int i = path.LastIndexOf('/');
        var parent = Node(objs, i < 0 ? "." : path.Substring(0, i));
        go = new GameObject(path.Substring(i + 1));
        go.transform.SetParentRaw(parent.transform);
        return objs[path] = go;
    }

    internal static ScriptableObject Asset(string[] lines, string file)
    {
        ScriptableObject so = null;
        foreach (var raw in lines)
        {
            var line = raw.Trim();
            if (line.Length == 0 || line[0] == '#') continue;
            if (so == null)
            {
                var t = FindType(line, typeof(ScriptableObject));
                if (t == null) { Debug.LogError(file + ": unknown ScriptableObject type " + line); return null; }
                so = (ScriptableObject)Cloner.Create(t);
                continue;
            }
            int eq = line.IndexOf('=');
            if (eq > 0) Set(so, line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim(), null, file);
        }
        so?.Wake();
        return so;
    }

    // "A B(x=1; y=\"s; t\")" -> (A, []), (B, [x=1, y="s; t"])
    static readonly Regex s_spec = new Regex(@"([^\s(]+)\s*(?:\(((?:""(?:\\.|[^""\\])*""|[^)""])*)\))?"), s_field = new Regex(@"(?:""(?:\\.|[^""\\])*""|[^;""])+");
    static IEnumerable<KeyValuePair<string, List<string[]>>> Specs(string s)
    {
        foreach (Match m in s_spec.Matches(s))
        {
            var fields = new List<string[]>();
            foreach (Match f in s_field.Matches(m.Groups[2].Value))
            {
                int eq = f.Value.IndexOf('=');
                if (eq > 0) fields.Add(new[] { f.Value.Substring(0, eq).Trim(), f.Value.Substring(eq + 1).Trim() });
            }
            yield return new KeyValuePair<string, List<string[]>>(m.Groups[1].Value, fields);
        }
    }

    internal static Type FindType(string name, Type baseType)
    {
        var key = baseType.Name + ":" + name;
        lock (s_types)
        {
            if (s_types.TryGetValue(key, out var t)) return t;
            var asms = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var a in asms) { t = a.GetType(name); if (t != null && baseType.IsAssignableFrom(t)) break; t = null; }
            if (t == null)
                foreach (var a in asms)
                {
                    Type[] ts;
                    try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types; }
                    foreach (var x in ts)
                        if (x != null && x.Name == name && baseType.IsAssignableFrom(x) && (t == null || (t.Namespace != null && x.Namespace == null))) t = x;
                }
            return s_types[key] = t;
        }
    }

    static void Set(object target, string key, string value, Dictionary<string, GameObject> objs, string file)
    {
        try
        {
            if (target is GameObject go)
            {
                switch (key)
                {
                    case "active": go.m_activeSelf = bool.Parse(value); break;
                    case "layer": go.layer = int.Parse(value, CultureInfo.InvariantCulture); break;
                    default: throw new MissingMemberException("GameObject", key);
                }
                return;
            }
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(key, Any);
                if (f != null && !f.IsStatic) { f.SetValue(target, Convert(value, f.FieldType, objs)); return; }
                var p = t.GetProperty(key, Any);
                if (p != null && p.CanWrite) { p.SetValue(target, Convert(value, p.PropertyType, objs)); return; }
            }
            throw new MissingMemberException(target.GetType().Name, key);
        }
        catch (Exception e) { Debug.LogError(file + ": cannot set " + key + "=" + value + ": " + e.Message); }
    }

    static string Unquote(string s)
    {
        if (s.Length < 2 || s[0] != '"' || s[s.Length - 1] != '"') return s;
        var sb = new StringBuilder();
        for (int i = 1; i < s.Length - 1; i++)
        {
            char c = s[i];
            if (c == '\\' && i + 2 < s.Length) { c = s[++i]; sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c); }
            else sb.Append(c);
        }
        return sb.ToString();
    }

    static object Convert(string s, Type t, Dictionary<string, GameObject> objs)
    {
        s = s.Trim();
        if (t == typeof(string)) return Unquote(s);
        if (!t.IsValueType && (s == "null" || s.Length == 0)) return null;
        if (t.IsEnum) return Enum.Parse(t, s.Replace('|', ','), true);
        if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
        {
            var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
            var parts = s.Split('|');
            var arr = Array.CreateInstance(et, parts.Length);
            for (int i = 0; i < parts.Length; i++) arr.SetValue(Convert(parts[i], et, objs), i);
            return t.IsArray ? arr : Activator.CreateInstance(t, arr);
        }
        if (typeof(GameObject) == t || typeof(Component).IsAssignableFrom(t))
        {
            if (objs != null && objs.TryGetValue(s.Trim('/'), out var go)) return t == typeof(GameObject) ? (object)go : go.GetComponent(t);
            return Resources.Load(s, t);
        }
        if (typeof(Object).IsAssignableFrom(t)) return Resources.Load(Unquote(s), t);
        var ci = CultureInfo.InvariantCulture;
        if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Quaternion) || t == typeof(Color) || t == typeof(Color32) || t == typeof(Rect))
        {
            var p = s.Split(',');
            var v = new float[4];
            for (int i = 0; i < p.Length && i < 4; i++) v[i] = float.Parse(p[i].Trim(), ci);
            if (t == typeof(Vector2)) return new Vector2(v[0], v[1]);
            if (t == typeof(Vector3)) return new Vector3(v[0], v[1], v[2]);
            if (t == typeof(Quaternion)) return p.Length == 3 ? Quaternion.Euler(v[0], v[1], v[2]) : new Quaternion(v[0], v[1], v[2], v[3]);
            if (t == typeof(Rect)) return new Rect(v[0], v[1], v[2], v[3]);
            if (t == typeof(Color32)) return new Color32((byte)v[0], (byte)v[1], (byte)v[2], p.Length > 3 ? (byte)v[3] : (byte)255);
            return new Color(v[0], v[1], v[2], p.Length > 3 ? v[3] : 1f);
        }
        return System.Convert.ChangeType(s, t, ci);
    }
}
