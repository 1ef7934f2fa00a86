/*
 * Drives the login stage: it opens the login dialog, asks a web auth service which game server to
 * use, connects the game socket, sends the login packet and finally chooses the first in-game
 * stage. SendWasLogin writes the server address fields on GameFramework, and ConnectServer
 * connects to the address GameFramework reports. isLoginProcess lets only one login packet go out
 * until ResetReloginProcess clears it. isCompleteWasServer records whether the web step ended in
 * Success, and Init or ResetReloginProcess clear it again.
 */
using ValtaNix;
using FlatBuffers;
using ValtaNix.AuthServer.PROTOCOL;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Auth codes as plain ints from 0 (NONE) to 6 (AUTO_LOGIN); TryLoginAuthType is an int, so nothing
/// limits it to these values.
/// </summary>
public struct DradevoAuthType
{
	public static readonly int NONE = 0;
	public static readonly int GUEST = 1;
	public static readonly int EMAIL = 2;
	public static readonly int FACEBOOK = 3;
	public static readonly int GOOGLE_PLUS = 4;
	public static readonly int JUST_OPEN = 5;
	public static readonly int AUTO_LOGIN = 6;
}

/// 로그인 단계 처리 프로세스 클래스
public class LoginStageWorker : NrTSingleton<LoginStageWorker>
{
	public int TryLoginAuthType;

	private eAuthPlatformType m_eLoginTryType;
	private ePlayerPlatformType m_ePlayerPlatformType;

	private eLoginStageEventType m_eLoginStageEventType = eLoginStageEventType.LSET_NONE;

	private string m_strUserSN;
	private string m_strDeviceID;
	private string m_strUserLoginID;
	private string m_strUserLoginPW;
	private string m_strAuthKey;

	private bool m_bAutoLogin = false;
	private bool m_bRelogin = false;

	private bool m_bIsFirstLoading = false;

	private bool m_bAuthEnd = false;
	private bool m_bNeedClientPatch = false;
	private bool m_bAuthLogin = false;

	private bool m_bLogOut = false;

	private int m_iRecentConnectGameServerID = 0;

	private string m_strConnectGameServerIP;
	private int m_iConnectGameServerPort = 0;

	public const string FIRSTNOTICE_FLAG = "FIRSTNOTICE_FLAG";

	private bool				isLoginProcess	  = false;
	private bool				isJoinProcess	  = false;
	/// <summary>
	/// Starts true, is cleared by Init and ResetReloginProcess, and is set back only by a Success
	/// response in SendWasLogin.
	/// </summary>
	private bool				isCompleteWasServer = true;

	public FlatBufferBuilder m_fbb = new FlatBufferBuilder(1);

	public enum eSendMessageState
	{
		SMS_ERROR = -1,
		SMS_NONE,
		SMS_WAITING,
		SMS_RECEIVE_SUCCESS,
		SMS_RECEIVE_FAILED,
		SMS_MAX
	}

	GAMESERVER_INFO[] m_Gameserver_info = new GAMESERVER_INFO[100];

	List<int> m_NDTVersions = new List<int>();

	Dictionary<string, eSendMessageState> m_SendMessageState = new Dictionary<string, eSendMessageState>();

	public bool IsCompleteWasServer
	{
		get {return isCompleteWasServer;}
	}

	public enum eLoginStageEventType
	{
		LSET_NONE = 0,
		LSET_INIT_MEMBER,
		LSET_MAX
	}

	private LoginStageWorker()
	{
		isLoginProcess = false;
		isJoinProcess = false;
	}

	/// <summary>
	/// Clears the web-auth flag before showing the login dialog; if the form lookup returns null,
	/// no dialog opens.
	/// </summary>
	public void Init()
	{
		isCompleteWasServer = false;
		
		LoginDlg form = UIFormManager.Instance.GetUIForm<LoginDlg>("LoginDlg", "UI Root");
		if (form != null)
		{
			form.Open();
		}
	}
	
