/*
 * Singleton that retries the game-server connection after a drop and tears client state down for
 * relogin, logout or server change. SetAutoRelogin, OnDisconnect (only while active) and
 * Yes_Delegate set isReconnectStart. Update, polled from outside, waits 2000 ticks past
 * m_tickCount and then calls askReconnection. That tries BaseNet_Game.ReConnectServer and on
 * success goes to GoRelogin. On failure it reschedules, and after enough failures it shows a
 * dialog whose buttons restart the cycle or exit the game. Logout and GoServerChange clear the
 * same shared singletons in nearly the same order before returning to the start stage.
 */
using DEFINE;
using ValtaNix;
using PROTOCOL;
using UnityEngine;

public class CAutoRelogin : NrTSingleton<CAutoRelogin>
{
	public enum eAUTORELOGIN_STATE
	{
		E_AUTORELOGIN_STATE_DETECT_DISCONNECT,
		E_AUTORELOGIN_STATE_ASK_RECONNECTING,
		E_AUTORELOGIN_STATE_RECONNECTING,
		E_AUTORELOGIN_STATE_WAITING_ENCRYPTKEY,
		E_AUTORELOGIN_STATE_TRYING_RELOGIN,
		E_AUTORELOGIN_STATE_WAITING_RELOGIN,
		E_AUTORELOGIN_STATE_DISCONNECT
	}

	public class ReloginData
	{
		public long uid;
		public string authkey;
	}

	private const int maxtime_reconnect_popup = 10000;

	public CAutoRelogin.eAUTORELOGIN_STATE m_eAutoReloginState;

	private bool m_bIsActivity;

	/// <summary>
	/// Tick of the last attempt or scheduled retry; Update waits until 2000 ticks past it.
	/// SetAutoRelogin and OnDisconnect do not reset it, so if it is old the first attempt runs on
	/// the next Update.
	/// </summary>
	public long m_tickCount;

	/// <summary>
	/// Request for one reconnect attempt; Update clears it before calling askReconnection, so each
	/// request yields exactly one attempt.
	/// </summary>
	private bool isReconnectStart;

	/// <summary>
	/// Consecutive failed reconnects since the cycle was last armed; every entry point resets it to
	/// 0.
	/// </summary>
	private int ReloginRetryCnt;

	public string strIp = string.Empty;

	private CAutoRelogin()
	{
	}

	public bool Initialize()
	{
		return true;
	}

	public bool IsActive()
	{
		return this.m_bIsActivity;
	}

	public void SetActivity(bool bIsActivity)
	{
		this.m_bIsActivity = bIsActivity;
	}

	/// <summary>
	/// Arms the cycle with a fresh retry count and shows the loading spinner; in this class only
	/// askReconnection's give-up branch hides it again.
	/// </summary>
	public void SetAutoRelogin()
	{
		this.m_bIsActivity = true;
		this.ReloginRetryCnt = 0;
		this.isReconnectStart = true;
		PublicUIMethod.ShowLoadingSpin(true);
	}

	public void SetReloginData(CAutoRelogin.ReloginData _relogin_data)
	{
	}

	public bool IsWaitingEncryptKey()
	{
		return this.m_eAutoReloginState == CAutoRelogin.eAUTORELOGIN_STATE.E_AUTORELOGIN_STATE_WAITING_ENCRYPTKEY;
	}

	/// <summary>
	/// Restarts the retry cycle from zero after the user picks reconnect, but unlike SetAutoRelogin
	/// it does not show the spinner again.
	/// </summary>
	public void Yes_Delegate()
	{
		this.m_bIsActivity = true;
		this.ReloginRetryCnt = 0;
		this.isReconnectStart = true;
	}

	public void No_Delegate()
	{
		PublicMethod.GameExit();
	}

