// Stand-in for the Unity engine (not Unity itself): renderers, materials, shaders, meshes, lights and
// the drawing calls. They keep what is set on them and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off = 0,
        On = 1,
        TwoSided = 2,
        ShadowsOnly = 3,
    }

    public enum BlendMode
    {
        Zero = 0, One = 1, DstColor = 2, SrcColor = 3, OneMinusDstColor = 4, SrcAlpha = 5, OneMinusSrcColor = 6,
        DstAlpha = 7, OneMinusDstAlpha = 8, SrcAlphaSaturate = 9, OneMinusSrcAlpha = 10,
    }

    public enum CompareFunction
    {
        Disabled = 0, Never = 1, Less = 2, Equal = 3, LessEqual = 4, Greater = 5, NotEqual = 6, GreaterEqual = 7, Always = 8,
    }

    public enum CullMode { Off = 0, Front = 1, Back = 2 }

    public enum ReflectionProbeUsage { Off = 0, BlendProbes = 1, BlendProbesAndSkybox = 2, Simple = 3 }

    public enum LightProbeUsage { Off = 0, BlendProbes = 1, UseProxyVolume = 2, CustomProvided = 4 }

    public enum RenderQueue { Background = 1000, Geometry = 2000, AlphaTest = 2450, GeometryLast = 2500, Transparent = 3000, Overlay = 4000 }

    public class CommandBuffer
    {
        public string name { get; set; }
        public void Clear() { }
        public void Release() { }
    }
}

namespace UnityEngine
{
    using UnityEngine.Rendering;

    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        private static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
        internal static readonly Dictionary<string, object> s_Globals = new Dictionary<string, object>();

        public static int globalMaximumLOD { get; set; } = int.MaxValue;
        public int maximumLOD { get; set; } = int.MaxValue;
        public bool isSupported { get { return true; } }
        public int renderQueue { get; set; } = 2000;

        // Any shader name is found: shaders draw nothing here.
        public static Shader Find(string name)
        {
            if (name == null) return null;
            if (!s_Shaders.TryGetValue(name, out Shader s)) s_Shaders[name] = s = new Shader { name = name };
            return s;
        }

        public static int PropertyToID(string name)
        {
            if (!s_Ids.TryGetValue(name, out int id)) s_Ids[name] = id = s_Ids.Count + 1;
            return id;
        }
        internal static string NameOfID(int id)
        {
            foreach (var p in s_Ids) if (p.Value == id) return p.Key;
            return "#" + id;
        }