	/// <summary>
	/// Closes the current game connection before anything else, so it is closed even when a later
	/// step fails. Returns false, with a log entry, when GameFramework is missing or the connect
	/// call fails; the host name is converted to an IP first.
	/// </summary>
	public bool ConnectServer()
	{	
		BaseNet_Game.GetInstance().Close();
		
		string strIP = string.Empty;
		int iPort = 0;
		
		GameFramework gameFrameWork = GameFramework.Instance;
		if (gameFrameWork == null)
		{
			NDream.WDebug.FLogError("GameFrameWork is null");
			return false;
		}
		
		strIP = BaseNet_Game.CovertDomainToIP( string.Format(gameFrameWork.GetGameServerIP()) );
		iPort = gameFrameWork.GetGameServerPort();
		
		if (false == BaseNet_Game.GetInstance().ConnectGameServer(strIP, iPort))
		{
			NDream.WDebug.FLogErrorFormat("Failed to connect to the gameserver. ip:{0}, port:{1}", strIP, iPort);
			return false;
		}

		return true;
	}
	
	/// <summary>
	/// Uses the stored access token as the game token; the packet goes out only if no login is
	/// already in progress.
	/// </summary>
	public void SendLogin()
	{
		var gameToken = Dradevo.Auth.GetAccessToken();
		SendGameServerLogin(gameToken);		
	}

