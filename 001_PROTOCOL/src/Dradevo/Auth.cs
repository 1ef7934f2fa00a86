using System;
using PrivateDradevo;
using PrivateDradevo.SimpleJSON;
using PrivateDradevo.Helper;
using PrivateDradevo.Callback;

namespace Dradevo 
{
    public static class Auth
    {
        #region Google Auth

        public class AuthProviderGoogle : IAuthProvider
        {
            private Settings.Platform _platform;
            private string _googleClientID;
            private string _googleServerID;

            public AuthProviderGoogle(string googleClientID, string googleServerID)
            {
                this._googleClientID = googleClientID;
                this._googleServerID = googleServerID;
                _platform = Settings.Platform.AOS;
            }

            public AuthProviderGoogle(Settings.Platform platform, string googleClientID, string googleServerID)
            {
                this._platform = platform;
                this._googleClientID = googleClientID;
                this._googleServerID = googleServerID;
            }

            public Settings.Platform Platform
            {
                get { return this._platform; }
            }

            public Settings.AuthProviderType AuthProviderType
            {
                get { return Settings.AuthProviderType.GOOGLE; }
            }
            public string AuthProviderClientID
            {
                get { return this._googleClientID; }
                set { this._googleClientID = value; }
            }
            public string AuthProviderID
            {
                get { return this._googleServerID; }
                set { this._googleServerID = value; }
            }


            public int AuthTypeId
            {
                get
                {
                    return (int)AuthType.GOOGLE;
                }
            }

            public string AuthTypeName
            {
                get
                {
                    return "GOOGLE";
                }
            }

            public string AuthProviderClientIdDesc
            {
                get
                {
                    return "Google Client ID";
                }
            }

            public string AuthProviderIdDesc
            {
                get
                {
                    return "Google Server ID";
                }
            }

            public JSONNode Json
            {
                get
                {
                    JSONNode json = new JSONClass();
                    json["auth_thpe_name"] = AuthTypeName;
                    json["auth_type"].AsInt = AuthTypeId;
                    json["google_client_id"] = _googleClientID;
                    json["google_server_id"] = _googleServerID;
                    return json;
                }
            }
        }

        #endregion // Google Auth

        #region Facebook Auth

        public class AuthProviderFacebook : IAuthProvider
        {
            private Settings.Platform _platform;
            private string _facebookAppID;

            public AuthProviderFacebook(string facebookAppID)
            {
                this._facebookAppID = facebookAppID;
                this._platform = Settings.Platform.AOS;
            }

            public AuthProviderFacebook(Settings.Platform platform, string facebookAppID)
            {
                this._platform = platform;
                this._facebookAppID = facebookAppID;
            }

            public Settings.Platform Platform
            {
                get { return this._platform; }
            }

            public Settings.AuthProviderType AuthProviderType
            {
                get { return Settings.AuthProviderType.FACEBOOK; }
            }

            public string AuthProviderClientID
            {
                get { return string.Empty; }
            }
            public string AuthProviderID
            {
                get { return this._facebookAppID; }
                set { this._facebookAppID = value; }
            }


            public int AuthTypeId
            {
                get
                {
                    return (int)AuthType.FACEBOOK;
                }
            }

            public string AuthTypeName
            {
                get
                {
                    return "FACEBOOK";
                }
            }

            public string AuthProviderClientIdDesc
            {
                get
                {
                    return string.Empty;
                }
            }

            public string AuthProviderIdDesc
            {
                get
                {
                    return "FaceBook App ID";
                }
            }
            public JSONNode Json
            {
                get
                {
                    JSONNode json = new JSONClass();
                    json["auth_thpe_name"] = AuthTypeName;
                    json["auth_type"].AsInt = AuthTypeId;
                    json["facebook_app_id"] = _facebookAppID;
                    return json;
                }
            }
        }

        #endregion // Facebook Auth

        #region GameCenter
        public class AuthProviderGamecenter : IAuthProvider
        {
            private Settings.Platform _platform;

            public AuthProviderGamecenter()
            {
            }

            public AuthProviderGamecenter(Settings.Platform platform)
            {
                this._platform = platform;
            }

