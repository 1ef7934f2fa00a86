// Stand-in for the Unity engine (not Unity itself): assets. Resources reads the files that ship with the
// game under Application.dataPath/Resources; an asset bundle is a folder or a zip file of such files,
// named by their asset paths. A file becomes an asset by its kind: text and data files a TextAsset,
// PNG/JPEG a Texture2D or Sprite, sound files an AudioClip, "name.prefab" (a plain JSON description,
// see Prefabs.cs) a prefab. A prefab, texture, sprite, sound, material (or other picture-like asset)
// that is not there loads as a blank placeholder named after it; a missing text or data asset is null.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes, string name) { m_Bytes = bytes; this.name = name; }

        public byte[] bytes { get { return m_Bytes; } }
        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }
        public long dataSize { get { return m_Bytes.Length; } }
        public override string ToString() { return text; }
    }

    public sealed class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;
        public Object asset { get { return m_Asset; } }
    }

    // Turns a shipped file into an asset of the asked type, and makes placeholders.
    internal static class AssetFactory
    {
        internal static readonly string[] TextExt = { ".txt", ".bytes", ".json", ".xml", ".csv", ".html", ".htm", ".yaml", ".fnt", ".md", ".tsv", ".dat", ".bin", ".lua", ".sql", ".db" };
        internal static readonly string[] ImageExt = { ".png", ".jpg", ".jpeg", ".tga", ".psd", ".bmp" };
        internal static readonly string[] AudioExt = { ".wav", ".ogg", ".mp3", ".aif", ".aiff" };

        internal static bool Is(string ext, string[] list) { return Array.IndexOf(list, ext.ToLowerInvariant()) >= 0; }

        // The asset a file holds, as the type asked for (Object: its natural type); null if it can't be that.
        internal static Object Build(string assetName, string ext, Func<byte[]> read, Type type, Func<string, byte[]> sibling)
        {
            ext = ext.ToLowerInvariant();
            string name = Path.GetFileNameWithoutExtension(assetName);
            if (ext == ".prefab" || ext == ".json" && assetName.EndsWith(".prefab.json", StringComparison.OrdinalIgnoreCase))
            {
                if (type != typeof(Object) && !typeof(GameObject).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && type != typeof(TextAsset)) return null;
                if (type == typeof(TextAsset)) return new TextAsset(read(), name);
                GameObject go = Prefabs.Load(Encoding.UTF8.GetString(read()), name);
                return typeof(Component).IsAssignableFrom(type) ? (Object)go.GetComponent(type) : go;
            }
            if (Is(ext, ImageExt))
            {
                if (type == typeof(TextAsset)) return new TextAsset(read(), name);
                var tex = new Texture2D(2, 2) { name = name };
                tex.LoadImage(read());
                if (type == typeof(Sprite)) return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                if (type == typeof(Object) || typeof(Texture).IsAssignableFrom(type) && type.IsAssignableFrom(typeof(Texture2D))) return tex;
                return null;
            }
            if (Is(ext, AudioExt))
            {
                if (type == typeof(TextAsset)) return new TextAsset(read(), name);
                if (type != typeof(Object) && type != typeof(AudioClip)) return null;
                // The clip is silent: only a WAV header is read, for its length, while Unity
                // decodes the samples.
                return AudioClip.Silent(name, WavSeconds(read()));
            }
            // The .mat file's contents are never read; this stub always gives a new material with
            // the Standard shader, unlike Unity, which loads the saved material.
            if (ext == ".mat") return type == typeof(Object) || type == typeof(Material) ? new Material(Shader.Find("Standard")) { name = name } : null;
            // Text and data files; also a ScriptableObject kept as JSON of its fields (an object
            // field names its asset by resource path, as a prefab's does).
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                var so = ScriptableObject.CreateInstance(type);
                so.name = name;
                using (System.Text.Json.JsonDocument doc = System.Text.Json.JsonDocument.Parse(read()))
                    JsonValues.Fill(so, doc.RootElement, (s, t) => string.IsNullOrEmpty(s) ? null : Resources.Load(s, t));
                return so;
            }
            if (type == typeof(Object) || type == typeof(TextAsset)) return new TextAsset(read(), name);
            return null;
        }

        // A WAV file's length in seconds from its header; other sound files count as one second.
        private static float WavSeconds(byte[] b)
        {
            if (b.Length < 44 || b[0] != 'R' || b[1] != 'I' || b[2] != 'F' || b[3] != 'F') return 1f;
            int channels = BitConverter.ToInt16(b, 22), rate = BitConverter.ToInt32(b, 24), bits = BitConverter.ToInt16(b, 34);
            int pos = 12;
            while (pos + 8 <= b.Length)
            {
                int len = BitConverter.ToInt32(b, pos + 4);
                if (b[pos] == 'd' && b[pos + 1] == 'a' && b[pos + 2] == 't' && b[pos + 3] == 'a')
                    return rate > 0 && channels > 0 && bits > 0 ? (float)len / (rate * channels * (bits / 8)) : 1f;
                pos += 8 + len;
            }
            return 1f;
        }

        // A blank stand-in for a missing picture, sound, material or prefab; null for text and data.
        internal static Object Placeholder(string path, Type type)
        {
            string name = Path.GetFileName(path);
            if (type == typeof(GameObject)) return GameObject.CreateAsset(name, false);
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = GameObject.CreateAsset(name, false);
                return go.AddComponent(type);
            }
            if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(2, 2) { name = name };
            if (type == typeof(Sprite)) { var t = new Texture2D(2, 2) { name = name }; var s = Sprite.Create(t, new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f)); s.name = name; return s; }
            if (type == typeof(AudioClip)) return AudioClip.Silent(name, 1f);
            if (type == typeof(Material)) return new Material(Shader.Find("Standard")) { name = name };
            if (type == typeof(Shader)) return Shader.Find(name);
            if (type == typeof(Font)) return new Font(name);
            if (type == typeof(AnimationClip)) return new AnimationClip { name = name };
            if (type == typeof(RuntimeAnimatorController)) return new RuntimeAnimatorController { name = name };
            if (type == typeof(Mesh)) return new Mesh { name = name };
            if (type == typeof(RenderTexture)) return new RenderTexture(2, 2, 0) { name = name };
            return null;
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        private static readonly List<Object> s_Loaded = new List<Object>();

        /// <summary>The folder Resources reads (Application.dataPath/Resources unless the player sets another).</summary>
        public static string Root;

        private static string RootNow { get { return Root ?? Path.Combine(Application.dataPath, "Resources"); } }

        internal static IEnumerable<Object> LoadedAssets() { return s_Loaded.ToArray(); }
        internal static void Forget() { s_Cache.Clear(); s_Loaded.Clear(); }

        // The shipped files whose path without extension is the resource path (case-insensitive).
        private static List<string> FilesFor(string path)
        {
            var found = new List<string>();
            string root = RootNow;
            string rel = path.Replace('\\', '/').Trim('/');
            string dir = Path.GetDirectoryName(Path.Combine(root, rel));
            string stem = Path.GetFileName(rel);
            if (dir == null || !Directory.Exists(dir)) return found;
            foreach (string f in Directory.GetFiles(dir))
            {
                string fn = Path.GetFileName(f);
                if (fn.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
                string bare = fn.EndsWith(".prefab.json", StringComparison.OrdinalIgnoreCase) ? fn.Substring(0, fn.Length - 12) : Path.GetFileNameWithoutExtension(fn);
                if (string.Equals(bare, stem, StringComparison.OrdinalIgnoreCase) || string.Equals(fn, stem, StringComparison.OrdinalIgnoreCase)) found.Add(f);
            }
            found.Sort(StringComparer.Ordinal);
            return found;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            Type type = systemTypeInstance ?? typeof(Object);
            string key = type.FullName + "|" + path;
            if (s_Cache.TryGetValue(key, out Object cached) && cached) return cached;
            Object asset = null;
            foreach (string f in FilesFor(path))
            {
                string file = f;
                asset = AssetFactory.Build(Path.GetFileName(f), Path.GetExtension(f), () => File.ReadAllBytes(file), type, null);
                if (asset != null) break;
            }
            // Unity's Resources.Load returns null for a path with no asset; this stub instead
            // returns a blank placeholder whenever a specific type is asked for and Placeholder
            // knows that type.
            if (asset == null && type != typeof(Object)) asset = AssetFactory.Placeholder(path, type);
            if (asset == null) return null;
            s_Cache[key] = asset;
            if (!s_Loaded.Contains(asset)) s_Loaded.Add(asset);
            return asset;
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        // Loaded at once, done at the next frame.
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var req = new ResourceRequest();
            req.m_Asset = Load(path, type);
            FrameLoop.AddTask(() => { req.Finish(); return true; });
            return req;
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var l = new List<T>();
            foreach (Object o in LoadAll(path, typeof(T))) l.Add((T)o);
            return l.ToArray();
        }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var l = new List<Object>();
            string dir = Path.Combine(RootNow, (path ?? "").Replace('\\', '/').Trim('/'));
            if (!Directory.Exists(dir)) return l.ToArray();
            var files = new List<string>(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
            files.Sort(StringComparer.Ordinal);
            foreach (string f in files)
            {
                if (f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
                string rel = Path.GetRelativePath(RootNow, f).Replace('\\', '/');
                rel = rel.EndsWith(".prefab.json", StringComparison.OrdinalIgnoreCase) ? rel.Substring(0, rel.Length - 12) : rel.Substring(0, rel.Length - Path.GetExtension(rel).Length);
                string file = f;
                Object o = AssetFactory.Build(Path.GetFileName(f), Path.GetExtension(f), () => File.ReadAllBytes(file), systemTypeInstance, null);
                if (o != null && systemTypeInstance.IsInstanceOfType(o)) { l.Add(o); s_Cache[systemTypeInstance.FullName + "|" + rel] = o; }
            }
            return l.ToArray();
        }

        /// <summary>
        /// Any path gives a fresh blank placeholder here, or null for a type Placeholder does not
        /// handle, rather than one of Unity's built-in assets.
        /// </summary>
        public static T GetBuiltinResource<T>(string path) where T : Object { return (T)AssetFactory.Placeholder(path, typeof(T)); }
        public static Object[] FindObjectsOfTypeAll(Type type) { return new List<Object>(Object.Live(type, true, true)).ToArray(); }
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            var l = new List<T>();
            foreach (Object o in Object.Live(typeof(T), true, true)) l.Add((T)o);
            return l.ToArray();
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            if (assetToUnload == null) return;
            s_Loaded.Remove(assetToUnload);
            foreach (string k in new List<string>(s_Cache.Keys)) if (ReferenceEquals(s_Cache[k], assetToUnload)) s_Cache.Remove(k);
        }

        // Forgets the loaded assets (the next Load reads the files again); done at the next frame.
        public static AsyncOperation UnloadUnusedAssets()
        {
            s_Cache.Clear();
            s_Loaded.Clear();
            var op = new AsyncOperation();
            FrameLoop.AddTask(() => { op.Finish(); return true; });
            return op;
        }
    }

    public sealed class AssetBundleRequest : AsyncOperation
    {
        internal Object m_Asset;
        internal Object[] m_All;
        public Object asset { get { return m_Asset; } }
        public Object[] allAssets { get { return m_All ?? (m_Asset == null ? new Object[0] : new[] { m_Asset }); } }
    }

    public sealed class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle m_Bundle;
        public AssetBundle assetBundle { get { return m_Bundle; } }
    }

    public class AssetBundleManifest : Object
    {
        internal readonly Dictionary<string, string[]> m_Deps = new Dictionary<string, string[]>();
        public string[] GetAllAssetBundles() { return new List<string>(m_Deps.Keys).ToArray(); }
        public string[] GetAllDependencies(string assetBundleName) { return m_Deps.TryGetValue(assetBundleName, out string[] d) ? d : new string[0]; }
        /// <summary>
        /// Unlike Unity, which lists only the direct dependencies, this returns the same list as
        /// GetAllDependencies.
        /// </summary>
        public string[] GetDirectDependencies(string assetBundleName) { return GetAllDependencies(assetBundleName); }
        /// <summary>
        /// Unity's hash follows the bundle's built contents; here it is computed from the bundle
        /// name alone, so it is the same for a given name every time.
        /// </summary>
        public Hash128 GetAssetBundleHash(string assetBundleName) { return Hash128.Compute(assetBundleName); }
    }

    public struct Hash128
    {
        private readonly ulong m_A, m_B;
        public Hash128(ulong a, ulong b) { m_A = a; m_B = b; }
        public bool isValid { get { return m_A != 0 || m_B != 0; } }
        public static Hash128 Parse(string hashString)
        {
            string s = (hashString ?? "").PadLeft(32, '0');
            return new Hash128(Convert.ToUInt64(s.Substring(0, 16), 16), Convert.ToUInt64(s.Substring(16, 16), 16));
        }
        public static Hash128 Compute(string data)
        {
            // This uses MD5, so its values need not match those of Unity's Hash128.Compute for the
            // same string.
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] h = md5.ComputeHash(Encoding.UTF8.GetBytes(data ?? ""));
                return new Hash128(BitConverter.ToUInt64(h, 0), BitConverter.ToUInt64(h, 8));
            }
        }
        public override string ToString() { return m_A.ToString("x16") + m_B.ToString("x16"); }
        public static bool operator ==(Hash128 a, Hash128 b) { return a.m_A == b.m_A && a.m_B == b.m_B; }
        public static bool operator !=(Hash128 a, Hash128 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Hash128 h && h == this; }
        public override int GetHashCode() { return m_A.GetHashCode() ^ m_B.GetHashCode(); }
    }

    // A bundle: a folder or a zip file whose files are its assets, named by their paths in lower case.
    public class AssetBundle : Object
    {
        private static readonly List<AssetBundle> s_Open = new List<AssetBundle>();
        private readonly Dictionary<string, Func<byte[]>> m_Files = new Dictionary<string, Func<byte[]>>();
        private readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>();
        private ZipArchive m_Zip;

        public bool isStreamedSceneAssetBundle { get; private set; }

        private static AssetBundle Open(string label, Func<ZipArchive> zip, string folder)
        {
            var b = new AssetBundle { name = label };
            if (folder != null)
            {
                foreach (string f in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                {
                    string file = f;
                    b.m_Files[AssetName(Path.GetRelativePath(folder, f))] = () => File.ReadAllBytes(file);
                }
            }
            else
            {
                b.m_Zip = zip();
                foreach (ZipArchiveEntry e in b.m_Zip.Entries)
                {
                    if (e.FullName.EndsWith("/")) continue;
                    ZipArchiveEntry entry = e;
                    b.m_Files[AssetName(e.FullName)] = () =>
                    {
                        using (Stream s = entry.Open())
                        using (var ms = new MemoryStream()) { s.CopyTo(ms); return ms.ToArray(); }
                    };
                }
            }
            b.isStreamedSceneAssetBundle = b.m_Files.Count > 0 && new List<string>(b.m_Files.Keys).TrueForAll(k => k.EndsWith(".unity"));
            s_Open.Add(b);
            return b;
        }

        // A file's asset name: its path in lower case ("x.prefab.json" names the prefab "x.prefab").
        private static string AssetName(string path)
        {
            string n = path.Replace('\\', '/').ToLowerInvariant();
            return n.EndsWith(".prefab.json") ? n.Substring(0, n.Length - 5) : n;
        }

        public static AssetBundle LoadFromFile(string path) { return LoadFromFile(path, 0u, 0UL); }
        public static AssetBundle LoadFromFile(string path, uint crc) { return LoadFromFile(path, crc, 0UL); }
        /// <summary>
        /// crc and offset are ignored here: no checksum is checked and the file is always read from
        /// its start, while Unity verifies a nonzero CRC and begins reading at the offset.
        /// </summary>
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
        {
            // A folder is accepted as a bundle here, which Unity does not do; a file is read as a
            // zip archive, not as Unity's bundle format.
            if (Directory.Exists(path)) return Open(Path.GetFileName(path), null, path);
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            try { return Open(Path.GetFileName(path), () => ZipFile.OpenRead(path), null); }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to read data for the AssetBundle '" + path + "'.");
                return null;
            }
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return LoadFromFileAsync(path, 0u); }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc)
        {
            // The bundle is opened before this returns, so assetBundle is already set before the
            // request is done, unlike Unity, which loads it in the background.
            var req = new AssetBundleCreateRequest { m_Bundle = LoadFromFile(path) };
            FrameLoop.AddTask(() => { req.Finish(); return true; });
            return req;
        }
        public static AssetBundle LoadFromMemory(byte[] binary) { return LoadFromMemory(binary, 0u); }
        public static AssetBundle LoadFromMemory(byte[] binary, uint crc)
        {
            try { return Open("memory", () => new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read), null); }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to read data for the AssetBundle.");
                return null;
            }
        }
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary)
        {
            var req = new AssetBundleCreateRequest { m_Bundle = LoadFromMemory(binary) };
            FrameLoop.AddTask(() => { req.Finish(); return true; });
            return req;
        }
        public static AssetBundle[] GetAllLoadedAssetBundles() { return s_Open.ToArray(); }
        public static void UnloadAllAssetBundles(bool unloadAllObjects) { foreach (AssetBundle b in s_Open.ToArray()) b.Unload(unloadAllObjects); }

        public string[] GetAllAssetNames()
        {
            var l = new List<string>();
            foreach (string k in m_Files.Keys) if (!k.EndsWith(".unity")) l.Add(k);
            l.Sort(StringComparer.Ordinal);
            return l.ToArray();
        }
        public string[] GetAllScenePaths()
        {
            var l = new List<string>();
            foreach (string k in m_Files.Keys) if (k.EndsWith(".unity")) l.Add(k);
            return l.ToArray();
        }

        // By full asset path, by path without extension, or by file name (case-insensitive).
        private string Key(string name)
        {
            if (name == null) return null;
            string n = name.Replace('\\', '/').ToLowerInvariant();
            if (m_Files.ContainsKey(n)) return n;
            foreach (string k in m_Files.Keys)
            {
                string bare = k.Substring(0, k.Length - Path.GetExtension(k).Length);
                if (bare == n || Path.GetFileName(k) == n || Path.GetFileName(bare) == n) return k;
            }
            return null;
        }

        public bool Contains(string name) { return Key(name) != null; }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object LoadAsset(string name, Type type)
        {
            string k = Key(name);
            if (k == null) return null;
            string cacheKey = type.FullName + "|" + k;
            if (m_Loaded.TryGetValue(cacheKey, out Object o) && o) return o;
            o = AssetFactory.Build(k, Path.GetExtension(k), m_Files[k], type, null);
            if (o != null) m_Loaded[cacheKey] = o;
            return o;
        }
        public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }
        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object { return LoadAssetAsync(name, typeof(T)); }
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            // The asset is loaded at once, so asset is readable before isDone becomes true, while
            // in Unity it is ready only once the request completes.
            var req = new AssetBundleRequest { m_Asset = LoadAsset(name, type) };
            FrameLoop.AddTask(() => { req.Finish(); return true; });
            return req;
        }
        public Object[] LoadAllAssets() { return LoadAllAssets(typeof(Object)); }
        public T[] LoadAllAssets<T>() where T : Object
        {
            var l = new List<T>();
            foreach (Object o in LoadAllAssets(typeof(T))) l.Add((T)o);
            return l.ToArray();
        }
        public Object[] LoadAllAssets(Type type)
        {
            var l = new List<Object>();
            foreach (string k in GetAllAssetNames())
            {
                Object o = LoadAsset(k, type);
                if (o != null && type.IsInstanceOfType(o)) l.Add(o);
            }
            return l.ToArray();
        }
        public AssetBundleRequest LoadAllAssetsAsync()
        {
            var req = new AssetBundleRequest { m_All = LoadAllAssets() };
            FrameLoop.AddTask(() => { req.Finish(); return true; });
            return req;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (Object o in m_Loaded.Values) if (o) o.m_Destroyed = true;
            m_Loaded.Clear();
            m_Files.Clear();
            if (m_Zip != null) { m_Zip.Dispose(); m_Zip = null; }
            s_Open.Remove(this);
            m_Destroyed = true;
        }
    }

    public static class Caching
    {
        /// <summary>
        /// Nothing is deleted here: ClearCache always reports success, the cache always shows as
        /// ready, empty and unlimited, and IsVersionCached always reports false, while Unity keeps
        /// a real on-disk bundle cache.
        /// </summary>
        public static bool ClearCache() { return true; }
        public static bool ready { get { return true; } }
        public static bool compressionEnabled { get; set; }
        public static long spaceFree { get { return long.MaxValue; } }
        public static long spaceOccupied { get { return 0; } }
        public static long maximumAvailableDiskSpace { get; set; } = long.MaxValue;
        public static bool IsVersionCached(string url, int version) { return false; }
        public static bool IsVersionCached(string url, Hash128 hash) { return false; }
    }
}
