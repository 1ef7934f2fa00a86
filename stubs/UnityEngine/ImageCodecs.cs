// Stand-in for the Unity engine (not Unity itself): the picture files a Texture2D reads and writes.
// PNG: decode (8-bit grey, grey+alpha, RGB, RGBA, palette; not interlaced) and encode (RGBA).
// JPEG: the size is read from the frame header; encode is baseline JPEG (4:4:4, the standard tables).
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    internal static class ImageCodecs
    {
        private static readonly byte[] PngSig = { 137, 80, 78, 71, 13, 10, 26, 10 };

        // ---- PNG ----

        internal static bool DecodePng(byte[] data, out int width, out int height, out Color32[] pixels)
        {
            width = height = 0; pixels = null;
            if (data.Length < 8) return false;
            for (int i = 0; i < 8; i++) if (data[i] != PngSig[i]) return false;
            int pos = 8, bitDepth = 0, colorType = 0, interlace = 0;
            byte[] palette = null, trns = null;
            var idat = new MemoryStream();
            while (pos + 8 <= data.Length)
            {
                int len = (data[pos] << 24) | (data[pos + 1] << 16) | (data[pos + 2] << 8) | data[pos + 3];
                string type = System.Text.Encoding.ASCII.GetString(data, pos + 4, 4);
                int body = pos + 8;
                if (body + len > data.Length) return false;
                if (type == "IHDR")
                {
                    width = (data[body] << 24) | (data[body + 1] << 16) | (data[body + 2] << 8) | data[body + 3];
                    height = (data[body + 4] << 24) | (data[body + 5] << 16) | (data[body + 6] << 8) | data[body + 7];
                    bitDepth = data[body + 8]; colorType = data[body + 9]; interlace = data[body + 12];
                }
                else if (type == "PLTE") { palette = new byte[len]; Array.Copy(data, body, palette, 0, len); }
                else if (type == "tRNS") { trns = new byte[len]; Array.Copy(data, body, trns, 0, len); }
                else if (type == "IDAT") idat.Write(data, body, len);
                else if (type == "IEND") break;
                pos = body + len + 4;
            }
            // A bit depth other than 8, or an interlaced file, makes this stub return false with
            // no pixels, whereas Unity's LoadImage also reads such standard PNG files.
            if (width <= 0 || height <= 0 || bitDepth != 8 || interlace != 0) return false;
            int channels;
            switch (colorType) { case 0: channels = 1; break; case 2: channels = 3; break; case 3: channels = 1; break; case 4: channels = 2; break; case 6: channels = 4; break; default: return false; }
            int stride = width * channels;
            byte[] raw;
            idat.Position = 0;
            using (var z = new ZLibStream(idat, CompressionMode.Decompress))
            using (var ms = new MemoryStream())
            {
                z.CopyTo(ms);
                raw = ms.ToArray();
            }
            if (raw.Length < (stride + 1) * height) return false;
            var cur = new byte[stride];
            var prev = new byte[stride];
            pixels = new Color32[width * height];
            for (int y = 0; y < height; y++)
            {
                int off = y * (stride + 1);
                byte filter = raw[off];
                for (int x = 0; x < stride; x++)
                {
                    int a = x >= channels ? cur[x - channels] : 0, b = prev[x], c = x >= channels ? prev[x - channels] : 0;
                    int v = raw[off + 1 + x];
                    switch (filter)
                    {
                        case 1: v += a; break;
                        case 2: v += b; break;
                        case 3: v += (a + b) >> 1; break;
                        case 4:
                            int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
                            v += (pa <= pb && pa <= pc) ? a : (pb <= pc ? b : c);
                            break;
                    }
                    cur[x] = (byte)v;
                }
                // PNG rows run top to bottom; the texture's rows bottom to top.
                int row = (height - 1 - y) * width;
                for (int x = 0; x < width; x++)
                {
                    int i = x * channels;
                    Color32 px;
                    switch (colorType)
                    {
                        case 0: px = new Color32(cur[i], cur[i], cur[i], 255); break;
                        case 2: px = new Color32(cur[i], cur[i + 1], cur[i + 2], 255); break;
                        case 3:
                            int k = cur[i];
                            px = palette != null && k * 3 + 2 < palette.Length
                                ? new Color32(palette[k * 3], palette[k * 3 + 1], palette[k * 3 + 2], trns != null && k < trns.Length ? trns[k] : (byte)255)
                                : new Color32(0, 0, 0, 255);
                            break;
                        case 4: px = new Color32(cur[i], cur[i], cur[i], cur[i + 1]); break;
                        default: px = new Color32(cur[i], cur[i + 1], cur[i + 2], cur[i + 3]); break;
                    }
                    pixels[row + x] = px;
                }
                var t = prev; prev = cur; cur = t;
            }
            return true;
        }

        internal static byte[] EncodePng(int width, int height, Color32[] pixels)
        {
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    Color32 p = pixels[y * width + x];
                    raw.WriteByte(p.r); raw.WriteByte(p.g); raw.WriteByte(p.b); raw.WriteByte(p.a);
                }
            }
            var comp = new MemoryStream();
            using (var z = new ZLibStream(comp, CompressionLevel.Optimal, true)) { raw.Position = 0; raw.CopyTo(z); }
            var o = new MemoryStream();
            o.Write(PngSig, 0, 8);
            var ihdr = new byte[13];
            PutInt(ihdr, 0, width); PutInt(ihdr, 4, height);
            // The file is always 8-bit RGBA (colour type 6) here, whereas Unity's EncodeToPNG
            // writes no alpha channel for an RGB24 texture and greyscale for single-channel red
            // formats.
            ihdr[8] = 8; ihdr[9] = 6;
            Chunk(o, "IHDR", ihdr);
            Chunk(o, "IDAT", comp.ToArray());
            Chunk(o, "IEND", new byte[0]);
            return o.ToArray();
        }

        private static void PutInt(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

        private static void Chunk(Stream o, string type, byte[] body)
        {
            var head = new byte[8];
            PutInt(head, 0, body.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            o.Write(head, 0, 8);
            o.Write(body, 0, body.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8; i++) crc = Crc(crc, head[i]);
            foreach (byte b in body) crc = Crc(crc, b);
            crc ^= 0xFFFFFFFF;
            var t = new byte[4];
            PutInt(t, 0, (int)crc);
            o.Write(t, 0, 4);
        }

        private static uint Crc(uint crc, byte b)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            return crc;
        }

        // ---- JPEG ----

        internal static bool JpegSize(byte[] d, out int width, out int height)
        {
            width = height = 0;
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
            int p = 2;
            while (p + 9 < d.Length)
            {
                if (d[p] != 0xFF) { p++; continue; }
                byte m = d[p + 1];
                if (m == 0xD8 || (m >= 0xD0 && m <= 0xD7) || m == 0x01 || m == 0xFF) { p += m == 0xFF ? 1 : 2; continue; }
                int len = (d[p + 2] << 8) | d[p + 3];
                if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                {
                    height = (d[p + 5] << 8) | d[p + 6];
                    width = (d[p + 7] << 8) | d[p + 8];
                    return width > 0 && height > 0;
                }
                p += 2 + len;
            }
            return false;
        }

        private static readonly int[] Zig = {
            0, 1, 8, 16, 9, 2, 3, 10, 17, 24, 32, 25, 18, 11, 4, 5, 12, 19, 26, 33, 40, 48, 41, 34, 27, 20, 13, 6, 7, 14, 21, 28,
            35, 42, 49, 56, 57, 50, 43, 36, 29, 22, 15, 23, 30, 37, 44, 51, 58, 59, 52, 45, 38, 31, 39, 46, 53, 60, 61, 54, 47, 55, 62, 63 };
        private static readonly int[] LumQ = {
            16, 11, 10, 16, 24, 40, 51, 61, 12, 12, 14, 19, 26, 58, 60, 55, 14, 13, 16, 24, 40, 57, 69, 56, 14, 17, 22, 29, 51, 87, 80, 62,
            18, 22, 37, 56, 68, 109, 103, 77, 24, 35, 55, 64, 81, 104, 113, 92, 49, 64, 78, 87, 103, 121, 120, 101, 72, 92, 95, 98, 112, 100, 103, 99 };
        private static readonly int[] ChrQ = {
            17, 18, 24, 47, 99, 99, 99, 99, 18, 21, 26, 66, 99, 99, 99, 99, 24, 26, 56, 99, 99, 99, 99, 99, 47, 66, 99, 99, 99, 99, 99, 99,
            99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99 };
        private static readonly byte[] DcLumBits = { 0, 1, 5, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0 };
        private static readonly byte[] DcChrBits = { 0, 3, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0 };
        private static readonly byte[] DcVals = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
        private static readonly byte[] AcLumBits = { 0, 2, 1, 3, 3, 2, 4, 3, 5, 5, 4, 4, 0, 0, 1, 0x7d };
        private static readonly byte[] AcLumVals = {
            0x01, 0x02, 0x03, 0x00, 0x04, 0x11, 0x05, 0x12, 0x21, 0x31, 0x41, 0x06, 0x13, 0x51, 0x61, 0x07, 0x22, 0x71, 0x14, 0x32, 0x81, 0x91, 0xa1, 0x08,
            0x23, 0x42, 0xb1, 0xc1, 0x15, 0x52, 0xd1, 0xf0, 0x24, 0x33, 0x62, 0x72, 0x82, 0x09, 0x0a, 0x16, 0x17, 0x18, 0x19, 0x1a, 0x25, 0x26, 0x27, 0x28,
            0x29, 0x2a, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39, 0x3a, 0x43, 0x44, 0x45, 0x46, 0x47, 0x48, 0x49, 0x4a, 0x53, 0x54, 0x55, 0x56, 0x57, 0x58, 0x59,
            0x5a, 0x63, 0x64, 0x65, 0x66, 0x67, 0x68, 0x69, 0x6a, 0x73, 0x74, 0x75, 0x76, 0x77, 0x78, 0x79, 0x7a, 0x83, 0x84, 0x85, 0x86, 0x87, 0x88, 0x89,
            0x8a, 0x92, 0x93, 0x94, 0x95, 0x96, 0x97, 0x98, 0x99, 0x9a, 0xa2, 0xa3, 0xa4, 0xa5, 0xa6, 0xa7, 0xa8, 0xa9, 0xaa, 0xb2, 0xb3, 0xb4, 0xb5, 0xb6,
            0xb7, 0xb8, 0xb9, 0xba, 0xc2, 0xc3, 0xc4, 0xc5, 0xc6, 0xc7, 0xc8, 0xc9, 0xca, 0xd2, 0xd3, 0xd4, 0xd5, 0xd6, 0xd7, 0xd8, 0xd9, 0xda, 0xe1, 0xe2,
            0xe3, 0xe4, 0xe5, 0xe6, 0xe7, 0xe8, 0xe9, 0xea, 0xf1, 0xf2, 0xf3, 0xf4, 0xf5, 0xf6, 0xf7, 0xf8, 0xf9, 0xfa };
        private static readonly byte[] AcChrBits = { 0, 2, 1, 2, 4, 4, 3, 4, 7, 5, 4, 4, 0, 1, 2, 0x77 };
        private static readonly byte[] AcChrVals = {
            0x00, 0x01, 0x02, 0x03, 0x11, 0x04, 0x05, 0x21, 0x31, 0x06, 0x12, 0x41, 0x51, 0x07, 0x61, 0x71, 0x13, 0x22, 0x32, 0x81, 0x08, 0x14, 0x42, 0x91,
            0xa1, 0xb1, 0xc1, 0x09, 0x23, 0x33, 0x52, 0xf0, 0x15, 0x62, 0x72, 0xd1, 0x0a, 0x16, 0x24, 0x34, 0xe1, 0x25, 0xf1, 0x17, 0x18, 0x19, 0x1a, 0x26,
            0x27, 0x28, 0x29, 0x2a, 0x35, 0x36, 0x37, 0x38, 0x39, 0x3a, 0x43, 0x44, 0x45, 0x46, 0x47, 0x48, 0x49, 0x4a, 0x53, 0x54, 0x55, 0x56, 0x57, 0x58,
            0x59, 0x5a, 0x63, 0x64, 0x65, 0x66, 0x67, 0x68, 0x69, 0x6a, 0x73, 0x74, 0x75, 0x76, 0x77, 0x78, 0x79, 0x7a, 0x82, 0x83, 0x84, 0x85, 0x86, 0x87,
            0x88, 0x89, 0x8a, 0x92, 0x93, 0x94, 0x95, 0x96, 0x97, 0x98, 0x99, 0x9a, 0xa2, 0xa3, 0xa4, 0xa5, 0xa6, 0xa7, 0xa8, 0xa9, 0xaa, 0xb2, 0xb3, 0xb4,
            0xb5, 0xb6, 0xb7, 0xb8, 0xb9, 0xba, 0xc2, 0xc3, 0xc4, 0xc5, 0xc6, 0xc7, 0xc8, 0xc9, 0xca, 0xd2, 0xd3, 0xd4, 0xd5, 0xd6, 0xd7, 0xd8, 0xd9, 0xda,
            0xe2, 0xe3, 0xe4, 0xe5, 0xe6, 0xe7, 0xe8, 0xe9, 0xea, 0xf2, 0xf3, 0xf4, 0xf5, 0xf6, 0xf7, 0xf8, 0xf9, 0xfa };

        private sealed class BitWriter
        {
            public readonly MemoryStream Out = new MemoryStream();
            private int m_Acc, m_Bits;
            public void Put(int code, int len)
            {
                for (int i = len - 1; i >= 0; i--)
                {
                    m_Acc = (m_Acc << 1) | ((code >> i) & 1);
                    if (++m_Bits == 8) { Out.WriteByte((byte)m_Acc); if (m_Acc == 0xFF) Out.WriteByte(0); m_Acc = 0; m_Bits = 0; }
                }
            }
            public void Flush() { while (m_Bits != 0) Put(1, 1); }
        }

        private static void BuildCodes(byte[] bits, byte[] vals, int[] code, int[] size)
        {
            int c = 0, k = 0;
            for (int l = 1; l <= 16; l++)
            {
                for (int i = 0; i < bits[l - 1]; i++) { code[vals[k]] = c; size[vals[k]] = l; c++; k++; }
                c <<= 1;
            }
        }

        private static int[] Scale(int[] q, int quality)
        {
            quality = Mathf.Clamp(quality, 1, 100);
            int s = quality < 50 ? 5000 / quality : 200 - quality * 2;
            var r = new int[64];
            for (int i = 0; i < 64; i++) r[i] = Mathf.Clamp((q[i] * s + 50) / 100, 1, 255);
            return r;
        }

        internal static byte[] EncodeJpeg(int width, int height, Color32[] pixels, int quality)
        {
            int[] ql = Scale(LumQ, quality), qc = Scale(ChrQ, quality);
            var dcC = new[] { new int[256], new int[256] }; var dcS = new[] { new int[256], new int[256] };
            var acC = new[] { new int[256], new int[256] }; var acS = new[] { new int[256], new int[256] };
            BuildCodes(DcLumBits, DcVals, dcC[0], dcS[0]); BuildCodes(DcChrBits, DcVals, dcC[1], dcS[1]);
            BuildCodes(AcLumBits, AcLumVals, acC[0], acS[0]); BuildCodes(AcChrBits, AcChrVals, acC[1], acS[1]);

            var o = new MemoryStream();
            void W(params byte[] b) { o.Write(b, 0, b.Length); }
            W(0xFF, 0xD8);
            W(0xFF, 0xE0, 0, 16, (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0);
            for (int t = 0; t < 2; t++)
            {
                W(0xFF, 0xDB, 0, 67, (byte)t);
                int[] q = t == 0 ? ql : qc;
                for (int i = 0; i < 64; i++) o.WriteByte((byte)q[Zig[i]]);
            }
            W(0xFF, 0xC0, 0, 17, 8, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width, 3, 1, 0x11, 0, 2, 0x11, 1, 3, 0x11, 1);
            void Dht(int cls, int id, byte[] bits, byte[] vals)
            {
                int len = 3 + 16 + vals.Length;
                W(0xFF, 0xC4, (byte)(len >> 8), (byte)len, (byte)((cls << 4) | id));
                o.Write(bits, 0, 16); o.Write(vals, 0, vals.Length);
            }
            Dht(0, 0, DcLumBits, DcVals); Dht(1, 0, AcLumBits, AcLumVals); Dht(0, 1, DcChrBits, DcVals); Dht(1, 1, AcChrBits, AcChrVals);
            W(0xFF, 0xDA, 0, 12, 3, 1, 0x00, 2, 0x11, 3, 0x11, 0, 63, 0);

            var bw = new BitWriter();
            var prevDc = new int[3];
            var block = new float[64];
            for (int by = 0; by < height; by += 8)
                for (int bx = 0; bx < width; bx += 8)
                    for (int comp = 0; comp < 3; comp++)
                    {
                        for (int y = 0; y < 8; y++)
                            for (int x = 0; x < 8; x++)
                            {
                                int px = Math.Min(bx + x, width - 1), py = Math.Min(by + y, height - 1);
                                Color32 c = pixels[(height - 1 - py) * width + px];
                                float v = comp == 0 ? 0.299f * c.r + 0.587f * c.g + 0.114f * c.b
                                        : comp == 1 ? -0.1687f * c.r - 0.3313f * c.g + 0.5f * c.b + 128f
                                        : 0.5f * c.r - 0.4187f * c.g - 0.0813f * c.b + 128f;
                                block[y * 8 + x] = v - 128f;
                            }
                        int t = comp == 0 ? 0 : 1;
                        int[] q = t == 0 ? ql : qc;
                        var coef = new int[64];
                        for (int v = 0; v < 8; v++)
                            for (int u = 0; u < 8; u++)
                            {
                                double s = 0;
                                for (int y = 0; y < 8; y++)
                                    for (int x = 0; x < 8; x++)
                                        s += block[y * 8 + x] * Math.Cos((2 * x + 1) * u * Math.PI / 16) * Math.Cos((2 * y + 1) * v * Math.PI / 16);
                                double cu = u == 0 ? Math.Sqrt(0.5) : 1, cv = v == 0 ? Math.Sqrt(0.5) : 1;
                                coef[v * 8 + u] = (int)Math.Round(0.25 * cu * cv * s / q[v * 8 + u]);
                            }
                        int dc = coef[0], diff = dc - prevDc[comp];
                        prevDc[comp] = dc;
                        int cat = Category(diff);
                        bw.Put(dcC[t][cat], dcS[t][cat]);
                        if (cat > 0) bw.Put(diff < 0 ? diff + (1 << cat) - 1 : diff, cat);
                        int run = 0;
                        for (int i = 1; i < 64; i++)
                        {
                            int a = coef[Zig[i]];
                            if (a == 0) { run++; continue; }
                            while (run > 15) { bw.Put(acC[t][0xF0], acS[t][0xF0]); run -= 16; }
                            int ca = Category(a);
                            int sym = (run << 4) | ca;
                            bw.Put(acC[t][sym], acS[t][sym]);
                            bw.Put(a < 0 ? a + (1 << ca) - 1 : a, ca);
                            run = 0;
                        }
                        if (run > 0) bw.Put(acC[t][0], acS[t][0]);
                    }
            bw.Flush();
            bw.Out.Position = 0;
            bw.Out.CopyTo(o);
            W(0xFF, 0xD9);
            return o.ToArray();
        }

        private static int Category(int v)
        {
            v = Math.Abs(v);
            int n = 0;
            while (v > 0) { n++; v >>= 1; }
            return n;
        }
    }
}
