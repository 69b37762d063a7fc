// Stand-in for the Unity engine (UnityEngine.WWW): not Unity's code. A GET through StandInWeb; a
// plain path or file:// URL is read at once, so a loop on isDone ends without frames.
using System.Collections.Generic;
using System.Text;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, System.IDisposable
    {
        private readonly StandInWeb web;

        public WWW(string url) { web = new StandInWeb(url, "GET", null, null); }

        /// <summary>No native buffer is held here, so there is nothing to release.</summary>
        public void Dispose() { }

        public override bool keepWaiting { get { return !web.isDone; } }

        public bool isDone { get { return web.isDone; } }

        public float progress { get { return web.isDone ? 1f : 0f; } }

        public string error { get { return web.isDone ? web.error : null; } }

        public byte[] bytes { get { return web.bytes; } }

        public string text { get { return web.isDone ? Encoding.UTF8.GetString(web.bytes) : ""; } }

        /// <summary>Header names upper-case, as in Unity.</summary>
        public Dictionary<string, string> responseHeaders { get { return web.isDone ? web.headers : new Dictionary<string, string>(); } }
    }
}