	private void askReconnection()
	{
		if (!BaseNet_Game.GetInstance().ReConnectServer())
		{
			// With the count starting at 0, failures at counts 0 to 3 each add one and retry, so
			// the fifth consecutive failure (count 4) shows the dialog.
			if (this.ReloginRetryCnt > 3)
			{
				PublicUIMethod.ShowLoadingSpin(false);
				ImportantMessageBoxDlg.Builder builder = new ImportantMessageBoxDlg.Builder();
				builder.SetText(NTextManager.Instance.GetText("UI_COMMON_CONFIRM_RECONNECT"), NTextManager.Instance.GetText("UI_CONFIRM_ERROR_NETWORK_CONNECTION")).SetButtonText(
					NTextManager.Instance.GetText("UI_COMMON_CONFIRM_RECONNECT"),
					NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CLOSE")
				).SetButtonCB(delegate(ImportantMessageBoxDlg.IMessageCB r)
				{
					if (r == ImportantMessageBoxDlg.IMessageCB.YES)
					{
						this.Yes_Delegate();
					}
					else
					{
						this.No_Delegate();
					}
				});
				ImportantMessageBoxDlg.Show(builder.Build());
			}
			else
			{
				this.ReloginRetryCnt++;
				this.isReconnectStart = true;
				// Restamping the tick makes the next attempt wait the full 2000 ticks in Update.
				this.m_tickCount = PublicMethod.GetTick();
			}
		}
		else
		{
			this.GoRelogin();
		}
	}

	/// <summary>
	/// Ignored unless activity was set by SetAutoRelogin, SetActivity or Yes_Delegate.
	/// </summary>
	private void OnDisconnect()
	{
		if (!this.m_bIsActivity)
		{
			return;
		}
		this.ReloginRetryCnt = 0;
		this.isReconnectStart = true;
		PublicUIMethod.ShowLoadingSpin(true);
	}

	public void Update()
	{
		if (this.isReconnectStart)
		{
			if (this.m_tickCount + 2000L > PublicMethod.GetTick())
			{
				return;
			}
			// The flag is cleared before askReconnection so a failed retry that sets it again is
			// not overwritten.
			this.m_tickCount = PublicMethod.GetTick();
			this.isReconnectStart = false;
			this.askReconnection();
		}
	}

	public void OnReceivedEncryptKey()
	{
	}

	/// <summary>
	/// Full logout back to the start stage: closes forms and any replay or manual battle, closes
	/// the connection, clears relogin, territory, tutorial, platform, social and notice state, then
	/// resets the login dialog.
	/// </summary>
	public void Logout(bool onlyGameLogout = false)
	{
		LoginProcessor.Instance.OnLogout();
		UIFormManager.Instance.CloseAllForms(!NrTSingleton<User>.Instance.isReadTuto_Intro);
		if (ReplayManager.IsPlayReplay)
		{
			ReplayManager.Instance.CloseReplayProcess();
		}
		if (ManualBattleManager.IsPlayManualBattle)
		{
			ManualBattleManager.Instance.CloseReplayProcess();
		}
		BaseNet_Game.GetInstance().Close();
		BaseNet_Game.GetInstance().Logouted();
		NrTSingleton<LoginStageWorker>.Instance.SetRelogin(false);
		NrTSingleton<LoginStageWorker>.Instance.ResetReloginProcess();
		NrTSingleton<Territory>.Instance.AllClear();
		GameMain.Instance.RunStartStage();
		NrTSingleton<TutorialManager>.Instance.Release();
		NrTSingleton<User>.Instance.ClearPlatformInfo();
		SocialManager.Instance.Clear();
		RollingNoticeDlg.ClearAll();
		UIFormManager.Instance.AllClose();
		LoginDlg uiform = UIFormManager.Instance.GetUIForm<LoginDlg>("LoginDlg", "UI Root");
		if (uiform != null)
		{
			uiform.ActiveLoginControls(false);
			uiform.ActiveLoginSlider(false);
			// A game-only logout puts the dialog into relogin mode; otherwise it waits for a
			// touch.
			if (onlyGameLogout)
			{
				uiform.SetReloginLoginDlg();
			}
			else
			{
				uiform.ActiveTouchWaiting(true);
			}
		}
		// With fixed-size UI, BlueStackDlg is opened on top of the login screen.
		if (UIAnchor.UseFiexedSize)
		{
			UIFormManager.Instance.OpenUIForm<BlueStackDlg>("BlueStackDlg", "UI Root", true);
		}
	}

