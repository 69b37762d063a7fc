// Stand-in for the Unity engine's web layer, shared by WWW and UnityWebRequest: not Unity's code.
// Requests are real HTTP through HttpClient. Setting: when the environment variable STANDIN_SERVER
// holds a base address such as http://127.0.0.1:15003, every request goes there instead of its own
// scheme, host and port, keeping path and query. A plain path or a file:// URL reads the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    internal sealed class StandInWeb
    {
        /// <summary>
        /// Requests give up after 30 seconds here, while Unity's UnityWebRequest waits with no
        /// timeout unless its timeout property is set.
        /// </summary>
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        public volatile bool isDone;
        public string error;
        public byte[] bytes = new byte[0];
        public Dictionary<string, string> headers = new Dictionary<string, string>();

        public static string Rewrite(string url)
        {
            string server = Environment.GetEnvironmentVariable("STANDIN_SERVER");
            if (string.IsNullOrEmpty(server) || !Uri.TryCreate(url, UriKind.Absolute, out Uri uri) || uri.IsFile) return url;
            return server.TrimEnd('/') + uri.PathAndQuery;
        }

        public StandInWeb(string url, string method, byte[] body, Dictionary<string, string> requestHeaders)
        {
            if (!url.Contains("://") || url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                ReadFile(url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url);
                return;
            }
            string target = Rewrite(url);
            Task.Run(() => Send(target, method, body, requestHeaders));
        }

        private void ReadFile(string path)
        {
            if (File.Exists(path))
            {
                bytes = File.ReadAllBytes(path);
            }
            else
            {
                error = "Cannot connect to destination host";
            }
            isDone = true;
        }

        private async Task Send(string url, string method, byte[] body, Dictionary<string, string> requestHeaders)
        {
            try
            {
                var request = new HttpRequestMessage(new HttpMethod(method), url);
                bool get = string.Equals(method, "GET", StringComparison.OrdinalIgnoreCase);
                if (!get) request.Content = new ByteArrayContent(body ?? new byte[0]);
                foreach (var h in requestHeaders ?? new Dictionary<string, string>())
                {
                    if (h.Value == null) continue;
                    if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
                        request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
                using (HttpResponseMessage response = await client.SendAsync(request))
                {
                    bytes = await response.Content.ReadAsByteArrayAsync();
                    foreach (var h in response.Headers.Concat(response.Content.Headers))
                        headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                    if (response.Headers.Date.HasValue && !headers.ContainsKey("DATE"))
                        headers["DATE"] = response.Headers.Date.Value.ToString("r");
                    if (!response.IsSuccessStatusCode) error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                // A failed connection reports the .NET exception's message, not one of Unity's
                // fixed texts such as Cannot resolve destination host.
                error = e.InnerException?.Message ?? e.Message;
            }
            finally
            {
                isDone = true;
            }
        }
    }
}