	/// <summary>
	/// Coroutine that first clears the game server address on GameFramework, then requests auth
	/// with the device ID and waits for a callback. A missing access token, or an empty access or
	/// refresh token, ends it at once with DradevoLoginFail and no request.
	/// </summary>
	public IEnumerator SendWasLogin(Action<Assets.Scripts.Network.WAS.ErrorCode, string> completeFunc)
	{
		bool finish = false;
		GameFramework.Instance.gameServerIP = string.Empty;
		GameFramework.Instance.gameServerID = string.Empty;
		GameFramework.Instance.gameServerPort = 0;
		
		if (Dradevo.Auth.HasAccessToken() == false || String.Empty.Equals(Dradevo.Auth.GetAccessToken()) || String.Empty.Equals(Dradevo.Auth.GetRefreshToken()))
		{
			completeFunc.Invoke(Assets.Scripts.Network.WAS.ErrorCode.DradevoLoginFail, "AccessTokenEmpty");
			yield break;
		}

		// Transport failures are reported as GeneralError, with the WebRequestError name as the
		// message.
		HttpRequest.Instance.RequestAuth(GetUserLoginID(), (string failMsg, Assets.Scripts.Network.WAS.WebRequestError erroCode) =>
		{
			completeFunc.Invoke(Assets.Scripts.Network.WAS.ErrorCode.GeneralError, erroCode.ToString());
			finish = true;
		}
		,(string success) => 
		{
			Assets.Scripts.Network.WAS.LoginAuthResponse response = Assets.Scripts.Network.WAS.MiniJsonHelper.Deserialize<Assets.Scripts.Network.WAS.LoginAuthResponse>(success);
			
			if (response != null)
			{
				if (response.ResultCode == Assets.Scripts.Network.WAS.ErrorCode.Success)
				{
					GameFramework.Instance.gameServerID = response.GameServerID.ToString();
					// A Success with an empty GameServerIP leaves the cleared address in place and
					// shows a one-button dialog whose confirm exits the game; completeFunc still
					// reports Success.
					if (!response.GameServerIP.Equals(string.Empty))
					{
						GameFramework.Instance.gameServerIP = response.GameServerIP;
						GameFramework.Instance.gameServerPort = response.GameServerPort;
					}
					else
					{
						IMessageData messageData = new ImportantMessageBoxDlg.Builder()
							.SetTitle(NTextManager.GetLText("ERROR_SYSTEM_COMMON"))
							.SetContent(NTextManager.Instance.GetText("ERROR_SOCKET_ERROR"))
							.SetPositiveButtonText(NTextManager.GetLText("UI_COMMON_CONFIRM_CHECK"))
							.SetOnlyOneButton()
							.SetButtonCB(delegate(ImportantMessageBoxDlg.IMessageCB param1)
								{
									PublicMethod.GameExit();
								}).Build();
							
						ImportantMessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<ImportantMessageBoxDlg>("ImportantMessageBoxDlg", "UI Root", true);
						dlg.SetData(messageData);
					}

					isCompleteWasServer = true;
					finish = true;
					completeFunc.Invoke(response.ResultCode, response.ResultCode.ToString());

				}
				else
				{
					// On ServerMaintenance this branch only shows the dialog: it sets no finish
					// and calls no completeFunc, so the coroutine keeps polling.
					if (response.ResultCode == Assets.Scripts.Network.WAS.ErrorCode.ServerMaintenance)
					{
						// The localized defaults stay unless the server sends a non-empty text for
						// the current language; for Korean with KorTitle set but KorContent empty,
						// the title is replaced and the default content is kept.
						string title = NTextManager.GetLText("ERROR_NOW_SERVER_MAINTENANCE_TITLE");
						string content = NTextManager.GetLText("UI_INFO_MAINTENANCE_IN_PROGRESS");
						
						switch (NrTSingleton<Language>.Instance.GetLanguage())
						{
							case ValtaNix.NLanguage.k_Korean:
							{
								if (!string.IsNullOrEmpty(response.KorTitle))
									title = response.KorTitle;
								if (!string.IsNullOrEmpty(response.KorContent))
									content = response.KorContent;
							}
								break;
							case ValtaNix.NLanguage.k_English:
							{
								if (!string.IsNullOrEmpty(response.EngTitle))
									title = response.EngTitle;
								if (!string.IsNullOrEmpty(response.EngContent))
									content = response.EngContent;
							}
								break;
							case ValtaNix.NLanguage.k_Japanese:
							{
								if (!string.IsNullOrEmpty(response.JpnTitle))
									title = response.JpnTitle;
								if (!string.IsNullOrEmpty(response.JpnContent))
									content = response.JpnContent;
							}
								break;
							case ValtaNix.NLanguage.k_Chinese:
							// Simplified and traditional Chinese share the Zho fields; every other
							// language falls back to the English ones.
							case ValtaNix.NLanguage.k_TraditionalChinese:
							{
								if (!string.IsNullOrEmpty(response.ZhoTitle))
									title = response.ZhoTitle;
								if (!string.IsNullOrEmpty(response.ZhoContent))
									content = response.ZhoContent;
							}
								break;
							default:
							{
								if (!string.IsNullOrEmpty(response.EngTitle))
									title = response.EngTitle;
								if (!string.IsNullOrEmpty(response.EngContent))
									content = response.EngContent;
							}
								break;
						}
						InServiceDlg dlg = UIFormManager.Instance.GetUIForm<InServiceDlg>("InServiceDlg", "UI Root");
						if (dlg != null)
						{
							dlg.SetContentText(title, content);
							dlg.SetMaintenanceTime(response.MaintenanceTime);
							dlg.Open();
						}
					}
					else
					{
						completeFunc.Invoke(Assets.Scripts.Network.WAS.ErrorCode.GeneralError, "GeneralError");
						finish = true;
					}
				}
			}
			else
			{
				// A null deserialization result is handled like any other non-Success code.
				completeFunc.Invoke(Assets.Scripts.Network.WAS.ErrorCode.GeneralError, "GeneralError");
				finish = true;
			}
		});

		// Polls every 0.3 seconds, so the coroutine ends on the first poll after a callback sets
		// finish.
		while (!finish)
		{
			yield return YieldInstructionCache.WaitForSeconds(0.3f);
		}
	}

