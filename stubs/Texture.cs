// Engine stand-in: textures keep real pixels; PNG encode/decode is real (zlib via System.IO.Compression)
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Texture2D keeps real pixels in memory, quantized to 8 bits per channel on each write, and
    /// reads and writes PNG itself using zlib and a CRC-32 table.
    /// </summary>
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, ETC_RGB4 = 34 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

    public class Texture : Object
    {
        internal int w, h;
        public virtual int width => w;
        public virtual int height => h;
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;
        public int anisoLevel { get; set; } = 1;
    }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// The depth argument is ignored and nothing is allocated, unlike Unity, which creates a
        /// render target with a depth buffer of that size.
        /// </summary>
        public RenderTexture(int width, int height, int depth) { w = width; h = height; }
        public static RenderTexture active { get; set; }
    }

    public class Texture2D : Texture
    {
        // Row 0 is the bottom row. Values are held at the format's 8-bit precision (formats without alpha read a = 1).
        Color[] px;
        public TextureFormat format { get; private set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        // A new texture's contents are undefined in Unity; here they start clear (0,0,0,0), deterministically.
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { Init(width, height, format); }

        void Init(int width, int height, TextureFormat f)
        {
            if (width < 0 || height < 0) throw new ArgumentException("Texture size must not be negative");
            w = width; h = height; format = f; px = new Color[w * h];
            Color c = Q(new Color(0, 0, 0, 0));
            for (int i = 0; i < px.Length; i++) px[i] = c;
        }

        static byte B(float v) => v >= 1f ? (byte)255 : v > 0f ? (byte)(v * 255f + 0.5f) : (byte)0;
        Color Q(Color c) => new Color(B(c.r) / 255f, B(c.g) / 255f, B(c.b) / 255f,
            format == TextureFormat.RGB24 || format == TextureFormat.ETC_RGB4 ? 1f : B(c.a) / 255f);

        // Out-of-range coordinates are clamped or repeated according to wrapMode, as Unity documents.
        int Wrap(int v, int n) => wrapMode == TextureWrapMode.Clamp ? Math.Clamp(v, 0, n - 1) : ((v % n) + n) % n;
        public Color GetPixel(int x, int y) => w == 0 || h == 0 ? new Color(0, 0, 0, 0) : px[Wrap(y, h) * w + Wrap(x, w)];
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < w && y < h) px[y * w + x] = Q(color); }

        public Color[] GetPixels() => (Color[])px.Clone();
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            CheckBlock(x, y, blockWidth, blockHeight);
            var r = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++) Array.Copy(px, (y + j) * w + x, r, j * blockWidth, blockWidth);
            return r;
        }
        public Color32[] GetPixels32()
        {
            var r = new Color32[px.Length];
            for (int i = 0; i < px.Length; i++) r[i] = new Color32 { r = B(px[i].r), g = B(px[i].g), b = B(px[i].b), a = B(px[i].a) };
            return r;
        }
        public void SetPixels(Color[] colors) => SetPixels(0, 0, w, h, colors);
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            CheckBlock(x, y, blockWidth, blockHeight);
            if (colors == null || colors.Length < blockWidth * blockHeight) throw new ArgumentException("Array size must be at least width*height");
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) px[(y + j) * w + x + i] = Q(colors[j * blockWidth + i]);
        }
        public void SetPixels32(Color32[] colors)
        {
            if (colors == null || colors.Length < px.Length) throw new ArgumentException("Array size must be at least width*height");
            for (int i = 0; i < px.Length; i++) px[i] = Q(new Color(colors[i].r / 255f, colors[i].g / 255f, colors[i].b / 255f, colors[i].a / 255f));
        }
        void CheckBlock(int x, int y, int bw, int bh)
        {
            if (x < 0 || y < 0 || bw < 0 || bh < 0 || x + bw > w || y + bh > h) throw new ArgumentException("Texture rectangle is out of bounds");
        }

        /// <summary>
        /// All three Apply overloads do nothing, unlike Unity, which uploads the changed pixels to
        /// the GPU and, when makeNoLongerReadable is true, drops the CPU copy.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

        // Unity leaves the contents undefined after Resize; here they are clear.
        public bool Resize(int width, int height) { Init(width, height, format); return true; }
        /// <summary>
        /// hasMipMap is ignored here, as the constructor ignores mipmap.
        /// </summary>
        public bool Resize(int width, int height, TextureFormat format, bool hasMipMap) { Init(width, height, format); return true; }

        // The stand-in renders nothing: whatever RenderTexture.active (or the screen) holds reads as opaque black.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            int x1 = Math.Min(w, destX + (int)source.width), y1 = Math.Min(h, destY + (int)source.height);
            Color c = Q(new Color(0, 0, 0, 1));
            for (int y = Math.Max(0, destY); y < y1; y++)
                for (int x = Math.Max(0, destX); x < x1; x++) px[y * w + x] = c;
        }

        static Texture2D white, black;
        public static Texture2D whiteTexture => white ??= Filled("UnityWhite", new Color(1, 1, 1, 1));
        public static Texture2D blackTexture => black ??= Filled("UnityBlack", new Color(0, 0, 0, 1));
        static Texture2D Filled(string name, Color c)
        {
            var t = new Texture2D(4, 4) { name = name };
            for (int i = 0; i < t.px.Length; i++) t.px[i] = c;
            return t;
        }

        internal static Texture2D Placeholder(string name) => new Texture2D(2, 2) { name = name };
        // Undecodable data gives the blank placeholder.
        internal static Texture2D FromPng(string name, byte[] data)
        {
            var t = Placeholder(name);
            t.LoadImage(data);
            return t;
        }

        // ---- PNG ----
        static readonly byte[] Sig = { 137, 80, 78, 71, 13, 10, 26, 10 };
        static readonly uint[] CrcTable = MakeCrcTable();
        static uint[] MakeCrcTable()
        {
            var t = new uint[256];
            for (uint n = 0; n < 256; n++) { uint c = n; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1; t[n] = c; }
            return t;
        }
        static uint Crc(byte[] d, int off, int len)
        {
            uint c = 0xFFFFFFFFu;
            for (int i = off; i < off + len; i++) c = CrcTable[(c ^ d[i]) & 0xFF] ^ (c >> 8);
            return c ^ 0xFFFFFFFFu;
        }
        static int BE32(byte[] d, int o) => d[o] << 24 | d[o + 1] << 16 | d[o + 2] << 8 | d[o + 3];
        static void Chunk(Stream s, string type, byte[] data)
        {
            var c = new byte[data.Length + 8];
            c[0] = (byte)(data.Length >> 24); c[1] = (byte)(data.Length >> 16); c[2] = (byte)(data.Length >> 8); c[3] = (byte)data.Length;
            Encoding.ASCII.GetBytes(type, 0, 4, c, 4);
            Array.Copy(data, 0, c, 8, data.Length);
            uint crc = Crc(c, 4, data.Length + 4);
            s.Write(c, 0, c.Length);
            s.Write(new[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc }, 0, 4);
        }

        // 8-bit RGBA, rows written top to bottom (the PNG looks upright).
        public byte[] EncodeToPNG()
        {
            var raw = new byte[h * (1 + w * 4)];
            int o = 0;
            for (int y = h - 1; y >= 0; y--)
            {
                raw[o++] = 0;
                for (int x = 0; x < w; x++) { Color c = px[y * w + x]; raw[o++] = B(c.r); raw[o++] = B(c.g); raw[o++] = B(c.b); raw[o++] = B(c.a); }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);
            var s = new MemoryStream();
            s.Write(Sig, 0, 8);
            Chunk(s, "IHDR", new byte[] { (byte)(w >> 24), (byte)(w >> 16), (byte)(w >> 8), (byte)w, (byte)(h >> 24), (byte)(h >> 16), (byte)(h >> 8), (byte)h, 8, 6, 0, 0, 0 });
            Chunk(s, "IDAT", z.ToArray());
            Chunk(s, "IEND", new byte[0]);
            return s.ToArray();
        }

        // Reads a PNG (any colour type and bit depth, Adam7 too; tRNS honoured). The texture takes the image's size and
        // becomes ARGB32, as Unity documents for PNG. Anything else (JPG included): false, texture unchanged.
        public bool LoadImage(byte[] data)
        {
            Color[] img = DecodePng(data, out int iw, out int ih);
            if (img == null) return false;
            Init(iw, ih, TextureFormat.ARGB32);
            for (int i = 0; i < img.Length; i++) px[i] = Q(img[i]);
            return true;
        }

        static readonly int[] A7x = { 0, 4, 0, 2, 0, 1, 0 }, A7y = { 0, 0, 4, 0, 2, 0, 1 }, A7dx = { 8, 8, 4, 4, 2, 2, 1 }, A7dy = { 8, 8, 8, 4, 4, 2, 2 };

        static Color[] DecodePng(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d == null || d.Length < 8) return null;
            for (int i = 0; i < 8; i++) if (d[i] != Sig[i]) return null;
            int pos = 8, depth = 0, ct = -1, interlace = 0;
            byte[] plte = null, trns = null;
            var idat = new MemoryStream();
            while (pos + 12 <= d.Length)
            {
                int len = BE32(d, pos), s = pos + 8;
                if (len < 0 || len > d.Length - pos - 12 || Crc(d, pos + 4, len + 4) != (uint)BE32(d, s + len)) return null;
                string type = Encoding.ASCII.GetString(d, pos + 4, 4);
                pos = s + len + 4;
                if (type == "IHDR" && len >= 13)
                {
                    w = BE32(d, s); h = BE32(d, s + 4); depth = d[s + 8]; ct = d[s + 9]; interlace = d[s + 12];
                    if (d[s + 10] != 0 || d[s + 11] != 0) return null;
                }
                else if (type == "PLTE") plte = d.AsSpan(s, len).ToArray();
                else if (type == "tRNS") trns = d.AsSpan(s, len).ToArray();
                else if (type == "IDAT") idat.Write(d, s, len);
                else if (type == "IEND") break;
            }
            int ch = ct switch { 0 => 1, 2 => 3, 3 => 1, 4 => 2, 6 => 4, _ => 0 };
            bool depthOk = ct == 0 ? depth is 1 or 2 or 4 or 8 or 16 : ct == 3 ? depth is 1 or 2 or 4 or 8 : depth is 8 or 16;
            if (ch == 0 || !depthOk || w <= 0 || h <= 0 || (long)w * h > 1 << 28 || interlace > 1 || (ct == 3 && plte == null) || idat.Length == 0) return null;
            byte[] raw;
            try
            {
                idat.Position = 0;
                var o = new MemoryStream();
                using (var z = new ZLibStream(idat, CompressionMode.Decompress)) z.CopyTo(o);
                raw = o.ToArray();
            }
            catch (InvalidDataException) { return null; }

            var img = new Color[w * h];
            int bits = ch * depth, bpp = Math.Max(1, bits / 8), p = 0, max = (1 << depth) - 1;
            for (int pass = interlace == 0 ? 6 : 0; pass < 7; pass++)
            {
                int x0 = interlace == 0 ? 0 : A7x[pass], y0 = interlace == 0 ? 0 : A7y[pass];
                int dx = interlace == 0 ? 1 : A7dx[pass], dy = interlace == 0 ? 1 : A7dy[pass];
                int pw = (w - x0 + dx - 1) / dx, ph = (h - y0 + dy - 1) / dy;
                if (pw <= 0 || ph <= 0) continue;
                int stride = (int)(((long)pw * bits + 7) / 8);
                byte[] prev = new byte[stride];
                for (int r = 0; r < ph; r++)
                {
                    if (p + 1 + stride > raw.Length) return null;
                    int f = raw[p++];
                    if (f > 4) return null;
                    var cur = new byte[stride];
                    Array.Copy(raw, p, cur, 0, stride);
                    p += stride;
                    for (int i = 0; i < stride; i++)
                    {
                        int a = i >= bpp ? cur[i - bpp] : 0, b = prev[i], c = i >= bpp ? prev[i - bpp] : 0;
                        int pa = Math.Abs(b - c), pb = Math.Abs(a - c), pc = Math.Abs(a + b - 2 * c);
                        cur[i] = (byte)(cur[i] + f switch { 1 => a, 2 => b, 3 => (a + b) / 2, 4 => pa <= pb && pa <= pc ? a : pb <= pc ? b : c, _ => 0 });
                    }
                    int y = y0 + r * dy;
                    for (int i = 0; i < pw; i++)
                        img[(h - 1 - y) * w + x0 + i * dx] = PngPixel(cur, i * ch, ch, ct, depth, max, plte, trns);
                    prev = cur;
                }
            }
            return img;
        }

        static int Sample(byte[] row, int k, int depth) =>
            depth == 16 ? row[2 * k] << 8 | row[2 * k + 1] : depth == 8 ? row[k] : (row[k * depth / 8] >> (8 - depth - k * depth % 8)) & ((1 << depth) - 1);

        static Color PngPixel(byte[] row, int k, int ch, int ct, int depth, int max, byte[] plte, byte[] trns)
        {
            float m = max;
            if (ct == 3)
            {
                int i = Sample(row, k, depth);
                if (i * 3 + 2 >= plte.Length) return new Color(0, 0, 0, 1);
                return new Color(plte[i * 3] / 255f, plte[i * 3 + 1] / 255f, plte[i * 3 + 2] / 255f, trns != null && i < trns.Length ? trns[i] / 255f : 1f);
            }
            if (ct == 0 || ct == 4)
            {
                int g = Sample(row, k, depth);
                float a = ct == 4 ? Sample(row, k + 1, depth) / m : trns != null && trns.Length >= 2 && g == (trns[0] << 8 | trns[1]) ? 0f : 1f;
                return new Color(g / m, g / m, g / m, a);
            }
            int r = Sample(row, k, depth), gg = Sample(row, k + 1, depth), b = Sample(row, k + 2, depth);
            float al = ct == 6 ? Sample(row, k + 3, depth) / m
                : trns != null && trns.Length >= 6 && r == (trns[0] << 8 | trns[1]) && gg == (trns[2] << 8 | trns[3]) && b == (trns[4] << 8 | trns[5]) ? 0f : 1f;
            return new Color(r / m, gg / m, b / m, al);
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);
        /// <summary>
        /// pivot and pixelsPerUnit are dropped, unlike Unity, whose sprite keeps both; this sprite
        /// stores only texture and rect.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { texture = texture, rect = rect };

        internal static Sprite Placeholder(string name) => new Sprite { name = name, texture = Texture2D.Placeholder(name), rect = new Rect(0, 0, 2, 2) };
    }
}
