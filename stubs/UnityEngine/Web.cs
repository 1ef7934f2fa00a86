// Stand-in for the Unity engine (not Unity itself): WWW, WWWForm and UnityWebRequest doing real HTTP
// (HttpClient; "file://" and plain paths read the file). A request runs in the background: isDone turns
// true from the worker, completed handlers run on the frame loop's thread. WebAccess.Rewrite lets the
// player point the game's addresses at the local servers (127.0.0.1).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine
{
    public static class WebAccess
    {
        /// <summary>Maps each requested URL to the one really asked (null: as is); the player sets it.</summary>
        public static Func<string, string> Rewrite;

        internal static readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true }) { Timeout = Timeout.InfiniteTimeSpan };

        internal static string Map(string url) { return Rewrite == null ? url : Rewrite(url) ?? url; }
    }

    public class WWWForm
    {
        private readonly List<(string name, byte[] data, string file, string mime)> m_Fields = new List<(string, byte[], string, string)>();
        private readonly string m_Boundary = "----form" + Guid.NewGuid().ToString("N");
        private bool m_Multipart;

        public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }
        public void AddField(string fieldName, string value, Encoding e) { m_Fields.Add((fieldName, e.GetBytes(value ?? ""), null, null)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, "file.dat", "application/octet-stream"); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, "application/octet-stream"); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            m_Multipart = true;
            m_Fields.Add((fieldName, contents ?? new byte[0], fileName ?? "file.dat", mimeType ?? "application/octet-stream"));
        }

        public Dictionary<string, string> headers
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "Content-Type", m_Multipart ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded" },
                };
            }
        }

        public byte[] data
        {
            get
            {
                var ms = new MemoryStream();
                if (!m_Multipart)
                {
                    var sb = new StringBuilder();
                    foreach (var f in m_Fields)
                    {
                        if (sb.Length > 0) sb.Append('&');
                        sb.Append(Uri.EscapeDataString(f.name)).Append('=').Append(Uri.EscapeDataString(Encoding.UTF8.GetString(f.data)));
                    }
                    return Encoding.UTF8.GetBytes(sb.ToString());
                }
                foreach (var f in m_Fields)
                {
                    var head = new StringBuilder();
                    head.Append("--").Append(m_Boundary).Append("\r\n");
                    head.Append("Content-Disposition: form-data; name=\"").Append(f.name).Append('"');
                    if (f.file != null) head.Append("; filename=\"").Append(f.file).Append("\"\r\nContent-Type: ").Append(f.mime);
                    head.Append("\r\n\r\n");
                    byte[] hb = Encoding.UTF8.GetBytes(head.ToString());
                    ms.Write(hb, 0, hb.Length);
                    ms.Write(f.data, 0, f.data.Length);
                    ms.Write(new byte[] { 13, 10 }, 0, 2);
                }
                byte[] end = Encoding.UTF8.GetBytes("--" + m_Boundary + "--\r\n");
                ms.Write(end, 0, end.Length);
                return ms.ToArray();
            }
        }
    }

    // One HTTP exchange, run in the background.
    internal sealed class HttpExchange
    {
        public volatile bool Done;
        public long Status;
        public byte[] Body = new byte[0];
        public string Error;
        public bool NetworkError;
        public Dictionary<string, string> Headers = new Dictionary<string, string>();
        public float Progress;
        private readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();

        // onBody runs on the worker once the answer is in, before isDone turns true; onDone right after.
        public void Start(string method, string url, byte[] body, IDictionary<string, string> headers, int timeoutSeconds, Action onBody, Action onDone)
        {
            string target = WebAccess.Map(url);
            Task.Run(async () =>
            {
                try
                {
                    if (IsFile(target, out string path))
                    {
                        if (File.Exists(path)) { Body = File.ReadAllBytes(path); Status = 200; }
                        else { Error = "Cannot connect to destination host"; NetworkError = true; }
                        return;
                    }
                    using (var req = new HttpRequestMessage(new HttpMethod(method), target))
                    {
                        string contentType = null;
                        if (body != null) req.Content = new ByteArrayContent(body);
                        if (headers != null)
                            foreach (var h in headers)
                            {
                                if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) { contentType = h.Value; continue; }
                                if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                                    req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                            }
                        if (req.Content != null)
                        {
                            req.Content.Headers.Remove("Content-Type");
                            req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType ?? "application/x-www-form-urlencoded");
                        }
                        var cts = CancellationTokenSource.CreateLinkedTokenSource(m_Cancel.Token);
                        if (timeoutSeconds > 0) cts.CancelAfter(TimeSpan.FromSeconds(timeoutSeconds));
                        using (HttpResponseMessage resp = await WebAccess.Client.SendAsync(req, cts.Token).ConfigureAwait(false))
                        {
                            Status = (long)resp.StatusCode;
                            foreach (var h in resp.Headers) Headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                            foreach (var h in resp.Content.Headers) Headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                            Body = await resp.Content.ReadAsByteArrayAsync(cts.Token).ConfigureAwait(false);
                            if (Status >= 400) Error = "HTTP/1.1 " + Status + " " + resp.ReasonPhrase;
                        }
                    }
                }
                catch (OperationCanceledException) { Error = m_Cancel.IsCancellationRequested ? "Request aborted" : "Request timeout"; NetworkError = true; }
                catch (Exception e) { Error = e is HttpRequestException ? "Cannot connect to destination host" : e.Message; NetworkError = true; }
                finally
                {
                    // Progress stays 0 for the whole transfer and jumps to 1 only here, once the
                    // exchange has ended. Unity's progress rises as bytes arrive.
                    Progress = 1f;
                    try { onBody?.Invoke(); }
                    finally
                    {
                        Done = true;
                        onDone?.Invoke();
                    }
                }
            });
        }

        public void Abort() { m_Cancel.Cancel(); }

        private static bool IsFile(string url, out string path)
        {
            path = null;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) { path = Uri.UnescapeDataString(url.Substring(7)); return true; }
            if (url.StartsWith("jar:", StringComparison.OrdinalIgnoreCase)) { int i = url.IndexOf("!/"); path = i >= 0 ? url.Substring(i + 2) : url; return true; }
            if (!url.Contains("://")) { path = url; return true; }
            return false;
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        private readonly HttpExchange m_X = new HttpExchange();
        private Texture2D m_Texture;
        private AssetBundle m_Bundle;

        public WWW(string url) : this(url, (byte[])null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            m_X.Start(postData == null ? "GET" : "POST", url, postData, headers, 0, null, null);
        }

        /// <summary>
        /// The version, crc and hash arguments are ignored and nothing is cached, so every call
        /// starts a fresh download. Unity serves a cached copy when the version or hash matches.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url); }
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash) { return new WWW(url); }

        public string url { get; private set; }
        public bool isDone { get { return m_X.Done; } }
        public float progress { get { return m_X.Progress; } }
        /// <summary>
        /// uploadProgress and bytesDownloaded read 0 until the exchange is done and then jump to
        /// their final values. Unity reports these as the transfer goes.
        /// </summary>
        public float uploadProgress { get { return m_X.Done ? 1f : 0f; } }
        public int bytesDownloaded { get { return m_X.Done ? m_X.Body.Length : 0; } }
        public override bool keepWaiting { get { return !m_X.Done; } }
        /// <summary>
        /// The priority is only stored and has no effect on the request.
        /// </summary>
        public ThreadPriority threadPriority { get; set; }

        public string error { get { return m_X.Done ? m_X.Error : null; } }
        public byte[] bytes { get { return m_X.Done ? m_X.Body : new byte[0]; } }
        public int size { get { return bytes.Length; } }
        public string text { get { return m_X.Done ? Decode(m_X.Body) : ""; } }
        public Dictionary<string, string> responseHeaders
        {
            get
            {
                var h = new Dictionary<string, string>(m_X.Headers);
                if (m_X.Done && m_X.Status > 0) h["STATUS"] = "HTTP/1.1 " + m_X.Status;
                return h;
            }
        }

        internal static string Decode(byte[] b)
        {
            int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(b, skip, b.Length - skip);
        }

        public Texture2D texture
        {
            get
            {
                if (m_Texture == null && m_X.Done) { m_Texture = new Texture2D(2, 2); m_Texture.LoadImage(m_X.Body); }
                return m_Texture;
            }
        }
        /// <summary>
        /// This returns the same cached, readable texture as texture. Unity gives a separate
        /// non-readable texture.
        /// </summary>
        public Texture2D textureNonReadable { get { return texture; } }
        public void LoadImageIntoTexture(Texture2D tex) { if (m_X.Done) tex.LoadImage(m_X.Body); }
        public AssetBundle assetBundle { get { if (m_Bundle == null && m_X.Done) m_Bundle = AssetBundle.LoadFromMemory(m_X.Body); return m_Bundle; } }
        /// <summary>
        /// The downloaded body is never used, and the clip is made only from the URL's file name,
        /// even before the download is done. Unity decodes the received audio data, and the threeD,
        /// stream and audioType arguments of the overloads are ignored here.
        /// </summary>
        public AudioClip GetAudioClip() { return AudioClip.Silent(Path.GetFileNameWithoutExtension(url), 1f); }
        public AudioClip GetAudioClip(bool threeD) { return GetAudioClip(); }
        public AudioClip GetAudioClip(bool threeD, bool stream) { return GetAudioClip(); }
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) { return GetAudioClip(); }

        public void Dispose() { if (!m_X.Done) m_X.Abort(); }

        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
        // Form style: spaces as '+', the rest percent-encoded.
        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            var sb = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '*') sb.Append(c);
                else if (c == ' ') sb.Append('+');
                else sb.Append('%').Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
        public static string UnEscapeURL(string s) { return UnEscapeURL(s, Encoding.UTF8); }
        /// <summary>
        /// The encoding argument is ignored, and Uri.UnescapeDataString always decodes escapes as
        /// UTF-8. Unity decodes with the given encoding.
        /// </summary>
        public static string UnEscapeURL(string s, Encoding e) { return s == null ? null : Uri.UnescapeDataString(s.Replace('+', ' ')); }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class DownloadHandler : IDisposable
    {
        internal byte[] m_Data = new byte[0];
        internal bool m_Done;

        public byte[] data { get { return GetData(); } }
        public string text { get { return GetText(); } }
        public bool isDone { get { return m_Done; } }
        protected virtual byte[] GetData() { return m_Data; }
        protected virtual string GetText() { return WWW.Decode(m_Data); }
        internal virtual void Receive(byte[] body) { m_Data = body; m_Done = true; }
        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public static string GetContent(UnityWebRequest www) { return www.downloadHandler == null ? null : www.downloadHandler.text; }
    }

    public sealed class DownloadHandlerFile : DownloadHandler
    {
        private readonly string m_Path;
        public DownloadHandlerFile(string path) { m_Path = path; }
        public bool removeFileOnAbort { get; set; }
        /// <summary>
        /// The file is written in one go only after the whole body has arrived, and only when there
        /// was no network error. So an aborted request never leaves a file, and removeFileOnAbort
        /// is never read. Unity writes to the file as data comes in.
        /// </summary>
        internal override void Receive(byte[] body)
        {
            base.Receive(body);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(m_Path)));
            File.WriteAllBytes(m_Path, body);
        }
        protected override byte[] GetData() { throw new NotSupportedException("Raw data access is not supported"); }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        private Texture2D m_Texture;
        public DownloadHandlerTexture() { }
        /// <summary>
        /// The readable flag is ignored, and the texture is always made readable.
        /// </summary>
        public DownloadHandlerTexture(bool readable) { }
        public Texture2D texture { get { if (m_Texture == null && m_Done) { m_Texture = new Texture2D(2, 2); m_Texture.LoadImage(m_Data); } return m_Texture; } }
        public static Texture2D GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerTexture)?.texture; }
    }

    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        private AssetBundle m_Bundle;
        /// <summary>
        /// The url, version and crc arguments are ignored, so no CRC check or caching takes place.
        /// The GetAssetBundle overload that takes a Hash128 likewise drops the hash.
        /// </summary>
        public DownloadHandlerAssetBundle(string url, uint crc) { }
        public DownloadHandlerAssetBundle(string url, uint version, uint crc) { }
        public AssetBundle assetBundle { get { if (m_Bundle == null && m_Done) m_Bundle = AssetBundle.LoadFromMemory(m_Data); return m_Bundle; } }
        public static AssetBundle GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerAssetBundle)?.assetBundle; }
    }

    public sealed class DownloadHandlerAudioClip : DownloadHandler
    {
        private readonly string m_Url;
        /// <summary>
        /// The audioType and the received bytes are ignored. The clip depends only on the URL's
        /// file name, whereas Unity decodes the downloaded audio.
        /// </summary>
        public DownloadHandlerAudioClip(string url, AudioType audioType) { m_Url = url; }
        public AudioClip audioClip { get { return m_Done ? AudioClip.Silent(Path.GetFileNameWithoutExtension(m_Url), 1f) : null; } }
        public static AudioClip GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerAudioClip)?.audioClip; }
    }

    public class UploadHandler : IDisposable
    {
        internal byte[] m_Data;
        public byte[] data { get { return m_Data; } }
        public string contentType { get; set; }
        /// <summary>
        /// Upload progress is fixed at 1 even before the request is sent. Unity reports the real
        /// share of the body sent.
        /// </summary>
        public float progress { get { return 1f; } }
        public virtual void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_Data = data; }
    }

    public sealed class CertificateHandler : IDisposable
    {
        public void Dispose() { }
    }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbHEAD = "HEAD";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbCREATE = "CREATE";
        public const string kHttpVerbDELETE = "DELETE";

        public enum Result { InProgress = 0, Success = 1, ConnectionError = 2, ProtocolError = 3, DataProcessingError = 4 }

        private readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
        private HttpExchange m_X;
        private UnityWebRequestAsyncOperation m_Op;

        public UnityWebRequest() { method = kHttpVerbGET; }
        public UnityWebRequest(string url) : this() { this.url = url; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }
        public UnityWebRequest(Uri uri) : this(uri.ToString()) { }

        public string url { get; set; }
        public Uri uri { get { return new Uri(url); } set { url = value.ToString(); } }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public CertificateHandler certificateHandler { get; set; }
        public int timeout { get; set; }
        /// <summary>
        /// redirectLimit, chunkedTransfer, useHttpContinue and certificateHandler are only stored,
        /// and SendWebRequest never reads them. Redirects follow the shared HttpClient's own
        /// settings, unlike Unity, which honours these fields.
        /// </summary>
        public int redirectLimit { get; set; } = 32;
        public bool chunkedTransfer { get; set; }
        public bool useHttpContinue { get; set; } = true;
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;
        public bool disposeCertificateHandlerOnDispose { get; set; } = true;

        public bool isDone { get { return m_X != null && m_X.Done; } }
        public bool isNetworkError { get { return isDone && m_X.NetworkError; } }
        public bool isHttpError { get { return isDone && !m_X.NetworkError && m_X.Status >= 400; } }
        public Result result { get { return !isDone ? Result.InProgress : m_X.NetworkError ? Result.ConnectionError : m_X.Status >= 400 ? Result.ProtocolError : Result.Success; } }
        public string error { get { return isDone ? m_X.Error : null; } }
        public long responseCode { get { return isDone ? m_X.Status : -1; } }
        public float downloadProgress { get { return m_X == null ? -1f : m_X.Progress; } }
        public float uploadProgress { get { return m_X == null ? -1f : (m_X.Done ? 1f : 0f); } }
        public ulong downloadedBytes { get { return isDone ? (ulong)m_X.Body.Length : 0UL; } }
        public ulong uploadedBytes { get { return isDone && uploadHandler != null && uploadHandler.m_Data != null ? (ulong)uploadHandler.m_Data.Length : 0UL; } }
        public bool isModifiable { get { return m_X == null; } }

        /// <summary>
        /// There is no check that the request is still modifiable. Because SendWebRequest copies
        /// m_Headers when it starts, a header set afterwards is silently ignored, whereas Unity
        /// throws once the request has been sent.
        /// </summary>
        public void SetRequestHeader(string name, string value) { m_Headers[name] = value; }
        public string GetRequestHeader(string name) { return m_Headers.TryGetValue(name, out string v) ? v : null; }
        public string GetResponseHeader(string name) { return isDone && m_X.Headers.TryGetValue(name.ToUpperInvariant(), out string v) ? v : null; }
        public Dictionary<string, string> GetResponseHeaders() { return isDone ? new Dictionary<string, string>(m_X.Headers) : null; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Op != null) return m_Op;
            m_Op = new UnityWebRequestAsyncOperation { webRequest = this };
            m_X = new HttpExchange();
            var headers = new Dictionary<string, string>(m_Headers);
            if (uploadHandler != null && uploadHandler.contentType != null && !headers.ContainsKey("Content-Type")) headers["Content-Type"] = uploadHandler.contentType;
            HttpExchange x = m_X;
            UnityWebRequestAsyncOperation op = m_Op;
            x.Start(method, url, uploadHandler == null ? null : uploadHandler.m_Data, headers, timeout, () =>
            {
                if (downloadHandler != null && !x.NetworkError)
                {
                    // When the download handler fails, only the error text is set. result then
                    // still reports Success, or ProtocolError for a status of 400 or above,
                    // because DataProcessingError is never returned, whereas Unity reports
                    // DataProcessingError.
                    try { downloadHandler.Receive(x.Body); }
                    catch (Exception e) { x.Error = e.Message; }
                }
            }, op.FinishFromThread);
            return m_Op;
        }
        [Obsolete("use SendWebRequest")]
        public AsyncOperation Send() { return SendWebRequest(); }
        public void Abort() { m_X?.Abort(); }

        public void Dispose()
        {
            // disposeCertificateHandlerOnDispose is never consulted, and the certificate handler
            // is left undisposed. Unity disposes it when that flag is set.
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
            if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
        }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }
        public static UnityWebRequest Delete(string uri) { return new UnityWebRequest(uri, kHttpVerbDELETE); }
        public static UnityWebRequest Head(string uri) { return new UnityWebRequest(uri, kHttpVerbHEAD); }
        public static UnityWebRequest Put(string uri, byte[] bodyData)
        {
            return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData) { contentType = "application/octet-stream" });
        }
        public static UnityWebRequest Put(string uri, string bodyData) { return Put(uri, Encoding.UTF8.GetBytes(bodyData ?? "")); }
        public static UnityWebRequest Post(string uri, string postData)
        {
            byte[] body = Encoding.UTF8.GetBytes(postData ?? "");
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(body) { contentType = "application/x-www-form-urlencoded" });
        }
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(formData.data));
            foreach (var h in formData.headers) { r.uploadHandler.contentType = h.Value; }
            return r;
        }
        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            var f = new WWWForm();
            foreach (var p in formFields) f.AddField(p.Key, p.Value);
            return Post(uri, f);
        }

        public static string EscapeURL(string s) { return WWW.EscapeURL(s); }
        public static string EscapeURL(string s, Encoding e) { return WWW.EscapeURL(s, e); }
        public static string UnEscapeURL(string s) { return WWW.UnEscapeURL(s); }
        public static byte[] SerializeSimpleForm(Dictionary<string, string> formFields)
        {
            var f = new WWWForm();
            foreach (var p in formFields) f.AddField(p.Key, p.Value);
            return f.data;
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerTexture(), null); }
        /// <summary>
        /// The nonReadable flag is ignored, and the texture is always readable.
        /// </summary>
        public static UnityWebRequest GetTexture(string uri, bool nonReadable) { return GetTexture(uri); }
    }

    public static class UnityWebRequestAssetBundle
    {
        public static UnityWebRequest GetAssetBundle(string uri) { return GetAssetBundle(uri, 0u); }
        public static UnityWebRequest GetAssetBundle(string uri, uint crc) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(uri, crc), null); }
        public static UnityWebRequest GetAssetBundle(string uri, uint version, uint crc) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(uri, version, crc), null); }
        public static UnityWebRequest GetAssetBundle(string uri, Hash128 hash, uint crc) { return GetAssetBundle(uri, crc); }
    }

    public static class UnityWebRequestMultimedia
    {
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAudioClip(uri, audioType), null); }
    }
}