            public Settings.Platform Platform
            {
                get { return this._platform; }
            }

            public Settings.AuthProviderType AuthProviderType
            {
                get { return Settings.AuthProviderType.GAMECENTER; }
            }

            public string AuthProviderClientID
            {
                get { return string.Empty; }
            }
            public string AuthProviderID
            {
                get { return string.Empty; }
            }


            public int AuthTypeId
            {
                get
                {
                    return -1;
                }
            }

            public string AuthTypeName
            {
                get
                {
                    return "GAMECENTER";
                }
            }

            public string AuthProviderClientIdDesc
            {
                get
                {
                    return string.Empty;
                }
            }

            public string AuthProviderIdDesc
            {
                get
                {
                    return string.Empty;
                }
            }

            public JSONNode Json
            {
                get
                {
                    JSONNode json = new JSONClass();
                    json["auth_thpe_name"] = AuthTypeName;
                    json["auth_type"].AsInt = AuthTypeId;
                    return json;
                }
            }
        }
        #endregion

        #region Constans

        // 1.3.5 ==> 1.4.1 그대로 사용중
        public enum AuthType
        {
            AUTO_LOGIN = 0,     // 일반
            GUEST = 1,          // 게스트 회원
            EMAIL = 3,          // 이메일 회원
            FACEBOOK = 4,       // 페이스북 회원
            GOOGLE = 5,         // 구글 회원
            JOIN = 10,           // 조인 회원
            FB_GAMEROOM = 23,
            GAMECENTER = 26  // 게임센터 회원
        }

        public enum LoginUIType
        {
            AUTO_LOGIN = 0,
            LOGIN_UI = 1,
            SWITCH_ACCOUNT_UI = 2,
        }

        public enum SessionState
        {
            ACCESS = 0,         // Access Success
            ACCESS_FAILED = 1,  // Access Failed
            OPEN = 2,           // Session Open
            TOKEN_REISSUED = 3, // AccessToken Reissued
            CLOSED = 4,         // Session Closed
            WITHDRAW = 5,       // 회원탈퇴 완료
            JOIN = 6              // 조인회원
        }

        public enum ProfileUIState
        {
            WITHDRAW,
            DUPLICATE_ACCOUNT,
            CLOSED,
            LOGOUT
        }

        // 1.3.5 그대로 임.
        public enum EmailOperationType
        {
            EMAIL_FIND_PASSWD = 11,
            EMAIL_DUPLICATE = 12,
            EMAIL_CHANGE_PASSWORD = 13,
            EMAIL_CHECK_PASSWORD = 14,
            EMAIL_CHANGE = 16,
            EMAIL_CERT_SEND = 21
        }

        private static IDradevoAuthHelper _sessionHelper = null;

        private static IDradevoAuthHelper SessionHelper
        {
            get
            {
                if (_sessionHelper == null)
                {
                    JLog.Verbose("SessionHelper created");
#if UNITY_ANDROID
                    _sessionHelper = new DradevoAuthAndroidHelper();
#elif UNITY_IOS
                    _sessionHelper = new DradevoAuthIosHelper();
#elif UNITY_EDITOR
                    _sessionHelper = new DradevoAuthEditorHelper();
#else
                    _sessionHelper = new DradevoAuthEmptyHelper();
#endif
                }
                return _sessionHelper;
            }
        }

        // 조인에서 등재된 계정(이메일/SNS(페이스북 게임룸은 제외)) 유효 여부 확인
        public static bool HasAccessToken()
        {
            return SessionHelper.HasAccessToken();
        }

        // 로그인된 계정 확인 ( 게임 시작 시 호출하는게 정석)
        public static bool IsLoggedIn()
        {
            return SessionHelper.IsLoggedIn();
        }

        /// <summary>
        /// 정상 로그인 이력 여부 확인(최초 로그인 시 true)
        /// </summary>
        /// <returns></returns>
        public static bool IsAlreadyLogin()
        {
            return SessionHelper.IsAlreadyLogin();
        }

