// Stands in for the Unity engine's rendering types: textures, sprites, materials, shaders, meshes,
// renderers, fonts and text generation. Nothing is drawn; they hold what the code sets on them.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Texture : Object
    {
        internal int w;
        internal int h;

        public int width { get { return w; } }
        public int height { get { return h; } }

        /// <summary>
        /// Unity returns the graphics API's handle for the texture. Here it is only the negated
        /// instance ID, so nothing can be drawn or read through it.
        /// </summary>
        public IntPtr GetNativeTexturePtr()
        {
            return new IntPtr(-GetInstanceID());
        }
    }

    public sealed class Texture2D : Texture
    {
        Color32[] pixels;

        internal Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        /// <summary>
        /// format and mipmap are ignored: pixels are always kept as Color32 and there are no mip
        /// levels, whereas Unity lays out storage by format.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            w = width;
            h = height;
            pixels = new Color32[Math.Max(0, width * height)];
        }

        /// <summary>
        /// Does nothing here. In Unity, Apply uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply()
        {
        }

        public void Apply(bool updateMipmaps, bool makeNoLongerReadable)
        {
        }

        // Reads a PNG (8-bit grey/RGB/RGBA, not interlaced) into the pixels; for other images only
        // the size is taken from the header (PNG or JPEG), the pixels stay blank.
        public bool LoadImage(byte[] data)
        {
            int width, height;
            if (data == null || !ImageFiles.ReadSize(data, out width, out height))
                return false;
            w = width;
            h = height;
            Color32[] decoded = ImageFiles.DecodePng(data, width, height);
            pixels = decoded ?? new Color32[width * height];
            return true;
        }

        // An 8-bit RGBA PNG of the pixels (bottom row last in the file, as images are stored top down).
        public byte[] EncodeToPNG()
        {
            return ImageFiles.EncodePng(pixels, w, h);
        }
    }

    internal static class ImageFiles
    {
        internal static bool ReadSize(byte[] d, out int width, out int height)
        {
            width = height = 0;
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == (byte)'P' && d[2] == (byte)'N' && d[3] == (byte)'G')
            {
                width = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                height = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return true;
            }
            if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF)
                        return false;
                    byte marker = d[i + 1];
                    int len = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        height = (d[i + 5] << 8) | d[i + 6];
                        width = (d[i + 7] << 8) | d[i + 8];
                        return true;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }

        static uint ReadUInt(byte[] d, int i)
        {
            return (uint)((d[i] << 24) | (d[i + 1] << 16) | (d[i + 2] << 8) | d[i + 3]);
        }

        internal static Color32[] DecodePng(byte[] d, int width, int height)
        {
            if (d.Length < 33 || d[0] != 0x89 || d[1] != (byte)'P')
                return null;
            int bitDepth = d[24], colorType = d[25], interlace = d[28];
            int channels = colorType == 0 ? 1 : colorType == 2 ? 3 : colorType == 4 ? 2 : colorType == 6 ? 4 : 0;
            if (bitDepth != 8 || channels == 0 || interlace != 0)
                return null;
            MemoryStream idat = new MemoryStream();
            int pos = 8;
            while (pos + 8 <= d.Length)
            {
                int len = (int)ReadUInt(d, pos);
                string type = System.Text.Encoding.ASCII.GetString(d, pos + 4, 4);
                if (type == "IDAT")
                    idat.Write(d, pos + 8, len);
                pos += 12 + len;
            }
            idat.Position = 0;
            int stride = width * channels;
            byte[] raw = new byte[(stride + 1) * height];
            using (ZLibStream z = new ZLibStream(idat, CompressionMode.Decompress))
            {
                int read = 0, n;
                while (read < raw.Length && (n = z.Read(raw, read, raw.Length - read)) > 0)
                    read += n;
            }
            byte[] prev = new byte[stride], cur = new byte[stride];
            Color32[] result = new Color32[width * height];
            for (int y = 0; y < height; y++)
            {
                int filter = raw[y * (stride + 1)];
                Array.Copy(raw, y * (stride + 1) + 1, cur, 0, stride);
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= channels ? cur[i - channels] : 0, b = prev[i], c = i >= channels ? prev[i - channels] : 0;
                    int add = 0;
                    switch (filter)
                    {
                        case 1: add = a; break;
                        case 2: add = b; break;
                        case 3: add = (a + b) / 2; break;
                        case 4:
                            int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
                            add = pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
                            break;
                    }
                    cur[i] = (byte)(cur[i] + add);
                }
                int row = height - 1 - y;
                for (int x = 0; x < width; x++)
                {
                    int o = x * channels;
                    Color32 px;
                    if (channels == 1) px = new Color32(cur[o], cur[o], cur[o], 255);
                    else if (channels == 2) px = new Color32(cur[o], cur[o], cur[o], cur[o + 1]);
                    else if (channels == 3) px = new Color32(cur[o], cur[o + 1], cur[o + 2], 255);
                    else px = new Color32(cur[o], cur[o + 1], cur[o + 2], cur[o + 3]);
                    result[row * width + x] = px;
                }
                byte[] t = prev;
                prev = cur;
                cur = t;
            }
            return result;
        }

        internal static byte[] EncodePng(Color32[] pixels, int width, int height)
        {
            MemoryStream raw = new MemoryStream();
            using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
            {
                for (int y = height - 1; y >= 0; y--)
                {
                    z.WriteByte(0);
                    for (int x = 0; x < width; x++)
                    {
                        Color32 c = pixels[y * width + x];
                        z.WriteByte(c.r);
                        z.WriteByte(c.g);
                        z.WriteByte(c.b);
                        z.WriteByte(c.a);
                    }
                }
            }
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            byte[] ihdr = new byte[13];
            WriteUInt(ihdr, 0, (uint)width);
            WriteUInt(ihdr, 4, (uint)height);
            ihdr[8] = 8;
            ihdr[9] = 6;
            WriteChunk(png, "IHDR", ihdr);
            WriteChunk(png, "IDAT", raw.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void WriteUInt(byte[] b, int i, uint v)
        {
            b[i] = (byte)(v >> 24);
            b[i + 1] = (byte)(v >> 16);
            b[i + 2] = (byte)(v >> 8);
            b[i + 3] = (byte)v;
        }

        static void WriteChunk(Stream s, string type, byte[] data)
        {
            byte[] len = new byte[4];
            WriteUInt(len, 0, (uint)data.Length);
            s.Write(len, 0, 4);
            byte[] typeBytes = System.Text.Encoding.ASCII.GetBytes(type);
            s.Write(typeBytes, 0, 4);
            s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in typeBytes)
                crc = Crc(crc, b);
            foreach (byte b in data)
                crc = Crc(crc, b);
            byte[] crcBytes = new byte[4];
            WriteUInt(crcBytes, 0, crc ^ 0xFFFFFFFF);
            s.Write(crcBytes, 0, 4);
        }

        static uint Crc(uint crc, byte b)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++)
                crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            return crc;
        }
    }

    public sealed class RenderTexture : Texture
    {
        /// <summary>
        /// depth is ignored and no GPU surface is ever made, unlike Unity's render texture, which
        /// gets a depth buffer of that many bits.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
            w = width;
            h = height;
        }
    }

    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4,
        RGBA4444 = 13
    }

    public sealed class Sprite : Object
    {
        Texture2D tex;

        // A sprite showing the whole texture.
        internal static Sprite Create(Texture2D texture)
        {
            // Unity's Sprite.Create is public and needs a rect and a pivot; here there is neither.
            Sprite s = new Sprite();
            s.tex = texture;
            s.name = texture.name;
            return s;
        }

        public Texture2D texture { get { return tex; } }
    }

    public sealed class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here, even one that does not exist, while Unity's
        /// Shader.Find returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader s = new Shader();
            s.name = name;
            return s;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        // A copy holds the source's shader and properties; changing one leaves the other as it was.
        public Material(Material source)
        {
            shader = source.shader;
            properties = new Dictionary<string, object>(source.properties);
        }

        public Shader shader { get; set; }

        public Color color
        {
            get { return Get("_Color", Color.white); }
            set { properties["_Color"] = value; }
        }

        public Texture mainTexture
        {
            get { return Get<Texture>("_MainTex", null); }
            set { SetTexture("_MainTex", value); }
        }

        T Get<T>(string key, T fallback)
        {
            object v;
            return properties.TryGetValue(key, out v) && v is T ? (T)v : fallback;
        }

        public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }
        public void SetVector(string propertyName, Vector4 vector) { properties[propertyName] = vector; }
        public void SetTexture(string propertyName, Texture texture) { properties[propertyName] = texture; }
    }

    public sealed class Mesh : Object
    {
        public Mesh()
        {
            vertices = new Vector3[0];
            normals = new Vector3[0];
            uv = new Vector2[0];
            triangles = new int[0];
        }

        public Vector3[] vertices { get; set; }
        public Vector3[] normals { get; set; }
        public Vector2[] uv { get; set; }
        /// <summary>
        /// No check is made that indices fall within vertices. Unity makes that check when
        /// triangles are set and refuses out-of-range indices with an error.
        /// </summary>
        public int[] triangles { get; set; }
        internal int vertexCount { get { return vertices.Length; } }

        internal Bounds bounds
        {
            get
            {
                if (vertices.Length == 0)
                    return new Bounds(Vector3.zero, Vector3.zero);
                Bounds b = new Bounds(vertices[0], Vector3.zero);
                foreach (Vector3 v in vertices)
                    b.Encapsulate(v);
                return b;
            }
        }

        public void Clear(bool keepVertexLayout = true)
        {
            vertices = new Vector3[0];
            normals = new Vector3[0];
            uv = new Vector2[0];
            triangles = new int[0];
        }
    }

    public sealed class MeshFilter : Component
    {
        Mesh m;

        /// <summary>
        /// Unity's getter gives this filter its own copy of an assigned shared mesh. Here the
        /// assigned mesh itself is returned, so changes reach every holder of it.
        /// </summary>
        public Mesh mesh
        {
            get
            {
                if (m == null)
                    m = new Mesh();
                return m;
            }
            set { m = value; }
        }
    }

    public class Renderer : Component
    {
        bool isEnabled = true;
        Material[] mats = new Material[] { new Material((Shader)null) };

        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

        /// <summary>
        /// Unity's getter copies the first material for this renderer alone. Here the stored one is
        /// returned, so changing it changes it for everything holding that reference.
        /// </summary>
        public Material material
        {
            get { return mats.Length > 0 ? mats[0] : null; }
            set { mats = new Material[] { value }; }
        }

        /// <summary>
        /// Unity returns a fresh array; here the stored array is returned, so writing an element
        /// changes the renderer.
        /// </summary>
        public Material[] materials
        {
            get { return mats; }
            set { mats = value ?? new Material[0]; }
        }

        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";

        // The world box the renderer covers: its transform's position and scale (no mesh is measured).
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, transform.lossyScale); }
        }
    }

    public class MeshRenderer : Renderer
    {
        public override Bounds bounds
        {
            get
            {
                MeshFilter f = GetComponent<MeshFilter>();
                if (f == null || f.mesh.vertexCount == 0)
                    return base.bounds;
                Bounds local = f.mesh.bounds;
                // Only the local box's min and max corners are transformed, so under rotation this
                // box can be smaller than Unity's, which encloses the mesh box's rotated corners.
                Bounds b = new Bounds(transform.TransformPoint(local.min), Vector3.zero);
                b.Encapsulate(transform.TransformPoint(local.max));
                return b;
            }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];

        public void SetVertexCount(int count)
        {
            Array.Resize(ref positions, count);
        }

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public enum FontStyle
    {
        Normal,
        Bold,
        Italic,
        BoldAndItalic
    }

    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    public struct CharacterInfo
    {
        public int index;
        public int size;
        public FontStyle style;
        public int advance;
    }

    // Glyphs are taken as half an em wide (no font files are read).
    public sealed class Font : Object
    {
        public Material material { get; set; }
        public CharacterInfo[] characterInfo { get; set; } = new CharacterInfo[0];

        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
            List<CharacterInfo> infos = new List<CharacterInfo>(characterInfo ?? new CharacterInfo[0]);
            foreach (char ch in characters)
            {
                if (infos.Exists(i => i.index == ch && i.size == size && i.style == style))
                    continue;
                CharacterInfo info = new CharacterInfo();
                info.index = ch;
                info.size = size;
                info.style = style;
                info.advance = Math.Max(1, (size == 0 ? 16 : size) / 2);
                infos.Add(info);
            }
            characterInfo = infos.ToArray();
        }
    }

    public struct UIVertex
    {
        public Vector3 position;
    }

    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public FontStyle fontStyle;
        public TextAnchor textAnchor;
        public Vector2 generationExtents;
    }

    // Lays text out in lines of glyphs half an em wide (wrapping at the extents' width when given), one
    // quad of four vertices per character, from the top-left of the extents (centered on the origin).
    public sealed class TextGenerator
    {
        readonly List<UIVertex> vertices = new List<UIVertex>();
        int lines;

        public IList<UIVertex> verts { get { return vertices; } }
        public int lineCount { get { return lines; } }

        public void Invalidate()
        {
            vertices.Clear();
            lines = 0;
        }

        /// <summary>
        /// textAnchor, richText, fontStyle, color and the font are ignored here. Unity's generator
        /// places lines by the anchor and reads the font's glyphs.
        /// </summary>
        public bool Populate(string str, TextGenerationSettings settings)
        {
            Invalidate();
            string text = str ?? "";
            int size = settings.fontSize > 0 ? settings.fontSize : 14;
            float advance = size * 0.5f;
            float lineHeight = size * (settings.lineSpacing > 0f ? settings.lineSpacing : 1f);
            float maxWidth = settings.generationExtents.x;
            float left = -0.5f * settings.generationExtents.x;
            float top = 0.5f * settings.generationExtents.y;
            float x = 0f;
            lines = 1;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\n' || (maxWidth > 0f && x + advance > maxWidth && x > 0f))
                {
                    lines++;
                    x = 0f;
                    if (c == '\n')
                        continue;
                }
                float y0 = top - (lines - 1) * lineHeight;
                AddQuad(left + x, y0 - lineHeight, left + x + advance, y0);
                x += advance;
            }
            return true;
        }

        void AddQuad(float x0, float y0, float x1, float y1)
        {
            UIVertex v = new UIVertex();
            v.position = new Vector3(x0, y1);
            vertices.Add(v);
            v.position = new Vector3(x1, y1);
            vertices.Add(v);
            v.position = new Vector3(x1, y0);
            vertices.Add(v);
            v.position = new Vector3(x0, y0);
            vertices.Add(v);
        }
    }
}
