using System;
using UnityEngine;
using Dradevo;
using PrivateDradevo.Callback;
using PrivateDradevo;
using PrivateDradevo.Helper;
using PrivateDradevo.SimpleJSON;

namespace Dradevo{
		/// <summary>
		/// Game-facing common API: SDK init, the native event receiver, service URL lookup, device
		/// info, language, toast, web view and policy URL.
		/// </summary>
		public static class Common{
				/// <summary>
				/// All five URLs stay empty until a RequestDradevoServiceURL reply is handled. The
				/// getters below return these cached values and never ask native code.
				/// </summary>
				private static string AccountServiceURL = string.Empty;
				private static string ConentsServiceURL = string.Empty;
				private static string BillingServiceURL = string.Empty;
				private static string SystemServiceURL = string.Empty;
				private static string MessageServiceURL = string.Empty;

				private static IDradevoCommonHelper _commonHelper = null;

				private static IDradevoCommonHelper CommonHelper
				{
						get
						{
								if(_commonHelper == null)
								{
										// Always the Android helper, created on first use.
										_commonHelper = new DradevoCommonAndroidHelper();
								}
								return _commonHelper;
						}
				}

				/// <summary>
				/// AccountServiceURL을 반환함.
				/// </summary>
				/// <returns>AccountServiceURL</returns>
				public static string GetAccountServiceURL()
				{
						return AccountServiceURL;
				}
				
				/// <summary>
				/// ContentsServiceURL을 반환함.
				/// </summary>
				/// <returns>ContentsServiceURL</returns>
				public static string GetContentsServiceURL()
				{
						return ConentsServiceURL;
				}
				
				/// <summary>
				/// BillingServiceURL을 반환함.
				/// </summary>
				/// <returns>BillingServiceURL</returns>
				public static string GetBillingServiceURL()
				{
						return BillingServiceURL;
				}
				
				/// <summary>
				/// SystemServiceURL을 반환함.
				/// </summary>
				/// <returns>SystemServiceURL</returns>
				public static string GetSystemServiceURL()
				{
						return SystemServiceURL;
				}
		
				/// <summary>
				/// MessageServiceURL을 반환함.
				/// </summary>
				/// <returns>MessageServiceURL</returns>
				public static string GetMessageServiceURL()
				{
						return MessageServiceURL;
				}
				

		
				/// <summary>
				/// 로그 레벨 구분
				/// </summary>
		public enum LogLevel {
			/// <summary>
			/// 로그 레벨 DEBUG.
			/// </summary>
			DEBUG = 1,
			/// <summary>
			/// 로그 레벨 RELEASE.
			/// </summary>
			RELEASE = 2,
		};

				/// <summary>
				/// 마켓 타입.
				/// </summary>
				public enum Market
		{
					/// <summary>
					/// 앱 스토어 마켓
					/// </summary>
					APPLE_STORE = 0,
					/// <summary>
					/// Play 스토어 마켓
					/// </summary>
					GOOGLE = 1,
					/// <summary>
					/// 원스토어 마켓
					/// </summary>
					ONESTORE = 2,
					MYCARD = 21,
					FACEBOOK_GAMEROOM = 23,
					ALIPAY = 25,
					AMAZON = 27,
		}

				/// <summary>
				/// InitWithEditor
				/// Dradevo SDK 소스로 테스트 헤볼 경우 사용.
				/// 프리팹으로 사용하면 호출하지 마세요~!
				/// </summary>
				public static void InitWithEditor()
				{
						// Reads every value back from Settings, then also applies the auth
						// providers, which Init does not set.
						Common.Init(Settings.ClientSecretKey, Settings.GameCode, 
							Settings.SelectMarket, Settings.LogMode);
			
						Auth.SetAuthProviders(Settings.AuthProviders);
				}

				/// <summary>
				/// 조이플 SDK를 초기화
				/// </summary>
				/// <param name="clientSecretKey">개발사 API secretkey</param>
				/// <param name="gameCode">게임 코드</param>
				/// <param name="market">게임 마켓 코드</param>
				/// <param name="logLevel">로그 레벨</param>
				public static void Init(string clientSecretKey, int gameCode, Market market, LogLevel logLevel)
				{
						// Settings is written before the native Init, so Settings.GetMarketType
						// reflects the new market immediately. Billing's AGENCY checks rely on
						// that.
						Settings.SetActiveMarket(market);
						Settings.LogMode = logLevel;
						Settings.ClientSecretKey = clientSecretKey;
						Settings.GameCode = gameCode;

						// The log level is sent as an int: DEBUG is 1 and RELEASE is 2.
						CommonHelper.Init(clientSecretKey, gameCode, market, (int)logLevel);
				}

				/// <summary>
				/// 네이브에서의 이벤트(Web SSO 등)를 수신하기 위한 리스너 등록, 한번만 해주면 됨
				/// </summary>
				/// <param name="callback">수신된 이벤트 애 대한 처리 결과 리스너 (이벤트 코드: Event Code Enum 참고)</param>
				public static void SetNativeEventReceiver(Action<string> callback)
				{
						// Only replies with a data node reach the callback. Others are dropped
						// without notice. The manager keeps this entry for later events only while
						// replies name SetNativeEventReceiver or set is_keep_callback.
						string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>(delegate(BaseResult result) {
								
								if(result.Data != null)
								{
										callback(result.Data.ToString());
								}
						});
						
						CommonHelper.SetNativeEventReceiver(callbackId);
				}

				/// <summary>
				/// 조이플 SDK를 중국 빌드용으로 설정
				/// </summary>
				/// <param name="enable">Whether to enable</param>
				public static void SetChinaBuild(bool enable)
				{
						CommonHelper.SetChinaBuild(enable);
				}

