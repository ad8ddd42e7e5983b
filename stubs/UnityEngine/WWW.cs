// Stand-in for UnityEngine.WWW: reads a local path or file:// URL (other schemes answer an error).
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private readonly string m_Url;
        private byte[] m_Bytes = new byte[0];
        private string m_Error;

        public WWW(string url)
        {
            m_Url = url;
            try
            {
                string path = LocalPath(url);
                if (path == null) m_Error = "Unsupported URL: " + url;
                else m_Bytes = File.ReadAllBytes(path);
            }
            catch (Exception e)
            {
                m_Error = e.Message;
            }
        }

        private static string LocalPath(string url)
        {
            if (url == null) return null;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                return Uri.UnescapeDataString(url.Substring("file://".Length));
            if (url.StartsWith("jar:file://", StringComparison.OrdinalIgnoreCase))
                return Uri.UnescapeDataString(url.Substring("jar:file://".Length));
            if (url.Contains("://")) return null;
            return url;
        }

        public string url { get { return m_Url; } }
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public string error { get { return m_Error; } }
        public byte[] bytes { get { return m_Bytes; } }
        public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }

        public Texture2D texture
        {
            get
            {
                Texture2D t = new Texture2D(2, 2);
                t.LoadImage(m_Bytes);
                return t;
            }
        }

        public void Dispose() { }
    }
}