	/// <summary>
	/// The body is passed as a builder delegate that encodes the device ID and token;
	/// isLoginProcess turns repeated calls into no-ops until ResetReloginProcess.
	/// </summary>
	public void SendGameServerLogin(string gameToken)
	{
		Func<object> make_body_fb = () =>
		{
			var gameID = GS_LOGIN_REQ.CreateIDVector(NFlatBufferBuilder.FBB, TKString.StringBytes(GetUserLoginID()));
			var tokenID = GS_LOGIN_REQ.CreateAccessTokenVector(NFlatBufferBuilder.FBB, TKString.StringBytes(gameToken));
			return GS_LOGIN_REQ.CreateGS_LOGIN_REQ(NFlatBufferBuilder.FBB, gameID, tokenID);
		};
		if (!isLoginProcess)
		{
			NFlatBufferBuilder.SendBytes<GS_LOGIN_REQ>((ePACKET_ID)ePROTOCOL_CATEGORIES.EPC_WEB_AUTH, ePACKET_ID.GS_LOGIN_ACK,
			                                           make_body_fb);
			isLoginProcess = true;
		}
		
	}
	
	/// <summary>
	/// Goes to IntroStage when the intro tutorial is unread or IsIntroTest is set; otherwise
	/// switches to TerritoryStage unless that is already the main stage. The first such switch
	/// saves playIntroTutorialContinue = true and, at castle level 1, starts the tutorial
	/// continuation; the saved flag stops later switches from repeating this.
	/// </summary>
	public void EnterGameMode()
	{
		if ( NrTSingleton<User>.Instance.isReadTuto_Intro == false || GameFramework.Instance.IsIntroTest == true)
		{
			GameMain.Instance.ChangeStage(typeof(IntroStage));
		}
		else if ( GameMain.Instance.mainStage.Equals("TerritoryStage") == false )
		{
			GameMain.Instance.ChangeStage(typeof(TerritoryStage));
			
			if ( SavedConfig.Data.playIntroTutorialContinue == false )
			{
				SavedConfig.Data.playIntroTutorialContinue = true;
				SavedConfig.Save();
				
				if ( NrTSingleton<Territory>.Instance.GetCastleLevel() == 1 )
				{
					Util.StaticCoroutine.DoCoroutine(IntroTutorialData.StartTutorialContinue());
				}
			}
		}
	}
	
	public GAMESERVER_INFO GetGameServerinfoFromServerID(int serverid)
	{
		GAMESERVER_INFO info = new GAMESERVER_INFO();
		
		return info;
	}
	
	public GAMESERVER_INFO GetLowUserConnectServer()
	{
		GAMESERVER_INFO info = new GAMESERVER_INFO();
		
		return info;
	}
	
	/// <summary>
	/// Returns the device ID from Dradevo.Common; both the auth request and the GS_LOGIN_REQ body
	/// send it as the user ID.
	/// </summary>
	public string GetUserLoginID()
	{
		return Dradevo.Common.GetDeviceId();
	}

	/// <summary>
	/// Clears both process guards and the web-auth flag so a fresh SendWasLogin and game login
	/// sequence can run.
	/// </summary>
	public void ResetReloginProcess()
	{
		isJoinProcess = false;
		isLoginProcess = false;
		isCompleteWasServer = false;
	}
	
	public void SetUserLoginID(string strUserID)
	{
		m_strUserLoginID = strUserID;
	}
	
	public string GetUserLoginPW()
	{
		return m_strUserLoginPW;
	}
	
	public void SetUserLoginPW(string strUserPW)
	{
		m_strUserLoginPW = strUserPW;
	}
	
	public string GetAuthKey()
	{
		return m_strAuthKey;
	}
	
	public void SetAuthKey(string strAuthKey)
	{
		m_strAuthKey = strAuthKey;
	}
	
	public void SetAutoLogin(bool bAutoLogin)
	{
		m_bAutoLogin = bAutoLogin;
	}
	
	public bool GetAutoLogin()
	{
		return m_bAutoLogin;
	}
	
	public void SetRelogin(bool bRelogin)
	{
		m_bRelogin = bRelogin;
	}
	
	public bool GetRelogin()
	{
		return m_bRelogin;
	}
	
	public void SetRecentConnectGameServerID(int iRecentConnectGameServerID)
	{
		m_iRecentConnectGameServerID = iRecentConnectGameServerID;
	}
	
	public int GetRecentConnectGameServerID()
	{
		return m_iRecentConnectGameServerID;
	}

}