        /// <summary>
        /// 접속 중인 유저의 AccessToken 받아 옴.
        /// </summary>
        /// <returns></returns>
        public static string GetAccessToken()
        {
            return SessionHelper.GetAccessToken();
        }

        /// <summary>
        /// 접속 중인 유저의 RefheshToken 받아 옴.
        /// </summary>
        /// <returns></returns>
        public static string GetRefreshToken()
        {
            return SessionHelper.GetRefreshToken();
        }

        /// <summary>
        /// 접속 중인 유저가 게스트 유저인지 확인
        /// </summary>
        /// <returns></returns>
        public static bool IsGuestUser()
        {
            return SessionHelper.IsGuestUser();
        }

        /// <summary>
        /// 접속 중인 유저의 계정유형 확인(조인계정: null)
        /// </summary>
        /// <returns></returns>
        public static AuthType? GetCurrentAuthType()
        {
            int authType = SessionHelper.GetCurrentAuthType();
            if (authType == -1) return null;
            return (AuthType)authType;
        }


        public static void SetIgnoreEULA(bool ignoreEULA)
        {
            SessionHelper.SetIgnoreEULA(ignoreEULA);
        }

        public static void SetAuthProviders(params IAuthProvider[] authProviders)
        {
            if (authProviders == null)
            {
                SessionHelper.SetAuthProviders(string.Empty);
                return;
            }
            JSONArray authProvidersArray = new JSONArray();

            for (int i = 0; i < authProviders.Length; i++)
            {
                IAuthProvider provider = authProviders[i];
                authProvidersArray[i] = provider.Json;
            }

            SessionHelper.SetAuthProviders(authProvidersArray.ToString());
        }

        /// <summary>
        /// 고객센터 호출 시 사용하며, 필수값은 아니지만 셋팅하게 되면 넘겨 준 값에 대한 정보까지 고객센터에 전달됩니다.
        /// </summary>
        /// <param name="gameNickName"> 필수 - 게임 내 닉네임, null or string </param>
        /// <param name="gameServerName"> 필수 - 게임 서버명, null or string</param>
        /// <param name="userFieldsJson"> 자유 양식 </param>
        public static void SetCustomerServiceInfo(string gameNickName, string gameServerName, string userFieldsJson)
        {
            if (gameNickName == null)
                gameNickName = string.Empty;

            if (gameServerName == null)
                gameServerName = string.Empty;

            if (userFieldsJson == null)
                userFieldsJson = string.Empty;

            SessionHelper.SetCustomerServiceInfo(gameNickName, gameServerName, userFieldsJson);
        }

        /// <summary>
        /// 약관 동의
        /// </summary>
        /// <param name="callback"></param>
        public static void ShowClickWrapByUI(Action<Result> callback)
        {
            SessionHelper.ShowClickWrapByUI(GetCommonCallbackId(callback));
        }

        public static void ShowProfileByUI(Action<Result, ProfileUIState, string> callback)
        {
            string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>(result =>
            {
                JLog.Verbose("Sho Profile Callback - " + result.ToString());

                ProfileUIState state = ProfileUIState.CLOSED;
                string data = string.Empty;

                if (result.IsSuccess)
                {
                    state = (ProfileUIState)Enum.Parse(typeof(ProfileUIState), result.Data["profile_ui_state"]);
                    data = result.Data["profile_ui_data"];
                }

                callback(result.DradevoResult, state, data);
            });

            SessionHelper.ShowProfileByUI(callbackId);
        }

        public static void ShowCustomerServiceByUI(string gameNickName, string gameServerName, string userFieldsJson, Action<Result> callback)
        {
            if (gameNickName == null)
                gameNickName = string.Empty;

            if (gameServerName == null)
                gameServerName = string.Empty;

            if (userFieldsJson == null)
                userFieldsJson = string.Empty;

            string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>(result =>
            {
                callback(result.DradevoResult);
            });

            SessionHelper.ShowCustomerServiceByUI(callbackId, gameNickName, gameServerName, userFieldsJson);
        }