				/// <summary>
				/// 원스토어 IAP 인증 서버의 서비스 스테이지를 설정한다. (릴리즈, 테스트)\n
				/// true - 원스토어 IAP 인증 서버의 서비스 스테이지를 릴리즈 스테이지로 설정.
				/// false - 원스토어 IAP 인증 서버의 서비스 스테이지를 테스트 스테이지로 설정.
				/// \n적용전 additionalOneStore를 통해 App License Key 설정 및 로그 레벨 DEBUG 설정
				/// </summary>
				/// <param name="isRelease">릴리즈여부</param>
				public static void SetIsOneStoreIapReleaseMode(bool isRelease)
				{
						CommonHelper.SetIsOneStoreIapReleaseMode(isRelease);
				}



		/// <summary>
		/// 현재 인증된 네이티브 계정 수단에 따른 조이플 ServiceURL을 요청한다.
		/// 이 SDK를 실제 서비스에서 사용한다면, 게임 클라이언트에서 네트워크 통신 시 각각의 ServiceURL을 이용하여, Request 되어야 한다. 
		/// ex) Account ServiceURL : /account/dradevo/*, Contents ServiceURL : /contents/*, 
		/// </summary>
		/// <param name="branchURL">Custom BranchURL</param>
		/// <param name="callback">수신된 이벤트 애 대한 처리 결과 리스너</param>
				public static void RequestDradevoServiceURL(string branchURL, Action<Result, string> callback)
				{
						// The reply's data must hold the keys account, content, bill, sys and
						// push. The URLs are stored before the callback runs, so the getters
						// already return the new values inside it.
						string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>(delegate(BaseResult result) {

								if(result.Data == null)
								{
										callback(result.DradevoResult, string.Empty);
										return;
								}

								AccountServiceURL = (string)result.Data["account"];
								ConentsServiceURL = (string)result.Data["content"];
								BillingServiceURL = (string)result.Data["bill"];
								SystemServiceURL = (string)result.Data["sys"];
								MessageServiceURL = (string)result.Data["push"];

								// The callback receives the whole data node as JSON text, not the
								// individual URLs.
								callback(result.DradevoResult, result.Data.ToString());
						});

						CommonHelper.RequestDradevoServiceURL(callbackId, branchURL);
				}

				/// <summary>
				/// 단말기의 MCC 값을 얻는다.
				/// </summary>
				/// <returns> mcc </returns>
				public static string GetDeviceMCC()
				{
						return CommonHelper.GetDeviceMCC();
				}

				/// <summary>
				/// 단말기 언어를 얻어온다.
				/// </summary>
				/// <returns> 언어 코드 </returns>
				public static string GetDeviceLanguage()
				{
						return CommonHelper.GetDeviceLanguage();
				}

		/// <summary>
		/// 단말기 고유 아이디를 얻어온다.
		/// </summary>
		/// <returns> UUID </returns>
		public static string GetDeviceId()
		{
			return CommonHelper.GetDeviceId ();
		}

		/// <summary>
		/// 디바이스의 모델명을 가져온다.
		/// </summary>
		/// <returns> e.g. NexusS (en_US) </returns>
		public static string GetDeviceModel()
		{
			return CommonHelper.GetDeviceModel ();
		}

		/// <summary>
		/// 조이플 SDK 언어를 설정한다.
		/// </summary>
		/// <param name="languageCode"> 언어코드</param>
		public static void SetDradevoLanguage(string languageCode)
		{
			CommonHelper.SetDradevoLanguage(languageCode);
		}

				/// <summary>
				/// 조이플 SDK 언어를 가져온다.
				/// </summary>
				/// <returns>Language code, If language is not set, return device language code. </returns>
				public static string GetDradevoLanguage()
				{
						return CommonHelper.GetDradevoLanguage();
				}

		/// <summary>
		/// 간단한 토스트 메시지를 띄운다.
		/// </summary>
		/// <param name="message"> 토스트 메시지</param>
		public static void ShowToast(string message)
		{
			CommonHelper.ShowToast(message);
		}

				/// <summary>
				/// 조이플 웹뷰를 띄운다.
				/// </summary>
				/// <param name="enableLoadingBar"> 로딩 활성화 여부 </param>
				/// <param name="url"> 웹뷰 URL </param>
				/// <param name="callback"> 결과 콜백함수 Dradevo-API 의 Result 형태 </param>
				public static void ShowWebviewByUI(bool enableLoadingBar, string url, Action<Result> callback)
				{
						// A null callback still yields a non-null wrapper, so the web view opens
						// anyway and the reply is only logged.
						string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>(delegate(BaseResult result) {

								if(callback == null)
								{
										JLog.Verbose ("callback object null!!!");
										return;
								}

								callback(result.DradevoResult);
						});
						
						CommonHelper.ShowWebviewByUI(callbackId, enableLoadingBar, url);
				}

		/// <summary>
		/// 개인정보 처리 방침 및 이용 약관 URL을 요청한다.
		/// 웹뷰를 통해 출력하여 사용
		/// </summary>
		/// <param name="language"> 언어 코드 </param>
		/// <param name="callback"> 결과 콜백함수</param>
		/// - JSON Result (status: 성공, 실패 , data: "url" :  정책 URL) 
		/// \n callback(result.DradevoResult, result.Data.ToString());
		public static void RequestPolicyURL(string language, Action<Result, string> callback)
		{
			string callbackId = DradevoCallbackManager.Instance.addDradevoDelegate<BaseResult>(delegate(BaseResult result) {
				// The data node is passed as serialized JSON, so the caller extracts the policy
				// URL itself.
				callback(result.DradevoResult, result.Data.ToString());
			});
			

			CommonHelper.RequestPolicyURL(callbackId, language);
		}

			}
	}
