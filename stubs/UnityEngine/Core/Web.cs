// Stand-in for the Unity engine: WWW and UnityEngine.Networking.UnityWebRequest. http(s) goes through HttpClient;
// file:// URLs and plain paths are read from disk. `error` is set on failure.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal static class WebIO
    {
        internal static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
        // The local path of a file URL or plain path; null for a web URL.
        internal static string LocalPath(string url)
        {
            if (url == null) return null;
            string u = url.StartsWith("jar:") ? url.Substring(4) : url;
            if (u.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                u = u.Substring(5);
                while (u.StartsWith("//")) u = u.Substring(1);
                // "file:///d:/x" names the drive path "d:/x", as the engine reads it.
                if (u.Length > 2 && u[0] == '/' && char.IsLetter(u[1]) && u[2] == ':') u = u.Substring(1);
                return Uri.UnescapeDataString(u);
            }
            return u.Contains("://") ? null : u;
        }
        internal sealed class Result
        {
            public byte[] data; public string error; public long code; public Dictionary<string, string> headers = new Dictionary<string, string>();
        }
        internal static Result ReadLocal(string path)
        {
            var r = new Result();
            try { r.data = File.ReadAllBytes(path); r.code = 200; }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { r.error = "Cannot open file " + path + ": " + (e is FileNotFoundException || e is DirectoryNotFoundException ? "file not found" : e.Message); }
            return r;
        }
        internal static async Task<Result> Send(string url, string method, byte[] body, string contentType, Dictionary<string, string> headers, int timeout)
        {
            var r = new Result();
            try
            {
                using (var msg = new HttpRequestMessage(new HttpMethod(method), url))
                {
                    if (body != null)
                    {
                        msg.Content = new ByteArrayContent(body);
                        if (contentType != null) msg.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                    }
                    if (headers != null)
                        foreach (var h in headers)
                            if (!msg.Headers.TryAddWithoutValidation(h.Key, h.Value))
                            {
                                if (msg.Content == null) msg.Content = new ByteArrayContent(new byte[0]);
                                msg.Content.Headers.Remove(h.Key);
                                msg.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                            }
                    // A timeout of zero or less becomes a 60-second limit here, whereas Unity
                    // treats a timeout of zero as no limit at all; WWW always passes zero, so its
                    // requests get the 60 seconds too.
                    using (var cts = new System.Threading.CancellationTokenSource(timeout > 0 ? TimeSpan.FromSeconds(timeout) : TimeSpan.FromSeconds(60)))
                    using (HttpResponseMessage resp = await Client.SendAsync(msg, cts.Token).ConfigureAwait(false))
                    {
                        r.code = (long)resp.StatusCode;
                        r.data = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        foreach (var h in resp.Headers) r.headers[h.Key] = string.Join(",", h.Value);
                        foreach (var h in resp.Content.Headers) r.headers[h.Key] = string.Join(",", h.Value);
                        if (!resp.IsSuccessStatusCode) r.error = "HTTP/1.1 " + r.code + " " + resp.ReasonPhrase;
                    }
                }
            }
            catch (TaskCanceledException) { r.error = "Request timeout"; }
            catch (Exception e) { r.error = e is HttpRequestException h && h.InnerException != null ? h.InnerException.Message : e.Message; }
            return r;
        }
        internal static string Text(byte[] data)
        {
            if (data == null) return "";
            int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(data, skip, data.Length - skip);
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        WebIO.Result m_Result;
        volatile bool m_Done;
        AssetBundle m_Bundle;
        readonly string m_Local;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            m_Local = WebIO.LocalPath(url);
            if (m_Local != null) { m_Result = WebIO.ReadLocal(m_Local); m_Done = true; return; }
            string ct = null;
            if (headers != null && headers.TryGetValue("Content-Type", out ct)) { headers = new Dictionary<string, string>(headers); headers.Remove("Content-Type"); }
            WebIO.Send(url, postData != null ? "POST" : "GET", postData, ct ?? (postData != null ? "application/x-www-form-urlencoded" : null), headers, 0)
                .ContinueWith(t => { m_Result = t.Result; m_Done = true; });
        }
        /// <summary>
        /// Version and CRC are ignored and nothing is cached, unlike Unity, which stores the bundle
        /// in its cache and checks the CRC; every call downloads or reads the file again.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) => new WWW(url);
        public static string EscapeURL(string s) => Uri.EscapeDataString(s ?? "");
        public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s ?? "");

        public string url { get; }
        public bool isDone => m_Done;
        public override bool keepWaiting => !m_Done;
        /// <summary>
        /// Progress jumps straight from 0 to 1 when the request finishes, unlike Unity, which
        /// reports partial progress during the transfer.
        /// </summary>
        public float progress => m_Done ? 1f : 0f;
        public float uploadProgress => m_Done ? 1f : 0f;
        public string error => m_Done ? m_Result.error : null;
        public byte[] bytes => m_Done && m_Result.data != null ? m_Result.data : new byte[0];
        public int bytesDownloaded => m_Done && m_Result.data != null ? m_Result.data.Length : 0;
        public string text => m_Done ? WebIO.Text(m_Result.data) : "";
        public Dictionary<string, string> responseHeaders => m_Done ? m_Result.headers : new Dictionary<string, string>();
        public Texture2D texture { get { var t = new Texture2D(4, 4); if (bytes.Length > 0) t.LoadImage(bytes); return t; } }
        /// <summary>
        /// Ignores the downloaded bytes and the threeD flag and always returns a one-second clip
        /// with one channel at 44100 Hz, named after the URL, unlike Unity, which decodes the audio
        /// data.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD = false) => AudioClip.Create(Path.GetFileNameWithoutExtension(url), 44100, 1, 44100, false);
        public AssetBundle assetBundle
        {
            get
            {
                if (!m_Done || m_Result.error != null) return null;
                return m_Bundle ?? (m_Bundle = m_Local != null ? AssetBundle.LoadFromFile(m_Local) : AssetBundle.LoadFromMemory(m_Result.data));
            }
        }
        /// <summary>
        /// Empty here, unlike Unity, where disposing aborts a download still in progress and frees
        /// its resources.
        /// </summary>
        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] m_Data;
        public bool isDone { get; internal set; }
        public byte[] data => m_Data;
        public string text => m_Data == null ? null : WebIO.Text(m_Data);
        internal virtual void Receive(byte[] d) { m_Data = d; isDone = true; }
        public void Dispose() { }
    }
    public sealed class DownloadHandlerBuffer : DownloadHandler { }
    public class UploadHandler : IDisposable
    {
        internal byte[] m_Data;
        public byte[] data => m_Data;
        public string contentType { get; set; }
        public void Dispose() { }
    }
    public sealed class UploadHandlerRaw : UploadHandler { public UploadHandlerRaw(byte[] data) { m_Data = data; } }

    public sealed class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }
        public const string kHttpVerbGET = "GET", kHttpVerbPOST = "POST", kHttpVerbPUT = "PUT", kHttpVerbHEAD = "HEAD", kHttpVerbDELETE = "DELETE";
        readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
        Dictionary<string, string> m_ResponseHeaders = new Dictionary<string, string>();
        UnityWebRequestAsyncOperation m_Op;

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler) : this(url, method) { this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler; }
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        public static UnityWebRequest Head(string uri) => new UnityWebRequest(uri, kHttpVerbHEAD);
        public static UnityWebRequest Delete(string uri) => new UnityWebRequest(uri, kHttpVerbDELETE);
        public static UnityWebRequest Put(string uri, byte[] body) => new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(body));
        public static UnityWebRequest Put(string uri, string body) => Put(uri, Encoding.UTF8.GetBytes(body ?? ""));
        public static UnityWebRequest Post(string uri, string postData)
        {
            var r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(Uri.EscapeDataString(postData ?? ""))));
            r.uploadHandler.contentType = "application/x-www-form-urlencoded";
            return r;
        }
        public static string EscapeURL(string s) => Uri.EscapeDataString(s ?? "");
        public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s ?? "");

        public string url { get; set; }
        public Uri uri { get => new Uri(url); set => url = value.AbsoluteUri; }
        public string method { get; set; } = kHttpVerbGET;
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public int timeout { get; set; }
        /// <summary>
        /// Chunked transfer, HTTP continue and the redirect limit are stored but never read by this
        /// stub, whereas Unity applies them to the request.
        /// </summary>
        public bool chunkedTransfer { get; set; }
        public bool useHttpContinue { get; set; } = true;
        public int redirectLimit { get; set; } = 32;
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;
        public bool isDone { get; private set; }
        public Result result { get; private set; }
        public bool isNetworkError => result == Result.ConnectionError;
        public bool isHttpError => result == Result.ProtocolError;
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public float downloadProgress => isDone ? 1f : 0f;
        public float uploadProgress => isDone ? 1f : 0f;
        public ulong downloadedBytes => (ulong)(downloadHandler?.data?.Length ?? 0);
        public ulong uploadedBytes => (ulong)(uploadHandler?.data?.Length ?? 0);
        public void SetRequestHeader(string name, string value) => m_Headers[name] = value;
        public string GetRequestHeader(string name) => m_Headers.TryGetValue(name, out string v) ? v : null;
        public string GetResponseHeader(string name) { foreach (var kv in m_ResponseHeaders) if (string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase)) return kv.Value; return null; }
        public Dictionary<string, string> GetResponseHeaders() => m_ResponseHeaders;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // A second call returns the same operation here, unlike Unity, which throws an
            // InvalidOperationException when a request is sent twice.
            if (m_Op != null) return m_Op;
            m_Op = new UnityWebRequestAsyncOperation { webRequest = this };
            string local = WebIO.LocalPath(url);
            if (local != null) { WebIO.Result r = WebIO.ReadLocal(local); EngineLoop.Post(() => Finish(r)); return m_Op; }
            var headers = new Dictionary<string, string>(m_Headers);
            string ct = uploadHandler?.contentType;
            if (headers.TryGetValue("Content-Type", out string hct)) { ct = hct; headers.Remove("Content-Type"); }
            WebIO.Send(url, method, uploadHandler?.data, ct, headers, timeout).ContinueWith(t => EngineLoop.Post(() => Finish(t.Result)));
            return m_Op;
        }
        public AsyncOperation Send() => SendWebRequest();
        void Finish(WebIO.Result r)
        {
            if (isDone) return;
            responseCode = r.code;
            m_ResponseHeaders = r.headers;
            error = r.error;
            result = r.error == null ? Result.Success : r.code >= 400 ? Result.ProtocolError : Result.ConnectionError;
            downloadHandler?.Receive(r.data);
            isDone = true;
            m_Op.Complete();
        }
        public void Abort()
        {
            if (isDone) return;
            Finish(new WebIO.Result { error = "Request aborted" });
        }
        /// <summary>
        /// Empty in this stub, so the dispose flags for the handlers have no effect and a running
        /// request keeps going, unlike Unity, which aborts the request and disposes the handlers as
        /// those flags say.
        /// </summary>
        public void Dispose() { }
    }
}