        /// <summary>
        ///  CI에서 제공되는 auth type에 의한 SNS 로그인
        /// </summary>
        /// <param name="authType">CI에서 제공되는 auth type enum (FACEBOOK/GOOGLE)</param>
        /// <param name="callback">Result </param>
        public static void Login(AuthType authType, Action<Result> callback)
        {
            SessionHelper.Login(GetCommonCallbackId(callback), authType);
        }

        /// <summary>
        ///  CI에서 제공되는 auth type에 의한 SNS 로그인
        /// </summary>
        /// <param name="authType">CI에서 제공되는 auth type enum (FACEBOOK/GOOGLE)</param>
        /// <param name="callback">Result</param>
        public static void Login(AuthType authType, string snsAccessToken, Action<Result> callback)
        {
            SessionHelper.Login(GetCommonCallbackId(callback), authType, snsAccessToken);
        }

        /// <summary>
        ///  CI에서 제공되는 login_email에 의한 이메일 로그인
        /// </summary>
        /// <param name="email">email</param>
        /// <param name="password">password</param>
        /// <param name="callback">Result</param>
        public static void LoginWithEmail(string email, string password, Action<Result> callback)
        {
            SessionHelper.LoginWithEmail(GetCommonCallbackId(callback), email, password);
        }

        /// <summary>
        ///  CI에서 제공되는 login_join에 의한 이메일 로그인 
        /// </summary>
        /// <param name="email">email</param>
        /// <param name="password">play_password</param>
        /// <param name="callback">Result</param>
        public static void LoginWithJoin(string email, string password, Action<Result> callback)
        {
            SessionHelper.LoginWithJoin(GetCommonCallbackId(callback), email, password);
        }

        /// <summary>
        ///  CI에서 제공되는 login_kakao에 의한 카카오 로그인
        /// </summary>
        /// <param name="kakaoAccessToken">accessToken</param>
        /// <param name="callback">Result</param>
        public static void LoginWithKakao(string kakaoAccessToken, string kakaoPlayerId, Action<Result> callback)
        {
            SessionHelper.LoginWithKakao(GetCommonCallbackId(callback), kakaoAccessToken, kakaoPlayerId);
        }

        /// <summary>
        /// SDK에서 제공되는 로그인 interface
        /// </summary>
        /// <param name="loginUIType"> SDK에서 제공되는 login type</param>
        /// <param name="callback">Result</param>
        public static void LoginByUI(LoginUIType loginUIType, Action<Result> callback)
        {
            SessionHelper.LoginByUI(GetCommonCallbackId(callback), loginUIType);
        }

        /// <summary>
        /// CI에서 제공되는 SNS 계정연동
        /// </summary>
        /// <param name="authType">auth type (FaceBook/Google)</param>
        /// <param name="callback">Result</param>
        public static void LinkServiceWithAuthType(AuthType authType, Action<Result> callback)
        {
            SessionHelper.LinkServiceWithAuthType(GetCommonCallbackId(callback), authType);
        }

        /// <summary>
        /// CI에서 제공되는 SNS 계정연동
        /// </summary>
        /// <param name="authType">auth type (FaceBook/Google)</param>
        /// <param name="callback">Result</param>
        public static void LinkServiceWithAuthType(AuthType authType, string snsAccessToken, Action<Result> callback)
        {
            SessionHelper.LinkServiceWithAuthType(GetCommonCallbackId(callback), authType, snsAccessToken);
        }

        /// <summary>
        /// CI에서 제공되는 이메일 계정연동
        /// </summary>
        /// <param name="email"></param>
        /// <param name="password"></param>
        /// <param name="callback"></param>
        public static void LinkServiceWithEmail(string email, string password, Action<Result> callback)
        {
            SessionHelper.LinkServiceWithEmail(GetCommonCallbackId(callback), email, password);
        }

        /// <summary>
        /// SDK에서 제공되는 계정연동 interface (조인가입/SNS 가입)
        /// </summary>
        /// <param name="callback">Result</param>
        public static void LinkServiceWithGuestByUI(Action<Result> callback)
        {
            SessionHelper.LinkServiceWithGuestByUI(GetCommonCallbackId(callback));
        }

