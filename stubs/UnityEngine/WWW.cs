// Stand-in for UnityEngine.WWW: reads a local path or file:// URL (other schemes answer an error).
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class WWW
    {
        private readonly byte[] m_Bytes = new byte[0];
        private readonly string m_Error;

        /// <summary>
        /// Reads the file synchronously here and rejects http URLs; Unity's WWW downloads
        /// asynchronously, http included.
        /// </summary>
        public WWW(string url)
        {
            try
            {
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                    url = Uri.UnescapeDataString(url.Substring("file://".Length));
                if (url.Contains("://")) m_Error = "Unsupported URL: " + url;
                else m_Bytes = File.ReadAllBytes(url);
            }
            catch (Exception e)
            {
                m_Error = e.Message;
            }
        }

        public string error { get { return m_Error; } }
        public byte[] bytes { get { return m_Bytes; } }
    }
}