        public static void SetGlobalColor(string name, Color value) { s_Globals[name] = value; }
        public static void SetGlobalColor(int id, Color value) { s_Globals[NameOfID(id)] = value; }
        public static void SetGlobalVector(string name, Vector4 value) { s_Globals[name] = value; }
        public static void SetGlobalVector(int id, Vector4 value) { s_Globals[NameOfID(id)] = value; }
        public static void SetGlobalFloat(string name, float value) { s_Globals[name] = value; }
        public static void SetGlobalFloat(int id, float value) { s_Globals[NameOfID(id)] = value; }
        public static void SetGlobalInt(string name, int value) { s_Globals[name] = (float)value; }
        public static void SetGlobalTexture(string name, Texture value) { s_Globals[name] = value; }
        public static void SetGlobalMatrix(string name, Matrix4x4 value) { s_Globals[name] = value; }
        public static Color GetGlobalColor(string name) { return s_Globals.TryGetValue(name, out object v) && v is Color c ? c : Color.clear; }
        public static Vector4 GetGlobalVector(string name) { return s_Globals.TryGetValue(name, out object v) && v is Vector4 c ? c : Vector4.zero; }
        public static float GetGlobalFloat(string name) { return s_Globals.TryGetValue(name, out object v) && v is float c ? c : 0f; }
        public static void EnableKeyword(string keyword) { s_Globals["keyword:" + keyword] = true; }
        public static void DisableKeyword(string keyword) { s_Globals.Remove("keyword:" + keyword); }
        public static bool IsKeywordEnabled(string keyword) { return s_Globals.ContainsKey("keyword:" + keyword); }
        public static void WarmupAllShaders() { }
    }

    // Named values of a material or a property block.
    public class MaterialValues
    {
        internal readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

        internal T Get<T>(string name, T fallback) { return m_Values.TryGetValue(name, out object v) && v is T t ? t : fallback; }
        internal void Set(string name, object value) { m_Values[name] = value; }
    }

    public class Material : Object
    {
        internal readonly MaterialValues m_Props = new MaterialValues();
        private readonly HashSet<string> m_Keywords = new HashSet<string>();

        public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
        public Material(Material source)
        {
            CopyPropertiesFromMaterial(source);
            shader = source.shader;
            name = source.name;
        }
        internal Material() { }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;
        public string[] shaderKeywords { get { return new List<string>(m_Keywords).ToArray(); } set { m_Keywords.Clear(); if (value != null) m_Keywords.UnionWith(value); } }
        public int passCount { get { return 1; } }
        public bool enableInstancing { get; set; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        /// <summary>
        /// Any name ever set on this material counts as present, as do _Color and _MainTex, where
        /// Unity answers from the shader's declared properties, so setting a value the shader lacks
        /// does not make HasProperty true there.
        /// </summary>
        public bool HasProperty(string name) { return m_Props.m_Values.ContainsKey(name) || name == "_Color" || name == "_MainTex"; }
        public bool HasProperty(int id) { return HasProperty(Shader.NameOfID(id)); }

        public void SetColor(string name, Color value) { m_Props.Set(name, value); }
        public void SetColor(int id, Color value) { SetColor(Shader.NameOfID(id), value); }
        public Color GetColor(string name) { return m_Props.Get(name, name == "_Color" ? Color.white : Color.clear); }
        public Color GetColor(int id) { return GetColor(Shader.NameOfID(id)); }
        public void SetFloat(string name, float value) { m_Props.Set(name, value); }
        public void SetFloat(int id, float value) { SetFloat(Shader.NameOfID(id), value); }
        public float GetFloat(string name) { return m_Props.Get(name, 0f); }
        public float GetFloat(int id) { return GetFloat(Shader.NameOfID(id)); }
        public void SetInt(string name, int value) { m_Props.Set(name, (float)value); }
        public void SetInt(int id, int value) { SetInt(Shader.NameOfID(id), value); }
        public int GetInt(string name) { return (int)GetFloat(name); }
        public void SetVector(string name, Vector4 value) { m_Props.Set(name, value); }
        public void SetVector(int id, Vector4 value) { SetVector(Shader.NameOfID(id), value); }
        public Vector4 GetVector(string name) { return m_Props.Get(name, Vector4.zero); }
        public void SetMatrix(string name, Matrix4x4 value) { m_Props.Set(name, value); }
        public void SetTexture(string name, Texture value) { m_Props.Set(name, value); }
        public void SetTexture(int id, Texture value) { SetTexture(Shader.NameOfID(id), value); }
        public Texture GetTexture(string name) { return m_Props.Get<Texture>(name, null); }
        public Texture GetTexture(int id) { return GetTexture(Shader.NameOfID(id)); }
        public void SetTextureOffset(string name, Vector2 value) { m_Props.Set(name + "_ST_offset", value); }
        public Vector2 GetTextureOffset(string name) { return m_Props.Get(name + "_ST_offset", Vector2.zero); }
        public void SetTextureScale(string name, Vector2 value) { m_Props.Set(name + "_ST_scale", value); }
        public Vector2 GetTextureScale(string name) { return m_Props.Get(name + "_ST_scale", Vector2.one); }
        public void SetColorArray(string name, Color[] values) { m_Props.Set(name, values); }
        public void SetFloatArray(string name, float[] values) { m_Props.Set(name, values); }
        public void SetVectorArray(string name, Vector4[] values) { m_Props.Set(name, values); }
        public void SetOverrideTag(string tag, string val) { m_Props.Set("tag:" + tag, val); }
        /// <summary>
        /// Only tags stored by SetOverrideTag are found and searchFallbacks is ignored, where Unity
        /// also reads the shader's own tags and, when asked, those of its fallback shaders.
        /// </summary>
        public string GetTag(string tag, bool searchFallbacks) { return m_Props.Get("tag:" + tag, ""); }
        public void SetPass(int pass) { }

        public void EnableKeyword(string keyword) { m_Keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { m_Keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return m_Keywords.Contains(keyword); }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            m_Props.m_Values.Clear();
            foreach (var p in mat.m_Props.m_Values) m_Props.m_Values[p.Key] = p.Value;
            m_Keywords.Clear();
            m_Keywords.UnionWith(mat.m_Keywords);
        }

        /// <summary>
        /// The body is empty, so nothing is blended; in Unity this is an instance method that
        /// interpolates the colours and floats of start and end into the material it is called on.
        /// </summary>
        public static void Lerp(Material start, Material end, float t) { }

        internal override Object CloneObject()
        {
            var copy = new Material(this);
            return copy;
        }
    }

    public sealed class MaterialPropertyBlock
    {
        internal readonly MaterialValues m_Props = new MaterialValues();

        public bool isEmpty { get { return m_Props.m_Values.Count == 0; } }
        public void Clear() { m_Props.m_Values.Clear(); }
        public void SetColor(string name, Color value) { m_Props.Set(name, value); }
        public void SetColor(int id, Color value) { SetColor(Shader.NameOfID(id), value); }
        public Color GetColor(string name) { return m_Props.Get(name, Color.clear); }
        public void SetFloat(string name, float value) { m_Props.Set(name, value); }
        public void SetFloat(int id, float value) { SetFloat(Shader.NameOfID(id), value); }
        public float GetFloat(string name) { return m_Props.Get(name, 0f); }
        public void SetVector(string name, Vector4 value) { m_Props.Set(name, value); }
        public void SetVector(int id, Vector4 value) { SetVector(Shader.NameOfID(id), value); }
        public Vector4 GetVector(string name) { return m_Props.Get(name, Vector4.zero); }
        public void SetTexture(string name, Texture value) { m_Props.Set(name, value); }
        public void SetTexture(int id, Texture value) { SetTexture(Shader.NameOfID(id), value); }
        public Texture GetTexture(string name) { return m_Props.Get<Texture>(name, null); }
    }

    public class Mesh : Object
    {
        public Mesh() { name = ""; }

        /// <summary>
        /// These getters hand back the stored arrays themselves, so writing into one changes the
        /// mesh, where Unity returns a fresh copy on every read and only assigning the array back
        /// updates the mesh.
        /// </summary>
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector4[] tangents { get; set; } = new Vector4[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public int[] triangles { get; set; } = new int[0];
        public int vertexCount { get { return vertices.Length; } }
        public int subMeshCount { get; set; } = 1;
        public Bounds bounds { get; set; }
        public bool isReadable { get { return true; } }

        public void Clear() { Clear(true); }
        public void Clear(bool keepVertexLayout)
        {
            vertices = new Vector3[0]; normals = new Vector3[0]; tangents = new Vector4[0];
            uv = new Vector2[0]; uv2 = new Vector2[0]; colors = new Color[0]; colors32 = new Color32[0]; triangles = new int[0];
        }
        public void SetVertices(List<Vector3> v) { vertices = v.ToArray(); }
        /// <summary>
        /// The submesh index is ignored and one triangle list serves every submesh; Unity keeps a
        /// list per submesh, and there GetTriangles returns only the chosen one.
        /// </summary>
        public void SetTriangles(int[] t, int submesh) { triangles = t; }
        public void SetTriangles(List<int> t, int submesh) { triangles = t.ToArray(); }
        public void SetUVs(int channel, List<Vector2> uvs) { if (channel == 0) uv = uvs.ToArray(); else uv2 = uvs.ToArray(); }
        public void SetColors(List<Color> c) { colors = c.ToArray(); }
        public int[] GetTriangles(int submesh) { return triangles; }
        public void MarkDynamic() { }
        public void UploadMeshData(bool markNoLongerReadable) { }

        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(vertices[0], Vector3.zero);
            foreach (Vector3 v in vertices) b.Encapsulate(v);
            bounds = b;
        }

        // Face normals summed at each vertex, then normalized.
        public void RecalculateNormals()
        {
            var n = new Vector3[vertices.Length];
            for (int i = 0; i + 2 < triangles.Length; i += 3)
            {
                int a = triangles[i], b = triangles[i + 1], c = triangles[i + 2];
                Vector3 f = Vector3.Cross(vertices[b] - vertices[a], vertices[c] - vertices[a]);
                n[a] += f; n[b] += f; n[c] += f;
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            normals = n;
        }
        /// <summary>
        /// Both bodies are empty: tangents keep whatever was assigned, where Unity's
        /// RecalculateTangents computes them from normals and UVs.
        /// </summary>
        public void RecalculateTangents() { }
        public void Optimize() { }
    }

    public class MeshFilter : Component
    {
        private Mesh m_Mesh;
        public Mesh sharedMesh { get; set; }
        // The object's own copy of the shared mesh, made on first use.
        public Mesh mesh
        {
            get
            {
                if (m_Mesh == null)
                {
                    m_Mesh = sharedMesh == null ? new Mesh() : (Mesh)Object.Instantiate(sharedMesh);
                    sharedMesh = m_Mesh;
                }
                return m_Mesh;
            }
            set { m_Mesh = value; sharedMesh = value; }
        }
    }

    public class Renderer : Component
    {
        private Material[] m_Shared = new Material[0];
        private bool m_Instanced;
        private MaterialPropertyBlock m_Block;

        public bool enabled { get; set; } = true;
        /// <summary>
        /// Visible here means enabled on an active object, where Unity reports whether any camera
        /// currently sees the renderer.
        /// </summary>
        public bool isVisible { get { return enabled && (object)gameObject != null && gameObject.activeInHierarchy; } }
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int lightmapIndex { get; set; } = -1;
        public ReflectionProbeUsage reflectionProbeUsage { get; set; }
        public LightProbeUsage lightProbeUsage { get; set; }
        public bool allowOcclusionWhenDynamic { get; set; } = true;

        // A box of the object's size around its position (nothing is drawn, so there is no mesh to measure).
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }

        public Material sharedMaterial
        {
            get { return m_Shared.Length > 0 ? m_Shared[0] : null; }
            set { if (m_Shared.Length == 0) m_Shared = new Material[1]; m_Shared[0] = value; }
        }
        public Material[] sharedMaterials { get { return (Material[])m_Shared.Clone(); } set { m_Shared = value == null ? new Material[0] : (Material[])value.Clone(); } }

        // The renderer's own copies of its materials, made on first use.
        public Material material
        {
            get
            {
                if (m_Shared.Length == 0) m_Shared = new[] { new Material(Shader.Find("Standard")) };
                MakeInstances();
                return m_Shared[0];
            }
            set { sharedMaterial = value; m_Instanced = true; }
        }
        public Material[] materials
        {
            get { MakeInstances(); return (Material[])m_Shared.Clone(); }
            set { sharedMaterials = value; m_Instanced = true; }
        }

        private void MakeInstances()
        {
            if (m_Instanced) return;
            m_Instanced = true;
            for (int i = 0; i < m_Shared.Length; i++)
                if (m_Shared[i] != null)
                {
                    string n = m_Shared[i].name;
                    m_Shared[i] = new Material(m_Shared[i]) { name = n + " (Instance)" };
                }
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties) { m_Block = properties; }
        public void GetPropertyBlock(MaterialPropertyBlock dest)
        {
            dest.Clear();
            if (m_Block != null) foreach (var p in m_Block.m_Props.m_Values) dest.m_Props.m_Values[p.Key] = p.Value;
        }
        public bool HasPropertyBlock() { return m_Block != null; }
    }

    public class MeshRenderer : Renderer
    {
        public Mesh additionalVertexStreams { get; set; }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform rootBone { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        public bool updateWhenOffscreen { get; set; }
        public Bounds localBounds { get; set; }
        public void BakeMesh(Mesh mesh) { if (sharedMesh != null) { mesh.vertices = sharedMesh.vertices; mesh.triangles = sharedMesh.triangles; } }
        public float GetBlendShapeWeight(int index) { return m_Weights.TryGetValue(index, out float w) ? w : 0f; }
        public void SetBlendShapeWeight(int index, float value) { m_Weights[index] = value; }
        private readonly Dictionary<int, float> m_Weights = new Dictionary<int, float>();
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public Vector2 size { get; set; }
    }

    public class LineRenderer : Renderer
    {
        private Vector3[] m_Positions = new Vector3[0];
        public int positionCount { get { return m_Positions.Length; } set { Array.Resize(ref m_Positions, Math.Max(0, value)); } }
        public bool useWorldSpace { get; set; } = true;
        public bool loop { get; set; }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public AnimationCurve widthCurve { get; set; }
        public Gradient colorGradient { get; set; }

        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
        public Vector3 GetPosition(int index) { return m_Positions[index]; }
        public void SetPositions(Vector3[] positions) { m_Positions = (Vector3[])positions.Clone(); }
        public int GetPositions(Vector3[] positions) { Array.Copy(m_Positions, positions, Math.Min(positions.Length, m_Positions.Length)); return m_Positions.Length; }
        [Obsolete("use positionCount")] public void SetVertexCount(int count) { positionCount = count; }
        [Obsolete("use startWidth/endWidth")] public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        [Obsolete("use startColor/endColor")] public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
    }

    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public bool emitting { get; set; } = true;
        public bool autodestruct { get; set; }
        /// <summary>
        /// Always zero, where Unity counts the points the trail currently holds.
        /// </summary>
        public int positionCount { get { return 0; } }
        public void Clear() { }
    }

    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
    public enum LightShadows { None = 0, Hard = 1, Soft = 2 }

    public sealed class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public float spotAngle { get; set; } = 30f;
        public LightShadows shadows { get; set; }
        public float shadowStrength { get; set; } = 1f;
        public int cullingMask { get; set; } = -1;
    }

    public enum FullScreenMovieControlMode { Full = 0, Minimal = 1, CancelOnInput = 2, Hidden = 3 }
    public enum FullScreenMovieScalingMode { None = 0, AspectFit = 1, AspectFill = 2, Fill = 3 }

    public static class Handheld
    {
        /// <summary>The movies the game asked to play (nothing is shown here).</summary>
        public static readonly List<string> PlayedMovies = new List<string>();
        public static bool PlayFullScreenMovie(string path) { return PlayFullScreenMovie(path, Color.black, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.AspectFit); }
        public static bool PlayFullScreenMovie(string path, Color bgColor) { return PlayFullScreenMovie(path, bgColor, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.AspectFit); }
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return PlayFullScreenMovie(path, bgColor, controlMode, FullScreenMovieScalingMode.AspectFit); }
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            PlayedMovies.Add(path);
            return true;
        }
        public static void Vibrate() { }
        public static void SetActivityIndicatorStyle(int style) { }
        public static void StartActivityIndicator() { }
        public static void StopActivityIndicator() { }
    }

    public static class Graphics
    {
        // Copies the source picture into the destination when both hold pixels; a material's effect is not drawn.
        public static void Blit(Texture source, RenderTexture dest) { Copy(source, dest); }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { Copy(source, dest); }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { Copy(source, dest); }
        public static void Blit(Texture source, Material mat) { }
        public static void Blit(Texture source, Material mat, int pass) { }

        private static void Copy(Texture source, RenderTexture dest)
        {
            if (source == null || dest == null) return;
            dest.m_Source = source;
        }

        public static void DrawMesh(Mesh mesh, Vector3 position, Quaternion rotation, Material material, int layer) { }
        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer) { }
        public static void DrawTexture(Rect screenRect, Texture texture) { }
    }

    public static class GL
    {
        public static bool invertCulling { get; set; }
        public static bool sRGBWrite { get; set; }
        public static bool wireframe { get; set; }
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
        public static void LoadIdentity() { }
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
        public static void Flush() { }
        public static void IssuePluginEvent(IntPtr callback, int eventID) { }
    }

    public static class Gizmos
    {
        // Gizmos show in the editor only: the colour and matrix are kept, nothing is drawn.
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawRay(Ray r) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawIcon(Vector3 center, string name) { }
        public static void DrawIcon(Vector3 center, string name, bool allowScaling) { }
        public static void DrawFrustum(Vector3 center, float fov, float maxRange, float minRange, float aspect) { }
    }

    public enum ShadowQuality { Disable = 0, HardOnly = 1, All = 2 }

    public static class QualitySettings
    {
        private static int s_Level = 2;
        public static string[] names { get; } = { "Low", "Medium", "High" };
        public static int GetQualityLevel() { return s_Level; }
        public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { s_Level = Mathf.Clamp(index, 0, names.Length - 1); }
        public static void IncreaseLevel() { SetQualityLevel(s_Level + 1); }
        public static void DecreaseLevel() { SetQualityLevel(s_Level - 1); }
        public static int vSyncCount { get; set; } = 1;
        public static int antiAliasing { get; set; }
        public static int masterTextureLimit { get; set; }
        public static int pixelLightCount { get; set; } = 4;
        public static ShadowQuality shadows { get; set; } = ShadowQuality.All;
        public static float shadowDistance { get; set; } = 150f;
        public static float lodBias { get; set; } = 1f;
        public static int maximumLODLevel { get; set; }
        public static AnisotropicFiltering anisotropicFiltering { get; set; }
        public static BlendWeights blendWeights { get; set; }
        public static SkinWeights skinWeights { get; set; }
    }

    public enum AnisotropicFiltering { Disable = 0, Enable = 1, ForceEnable = 2 }
    public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }
    public enum SkinWeights { OneBone = 1, TwoBones = 2, FourBones = 4, Unlimited = 255 }
    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
        public static bool fog { get; set; }
        public static Color fogColor { get; set; } = Color.gray;
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static Color ambientLight { get; set; } = Color.gray;
        public static float ambientIntensity { get; set; } = 1f;
        public static Light sun { get; set; }
    }

    public enum OperatingSystemFamily { Other = 0, MacOSX = 1, Windows = 2, Linux = 3 }

    public static class SystemInfo
    {
        public const string unsupportedIdentifier = "n/a";
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
        public static int graphicsMemorySize { get { return 1024; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
        public static int processorFrequency { get { return 0; } }
        public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
        /// <summary>
        /// Fixed at Linux whatever machine runs the program, where Unity reports the real operating
        /// system family; graphicsMemorySize and processorFrequency below are likewise fixed
        /// numbers, not read from the hardware.
        /// </summary>
        public static OperatingSystemFamily operatingSystemFamily { get { return OperatingSystemFamily.Linux; } }
        public static string deviceModel { get { return "PC"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        /// <summary>The device's id; the player sets it (a fixed value per install), or it is made from the machine name.</summary>
        public static string deviceUniqueIdentifier { get; set; } = Environment.MachineName.ToLowerInvariant();
        public static string graphicsDeviceName { get { return "none"; } }
        public static string graphicsDeviceVendor { get { return "none"; } }
        public static string graphicsDeviceVersion { get { return "none"; } }
        public static int graphicsDeviceID { get { return 0; } }
        public static int graphicsShaderLevel { get { return 50; } }
        public static int maxTextureSize { get { return 8192; } }
        public static bool supportsImageEffects { get { return true; } }
        public static bool supportsRenderTextures { get { return true; } }
        public static bool supportsShadows { get { return true; } }
        public static bool supportsInstancing { get { return true; } }
        public static bool supportsVibration { get { return false; } }
        public static bool supportsAccelerometer { get { return false; } }
        public static bool supportsGyroscope { get { return false; } }
        public static bool supportsLocationService { get { return false; } }
        public static int supportedRenderTargetCount { get { return 8; } }
        public static float batteryLevel { get { return -1f; } }
        /// <summary>
        /// Every format is reported as supported, where Unity asks the graphics device and answers
        /// false for formats it cannot use.
        /// </summary>
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return true; }
        public static bool SupportsTextureFormat(TextureFormat format) { return true; }
    }

    public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }
}
