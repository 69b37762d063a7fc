// Stand-in for the Unity engine (UnityEngine.Networking.UnityWebRequest): not Unity's code; the
// request goes through StandInWeb.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : System.IDisposable
    {
        private readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
        private StandInWeb web;

        public string url { get; set; }
        public string method { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }

        public UnityWebRequest(string url) : this(url, "GET") { }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public void SetRequestHeader(string name, string value) { requestHeaders[name] = value; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // Calling this again starts a second request here, whereas Unity refuses to send the
            // same UnityWebRequest twice.
            web = new StandInWeb(url, method, uploadHandler?.data, requestHeaders);
            return new UnityWebRequestAsyncOperation(this);
        }

        public bool isDone
        {
            get
            {
                if (web == null || !web.isDone) return false;
                if (downloadHandler != null) downloadHandler.data = web.bytes;
                return true;
            }
        }

        public string error { get { return isDone ? web.error : null; } }

        /// <summary>No native buffer is held here, so there is nothing to release.</summary>
        public void Dispose() { }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }

        public UnityWebRequest webRequest { get; private set; }

        public override bool isDone { get { return webRequest.isDone; } }
    }

    public class UploadHandler
    {
        internal byte[] data;
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class DownloadHandler
    {
        internal byte[] data = new byte[0];

        public string text { get { return Encoding.UTF8.GetString(data); } }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    /// <summary>The downloaded image as a blank texture of the PNG's size.</summary>
    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture
        {
            get
            {
                // Only PNG data gets its size, from the width and height at bytes 16 and 20; JPEG
                // and all else give 8 by 8, though Unity decodes JPEG.
                bool png = data.Length > 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
                return png ? new Texture2D(BigEndian(16), BigEndian(20)) : new Texture2D(8, 8);
            }
        }

        private int BigEndian(int at) { return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3]; }
    }

    public class CertificateHandler { }
}
