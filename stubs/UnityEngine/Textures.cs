// Stand-in for the Unity engine (not Unity itself): textures, render textures, sprites and fonts.
// A Texture2D keeps real pixels: PNG files load and save (ImageCodecs.cs), a JPEG's size is read;
// reading the screen gives black, as nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12,
        RGBA4444 = 13, BGRA32 = 14, RHalf = 15, RGHalf = 16, RGBAHalf = 17, RFloat = 18, RGFloat = 19, RGBAFloat = 20,
        PVRTC_RGB2 = 30, PVRTC_RGBA2 = 31, PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33, ETC_RGB4 = 34, ETC2_RGB = 45, ETC2_RGBA8 = 47,
        ASTC_4x4 = 48, ASTC_6x6 = 50, ASTC_8x8 = 51,
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7,
        ARGB2101010 = 8, DefaultHDR = 9, ARGBFloat = 11, RGFloat = 12, RGHalf = 13, RFloat = 14, RHalf = 15, R8 = 16,
    }

    public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }

    public class Texture : Object
    {
        protected int m_Width, m_Height;

        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;
        public int anisoLevel { get; set; } = 1;
        public float mipMapBias { get; set; }
        /// <summary>
        /// Fixed at 1 in this stub, even when mipChain is asked for, whereas Unity counts the
        /// levels of the chain.
        /// </summary>
        public int mipmapCount { get { return 1; } }
        public Vector2 texelSize { get { return new Vector2(m_Width > 0 ? 1f / m_Width : 0f, m_Height > 0 ? 1f / m_Height : 0f); } }
        /// <summary>
        /// Always zero here, as nothing is made on the GPU, whereas Unity returns the native
        /// texture handle.
        /// </summary>
        public IntPtr GetNativeTexturePtr() { return IntPtr.Zero; }
    }

    public sealed class Texture2D : Texture
    {
        private Color32[] m_Pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height, format, mipChain, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain, bool linear)
        {
            m_Width = Math.Max(0, width);
            m_Height = Math.Max(0, height);
            this.format = format;
            m_Pixels = new Color32[m_Width * m_Height];
        }

        public TextureFormat format { get; private set; }
        public bool isReadable { get { return true; } }
        public bool alphaIsTransparency { get; set; }

        /// <summary>
        /// Each read makes a new 4x4 texture in this stub, whereas Unity hands back one shared
        /// built-in texture.
        /// </summary>
        public static Texture2D whiteTexture { get { var t = new Texture2D(4, 4) { name = "white" }; t.Fill(Color.white); return t; } }
        public static Texture2D blackTexture { get { var t = new Texture2D(4, 4) { name = "black" }; t.Fill(new Color(0f, 0f, 0f, 0f)); return t; } }

        internal void Fill(Color c)
        {
            Color32 c32 = c;
            for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = c32;
        }

        // Pixels are stored bottom row first, as the engine does.
        public Color GetPixel(int x, int y)
        {
            if (m_Width == 0 || m_Height == 0) return Color.clear;
            // Out-of-range coordinates are always clamped here, ignoring wrapMode, whereas Unity
            // repeats them under Repeat.
            x = Mathf.Clamp(x, 0, m_Width - 1);
            y = Mathf.Clamp(y, 0, m_Height - 1);
            return m_Pixels[y * m_Width + x];
        }
        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
            m_Pixels[y * m_Width + x] = color;
        }
        /// <summary>
        /// No filtering in this stub, only the nearest pixel: u = 0.5 on a width of 4 reads x = 2,
        /// whereas Unity blends the neighbouring pixels.
        /// </summary>
        public Color GetPixelBilinear(float u, float v) { return GetPixel((int)(u * m_Width), (int)(v * m_Height)); }
        public Color[] GetPixels() { var r = new Color[m_Pixels.Length]; for (int i = 0; i < r.Length; i++) r[i] = m_Pixels[i]; return r; }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var r = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++) for (int i = 0; i < blockWidth; i++) r[j * blockWidth + i] = GetPixel(x + i, y + j);
            return r;
        }
        public Color32[] GetPixels32() { return (Color32[])m_Pixels.Clone(); }
        public void SetPixels(Color[] colors) { for (int i = 0; i < Math.Min(colors.Length, m_Pixels.Length); i++) m_Pixels[i] = colors[i]; }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++) for (int i = 0; i < blockWidth; i++) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
        }
        public void SetPixels32(Color32[] colors) { Array.Copy(colors, m_Pixels, Math.Min(colors.Length, m_Pixels.Length)); }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        /// <summary>
        /// The makeNoLongerReadable argument is ignored here, so isReadable stays true, whereas
        /// Unity drops the CPU copy.
        /// </summary>
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        /// <summary>
        /// Does nothing in this stub: the format and pixels stay as they were.
        /// </summary>
        public void Compress(bool highQuality) { }

        public bool Resize(int width, int height)
        {
            m_Width = width; m_Height = height;
            m_Pixels = new Color32[width * height];
            return true;
        }
        public bool Resize(int width, int height, TextureFormat format, bool hasMipMap) { this.format = format; return Resize(width, height); }

        // Reads from the screen, which holds nothing drawn: the block becomes black.
        public void ReadPixels(Rect source, int destX, int destY) { ReadPixels(source, destX, destY, false); }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            for (int j = 0; j < (int)source.height; j++)
                for (int i = 0; i < (int)source.width; i++) SetPixel(destX + i, destY + j, Color.black);
        }

        // Loads a PNG (pixels) or a JPEG (its size; pixels grey); false for anything else.
        public bool LoadImage(byte[] data) { return LoadImage(data, false); }
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            if (data == null) return false;
            if (ImageCodecs.DecodePng(data, out int w, out int h, out Color32[] px))
            {
                m_Width = w; m_Height = h; m_Pixels = px; format = TextureFormat.RGBA32;
                return true;
            }
            if (ImageCodecs.JpegSize(data, out w, out h))
            {
                m_Width = w; m_Height = h; m_Pixels = new Color32[w * h]; format = TextureFormat.RGB24;
                Fill(Color.gray);
                return true;
            }
            return false;
        }
        public void LoadRawTextureData(byte[] data)
        {
            // Always reads 4 bytes per pixel, whatever the format, and stops where the data runs
            // short, whereas Unity throws on too little data.
            for (int i = 0; i < m_Pixels.Length && i * 4 + 3 < data.Length; i++)
                m_Pixels[i] = new Color32(data[i * 4], data[i * 4 + 1], data[i * 4 + 2], data[i * 4 + 3]);
        }
        public byte[] GetRawTextureData()
        {
            var b = new byte[m_Pixels.Length * 4];
            for (int i = 0; i < m_Pixels.Length; i++) { b[i * 4] = m_Pixels[i].r; b[i * 4 + 1] = m_Pixels[i].g; b[i * 4 + 2] = m_Pixels[i].b; b[i * 4 + 3] = m_Pixels[i].a; }
            return b;
        }
        public byte[] EncodeToPNG() { return ImageCodecs.EncodePng(m_Width, m_Height, m_Pixels); }
        public byte[] EncodeToJPG() { return EncodeToJPG(75); }
        public byte[] EncodeToJPG(int quality) { return ImageCodecs.EncodeJpeg(m_Width, m_Height, m_Pixels, quality); }

        internal override Object CloneObject()
        {
            var t = new Texture2D(m_Width, m_Height, format, false);
            t.m_Pixels = (Color32[])m_Pixels.Clone();
            return t;
        }
    }

    public class RenderTexture : Texture
    {
        private static readonly List<RenderTexture> s_Pool = new List<RenderTexture>();
        internal Texture m_Source;

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            m_Width = width; m_Height = height; this.depth = depth; this.format = format;
        }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite) : this(width, height, depth, format) { }

        public static RenderTexture active { get; set; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public bool useMipMap { get; set; }
        public bool autoGenerateMips { get; set; } = true;
        public bool enableRandomWrite { get; set; }
        private bool m_Created;

        public bool Create() { m_Created = true; return true; }
        public void Release() { m_Created = false; }
        public bool IsCreated() { return m_Created; }
        public void DiscardContents() { m_Source = null; }
        public void MarkRestoreExpected() { }

        // A pooled render texture of that size, made when none is free.
        public static RenderTexture GetTemporary(int width, int height) { return GetTemporary(width, height, 0, RenderTextureFormat.Default); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return GetTemporary(width, height, depthBuffer, RenderTextureFormat.Default); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
        {
            foreach (RenderTexture rt in s_Pool)
                if (rt.width == width && rt.height == height && rt.depth == depthBuffer && rt.format == format)
                {
                    s_Pool.Remove(rt);
                    return rt;
                }
            return new RenderTexture(width, height, depthBuffer, format) { name = "TempBuffer" };
        }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite) { return GetTemporary(width, height, depthBuffer, format); }
        public static void ReleaseTemporary(RenderTexture temp)
        {
            if (temp != null && !s_Pool.Contains(temp)) s_Pool.Add(temp);
        }
    }

    public enum SpriteMeshType { FullRect = 0, Tight = 1 }
    public enum SpritePackingMode { Tight = 0, Rectangle = 1 }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get { return rect; } }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Vector4 border { get; private set; }
        public bool packed { get { return false; } }
        /// <summary>
        /// Centred at zero in this stub whatever the pivot, whereas Unity offsets the bounds by the
        /// pivot.
        /// </summary>
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f)); } }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight, Vector4.zero);
        }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
        {
            return new Sprite
            {
                texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                pixelsPerUnit = pixelsPerUnit, border = border, name = texture == null ? "" : texture.name,
            };
        }
    }

    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public struct CharacterInfo
    {
        public int index;
        public int size;
        public FontStyle style;
        public int advance { get; set; }
        public int glyphWidth { get; set; }
        public int glyphHeight { get; set; }
    }

    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }

        public Material material { get; set; }
        public string[] fontNames { get; set; } = new string[0];
        public bool dynamic { get { return true; } }
        public int fontSize { get; set; } = 16;
        public int ascent { get { return fontSize; } }
        public int lineHeight { get { return fontSize + fontSize / 4; } }

        public static event Action<Font> textureRebuilt;

        /// <summary>
        /// True for every character here, whereas Unity checks the font's glyphs.
        /// </summary>
        public bool HasCharacter(char c) { return true; }
        public void RequestCharactersInTexture(string characters) { }
        public void RequestCharactersInTexture(string characters, int size) { }
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }

        // Every glyph is taken as a fixed-width box: half the size wide, the size high.
        public bool GetCharacterInfo(char ch, out CharacterInfo info) { return GetCharacterInfo(ch, out info, fontSize, FontStyle.Normal); }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size) { return GetCharacterInfo(ch, out info, size, FontStyle.Normal); }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            int s = size > 0 ? size : fontSize;
            // Succeeds even for characters that were never requested, whereas Unity returns false
            // for them: at size 16, 'A' gets advance 8, and a character at 0x1100 or above gets
            // 16.
            info = new CharacterInfo { index = ch, size = s, style = style, advance = ch < 0x1100 ? s / 2 : s, glyphWidth = ch < 0x1100 ? s / 2 : s, glyphHeight = s };
            return true;
        }

        internal static void RaiseRebuilt(Font f) { textureRebuilt?.Invoke(f); }
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) { return new Font(fontname) { fontSize = size }; }
        /// <summary>
        /// Always empty in this stub, whereas Unity lists the fonts installed on the system.
        /// </summary>
        public static string[] GetOSInstalledFontNames() { return new string[0]; }
    }
}
