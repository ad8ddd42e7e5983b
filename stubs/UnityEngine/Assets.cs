// Stand-in for Unity's asset types: TextAsset, Texture/Texture2D and Material (blank placeholders with a name).
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        public TextAsset() : this(string.Empty) { }

        public TextAsset(string text)
        {
            m_Bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
        }

        internal TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            m_Bytes = bytes;
        }

        public string text
        {
            get
            {
                // Unity drops a UTF-8 byte order mark.
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }

        public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }

        public override string ToString() { return text; }
    }

    public enum TextureFormat
    {
        Alpha8 = 1,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }

    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1
    }

    public class Texture : Object
    {
        internal int m_Width = 64;
        internal int m_Height = 64;

        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
    }

    public class Texture2D : Texture
    {
        private byte[] m_Data;

        public Texture2D(int width, int height)
        {
            m_Width = width;
            m_Height = height;
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

        internal Texture2D(string name, int width, int height) : this(width, height)
        {
            this.name = name;
        }

        /// <summary>Keeps the encoded image; the placeholder keeps no pixels.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length == 0) return false;
            m_Data = (byte[])data.Clone();
            return true;
        }

        public byte[] EncodeToPNG() { return m_Data == null ? new byte[0] : (byte[])m_Data.Clone(); }

        public void Apply() { }
    }

    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            Shader s = new Shader();
            s.name = name;
            return s;
        }
    }

    public class Material : Object
    {
        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader != null ? shader.name : string.Empty;
        }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            mainTexture = source.mainTexture;
            color = source.color;
            renderQueue = source.renderQueue;
        }

        internal Material(string name)
        {
            this.name = name;
        }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;
        public int renderQueue { get; set; } = 3000;
    }
}
