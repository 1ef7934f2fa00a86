// Stand-in for the web server (WAS): HTTP on 127.0.0.1. A request is a JSON body posted to the
// address named after its request class (LoginAuthRequest to .../LoginAuth), read and answered
// through the game's own request and response classes and MiniJsonHelper. It answers the requests
// the start makes: the sign-in, which names the game server, the version check, and the shop and
// package lists, which hold nothing for a new player. Billing answers unpaid.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Assets.Scripts.Network.WAS;

namespace Servers
{
    public sealed partial class WebServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly int port;
        readonly Dictionary<string, Func<string, Response>> apis;
        readonly ConcurrentDictionary<string, string> signedIn = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// The game server that the sign-in names.
        /// </summary>
        public int GamePort;

        public WebServer(int port)
        {
            this.port = port;
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));

            apis = new Dictionary<string, Func<string, Response>>(StringComparer.OrdinalIgnoreCase)
            {
                { "LoginAuth", LoginAuth },
                { "VersionCheck", VersionCheck },
                { "PushTokenUpdate", body => Success(new Response()) },
                { "ShopFirstPurchaseRewardInfo", body => Success(new ShopFirstPurchaseRewardInfoResponse { IsPossibleFirstPurchaseReward = true, GoldFirstPurchaseRewardInfo = new List<ShopGoldFirstPuchaseRewardInfo>() }) },
                { "PurchasePriceInfo", body => Success(new PurchasePriceInfoResponse { Info = new List<PriceInfo>() }) },
                { "PeriodPackageReward", body => Success(new PeriodPackageRewardResponse { RewardedList = new List<PeriodPackageInfo>() }) },
                { "BonusPackageRewardInfo", body => Success(new BonusPackageRewardInfoResponse { RewardedList = new List<BonusPackageRewardInfo>() }) },
                { "PurchaseInApp", body => Unpaid(MiniJsonHelper.Deserialize<PurchaseInAppRequest>(body)) },
                { "PurchasePackageBonus", body => new PurchasePackageBonusResponse { shopId = MiniJsonHelper.Deserialize<PurchasePackageBonusRequest>(body)?.shopId, Status = PurchaseStatus.eFail } },
            };
            // A job's answers in its own part (WebServer.<Job>.cs): Response Api(string body), named after the api.
            foreach (System.Reflection.MethodInfo method in GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
                if (method.ReturnType == typeof(Response) && method.GetParameters().Length == 1 && method.GetParameters()[0].ParameterType == typeof(string) && !apis.ContainsKey(method.Name))
                    apis[method.Name] = (Func<string, Response>)method.CreateDelegate(typeof(Func<string, Response>), this);
        }

        public int Port
        {
            get { return port; }
        }

        /// <summary>
        /// The access token each device id signed in with.
        /// </summary>
        public string SignedInToken(string deviceID)
        {
            string token;
            return signedIn.TryGetValue(deviceID, out token) ? token : null;
        }

        public void Start()
        {
            listener.Start();
            new Thread(AcceptLoop) { Name = "WebServer_Accept", IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        void AcceptLoop()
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
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        void Serve(HttpListenerContext context)
        {
            using (HttpListenerResponse response = context.Response)
            {
                string path = context.Request.Url.AbsolutePath.TrimEnd('/');
                string api = path.Substring(path.LastIndexOf('/') + 1);
                Func<string, Response> handler;
                if (context.Request.HttpMethod != "POST" || !apis.TryGetValue(api, out handler))
                {
                    Console.WriteLine("[web] no answer here for {0} {1}", context.Request.HttpMethod, path);
                    response.StatusCode = (int)HttpStatusCode.NotFound;
                    return;
                }

                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();

                byte[] answer = Encoding.UTF8.GetBytes(MiniJsonHelper.Serialize(handler(body)));
                // Each answer closes its connection: a kept one that the listener drops fails the client's next request.
                response.KeepAlive = false;
                response.ContentType = "application/json";
                response.ContentLength64 = answer.Length;
                response.OutputStream.Write(answer, 0, answer.Length);
            }
        }

        /// <summary>
        /// The device's signed-in account: with its tokens it gets the game server's address.
        /// </summary>
        Response LoginAuth(string body)
        {
            LoginAuthRequest request = MiniJsonHelper.Deserialize<LoginAuthRequest>(body);
            LoginAuthResponse response = new LoginAuthResponse();
            if (request == null || string.IsNullOrEmpty(request.AccessToken) || string.IsNullOrEmpty(request.DeviceID))
                return response;

            signedIn[request.DeviceID] = request.AccessToken;
            Console.WriteLine("[web] sign-in of {0}", request.DeviceID);

            response.ResultCode = ErrorCode.Success;
            response.GameToken = request.AccessToken;
            response.GameServerID = GameServer.SERVER_ID;
            response.GameServerIP = IPAddress.Loopback.ToString();
            response.GameServerPort = (short)GamePort;
            return response;
        }

        /// <summary>
        /// The versions this server expects: the client's own major version, and no bundle newer
        /// than the ones the client was built with (bundle version 0).
        /// </summary>
        static Response VersionCheck(string body)
        {
            VersionCheckRequest request = MiniJsonHelper.Deserialize<VersionCheckRequest>(body);
            int major;
            if (request == null || !int.TryParse(request.ClientVersion, out major))
                return new VersionCheckResponse();
            return Success(new VersionCheckResponse { MajorVersion = major, BundleVersion = 0 });
        }

        static Response Success(Response response)
        {
            response.ResultCode = ErrorCode.Success;
            return response;
        }

        /// <summary>
        /// No purchase is paid here: the answer keeps the payment key and says it failed.
        /// </summary>
        static Response Unpaid(PurchaseInAppRequest request)
        {
            return new PurchaseInAppResponse { PaymentKey = request?.PaymentKey, Status = PurchaseStatus.eFail };
        }
    }
}