        /// <summary>
        /// 로그아웃
        /// </summary>
        /// <param name="callback">Result</param>
        public static void Logout(Action<Result> callback)
        {
            string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>(result =>
            {
                if (result.IsSuccess)
                {
                    User.LocalUser = null;
                }
                callback(result.DradevoResult);
            });

            SessionHelper.Logout(callbackId);
        }

        /// <summary>
        /// 게임계정으로 가입해 있는 사용자의 회원 탈퇴
        /// </summary>
        /// <param name="callback">Result</param>
        public static void Withdraw(Action<Result> callback)
        {
            string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>(result =>
            {
                if (result.IsSuccess)
                {
                    User.LocalUser = null;
                }
                callback(result.DradevoResult);
            });

            SessionHelper.Withdraw(callbackId);
        }

        /// <summary>
        /// 계정 연동 후 인증 요청 메일함
        /// </summary>
        /// <param name="userkey">userKey</param>
        /// <param name="callback">Result</param>
        public static void RequestMergeAccount(string userkey, Action<Result> callback)
        {
            SessionHelper.RequestMergeAccount(GetCommonCallbackId(callback), userkey);
        }

        /// <summary>
        /// 계정 연동 후 기다리는 로그인을 수행 할 계정의 로그인 타입
        /// </summary>
        /// <param name="authType">로그인 타입</param>
        /// <param name="callback">Result, userKey</param>
        public static void RequestVerifyAccount(AuthType authType, Action<Result, string> callback)
        {
            string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>(result =>
            {
                callback(result.DradevoResult, result.Data.ToString());
            });

            SessionHelper.RequestVerifyAccount(callbackId, authType);
        }

        /// <summary>
        /// 조인 계정(이메일계정) 정보 수정
        /// </summary>
        /// <param name="operationType">처리방식</param>
        /// <param name="email">대상 email</param>
        /// <param name="password">대상 password</param>
        /// <param name="callback">Result 결과</param>
        public static void ManagementEmailAccount(EmailOperationType operationType, string email, string password, Action<Result> callback)
        {
            SessionHelper.ManagementEmailAccount(GetCommonCallbackId(callback), operationType, email, password);
        }

        /// <summary>
        /// 중국실명인증 이력 확인
        /// </summary>
        /// <param name="callback"> boolean: exist </param>
        public static void CheckExistChineseRealName(Action<Result, bool> callback)
        {
            string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>((result) =>
            {
                if (result.IsSuccess)
                {
                    JSONNode data = result.Data;
                    if (data["exists"].AsInt == 1)
                    {
                        callback(result.DradevoResult, true);
                    }
                    else
                    {
                        callback(result.DradevoResult, false);
                    }
                }
                else
                {
                    callback(result.DradevoResult, false);
                }
            });

            SessionHelper.CheckExistChineseRealName(callbackId);
        }

        /// <summary>
        /// 중국실명인증 API 호출
        /// </summary>
        /// <param name="realName">real name</param>
        /// <param name="idNumber">id number</param>
        /// <param name="callback">Result</param>
        public static void AddChineseRealName(string realName, string idNumber, Action<Result> callback)
        {
            SessionHelper.AddChineseRealName(GetCommonCallbackId(callback), realName, idNumber);
        }

        /// <summary>
        /// 중국실명인증 Web View에 의한 실명인증
        /// </summary>
        /// <param name="callback">Result</param>
        public static void ShowChineseRealNameAuthByUI(Action<Result> callback)
        {
            SessionHelper.ShowChineseRealNameAuthByUI(GetCommonCallbackId(callback));
        }


        /// <summary>
        /// Dradevo authHelper Common Callback
        /// 1. SHOW, LOGIN, LOGOUT, JOIN, LINK, HISTORY
        /// </summary>
        /// <param name="callback"></param>
        /// <returns></returns>
        private static string GetCommonCallbackId(Action<Result> callback)
        {
            string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>(result =>
            {
                callback(result.DradevoResult);
            });

            return callbackId;
        }

        public static void UpdateProfileImage(Action<Result> callback)
        {
            string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>(result =>
            {
                callback(result.DradevoResult);
            });

            SessionHelper.UpdateProfileImage(callbackId);
        }

        #endregion
    }
}
