// Plain stand-in for the chat's translator, the outside web service the game asks at its own
// address (Detect?text=..., Translate?text=...&from=..&to=.., each answered with one serialized
// string): an HTTP service on 127.0.0.1, started on first use. Rewrite maps the service's address to
// it, for the engine stand-in's WebAccess.Rewrite. It detects no language (an empty answer) and
// hands the text back marked with the language asked: "[to] text".
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Threading;

namespace Translator
{
    public static class TranslatorService
    {
        /// <summary>The service's address as the game names it.</summary>
        public const string Address = "https://api.microsofttranslator.com/";

        static readonly object s_lock = new object();
        static string s_local;

        /// <summary>
        /// The translator's addresses on the stand-in; any other address as it is.
        /// </summary>
        public static string Rewrite(string url)
        {
            if (url == null || !url.StartsWith(Address, StringComparison.OrdinalIgnoreCase))
                return url;
            return Start() + url.Substring(Address.Length);
        }

        /// <summary>
        /// The text marked with the language asked.
        /// </summary>
        public static string Translate(string text, string to)
        {
            return string.Format("[{0}] {1}", to, text);
        }

        static string Start()
        {
            lock (s_lock)
            {
                if (s_local != null)
                    return s_local;

                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();

                HttpListener listener = new HttpListener();
                s_local = string.Format("http://127.0.0.1:{0}/", port);
                listener.Prefixes.Add(s_local);
                listener.Start();
                new Thread(() => Serve(listener)) { Name = "Translator", IsBackground = true }.Start();
                return s_local;
            }
        }

        static void Serve(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }

                string path = context.Request.Url.AbsolutePath;
                string text = context.Request.QueryString["text"] ?? string.Empty;
                string answer = path.EndsWith("/Detect", StringComparison.OrdinalIgnoreCase) ? string.Empty
                    : Translate(text, context.Request.QueryString["to"] ?? string.Empty);

                using (MemoryStream body = new MemoryStream())
                {
                    new DataContractSerializer(typeof(string)).WriteObject(body, answer);
                    context.Response.ContentType = "application/xml";
                    context.Response.OutputStream.Write(body.GetBuffer(), 0, (int)body.Length);
                }
                context.Response.Close();
            }
        }
    }
}