	/// <summary>
	/// Before the game scene is loaded, only a relogin is needed, and its completion runs
	/// GameMain.OnLoginComplete.
	/// </summary>
	public void GoRelogin()
	{
		if (!GameLoadProcessor.Instance.IsGameSceneLoaded)
		{
			LoginProcessor.Instance.ReloginGameServer(delegate
			{
				GameMain.OnLoginComplete();
			});
		}
		else
		{
			// With the scene loaded, the client stays in place. Unlike Logout, it keeps the stage,
			// does not call Logouted, marks relogin true, clears only relogin territory data plus
			// quests, and passes an empty callback.
			UIFormManager.Instance.CloseAllForms(!NrTSingleton<User>.Instance.isReadTuto_Intro);
			if (ReplayManager.IsPlayReplay)
			{
				ReplayManager.Instance.CloseReplayProcess();
			}
			if (ManualBattleManager.IsPlayManualBattle)
			{
				ManualBattleManager.Instance.CloseReplayProcess();
			}
			PublicUIMethod.ShowLoadingSpin(true);
			BaseNet_Game.GetInstance().Close();
			NrTSingleton<LoginStageWorker>.Instance.SetRelogin(true);
			NrTSingleton<LoginStageWorker>.Instance.ResetReloginProcess();
			NrTSingleton<Territory>.Instance.ReloginDataAllClear();
			NrTSingleton<TutorialManager>.Instance.Release();
			NrTSingleton<QuestManager>.Instance.Clear();
			NrTSingleton<User>.Instance.ClearPlatformInfo();
			SocialManager.Instance.Clear();
			RollingNoticeDlg.ClearAll();
			LoginProcessor.Instance.ReloginGameServer(delegate
			{
			});
		}
	}

	/// <summary>
	/// Same teardown as Logout, but it opens LoginDlg instead of only fetching it, switches it to
	/// server-change mode with the slider shown, and starts the server-change login last, after the
	/// UI is set.
	/// </summary>
	public void GoServerChange()
	{
		UIFormManager.Instance.CloseAllForms(!NrTSingleton<User>.Instance.isReadTuto_Intro);
		if (ReplayManager.IsPlayReplay)
		{
			ReplayManager.Instance.CloseReplayProcess();
		}
		if (ManualBattleManager.IsPlayManualBattle)
		{
			ManualBattleManager.Instance.CloseReplayProcess();
		}
		BaseNet_Game.GetInstance().Close();
		BaseNet_Game.GetInstance().Logouted();
		NrTSingleton<LoginStageWorker>.Instance.SetRelogin(false);
		NrTSingleton<LoginStageWorker>.Instance.ResetReloginProcess();
		NrTSingleton<Territory>.Instance.AllClear();
		GameMain.Instance.RunStartStage();
		NrTSingleton<TutorialManager>.Instance.Release();
		NrTSingleton<User>.Instance.ClearPlatformInfo();
		SocialManager.Instance.Clear();
		RollingNoticeDlg.ClearAll();
		UIFormManager.Instance.AllClose();
		LoginDlg loginDlg = UIFormManager.Instance.OpenUIForm<LoginDlg>("LoginDlg", "UI Root", true);
		if (loginDlg != null)
		{
			loginDlg.ActiveTouchWaiting(false);
			loginDlg.ActiveLoginControls(false);
			loginDlg.SetServerChangeSetting();
			loginDlg.ActiveLoginSlider(true);
			loginDlg.InitSlider();
		}
		if (UIAnchor.UseFiexedSize)
		{
			UIFormManager.Instance.OpenUIForm<BlueStackDlg>("BlueStackDlg", "UI Root", true);
		}
		PromiseLoader.Instance.StartServerChangeLogin();
	}
}
