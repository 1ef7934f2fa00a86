/*
 * Builds the lord menu with daily check and daily event in the first two buttons, then an optional
 * subscription button and a first-kill log button in the next free slots. Set_UIIdx assigns those
 * slots from the subscription content switch. Open and SetTextForLanguageChanged turn each slot
 * index into a button, a label and a sprite by fixed offsets. GetButtonCount applies the same
 * switch, so it and Set_UIIdx must change together. Every click plays a sound; the event button
 * also sends a daily-event request.
 */
using DEFINE;
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.GAME.ID;

public class MainBuildSelector_MyLord : MainBuildSelectDlg.MainBuildSelector
{
	/// <summary>
	/// Content switch cached by Open; SetTextForLanguageChanged reads this cached value instead of
	/// querying again.
	/// </summary>
	private bool _openSubscription;
	/// <summary>
	/// Slot index of the subscription button, or -1 when it is not shown; set by Set_UIIdx.
	/// </summary>
	private int _SubscriptionIdx = -1;
	private int _FirstKillIdx = -1;

	public MainBuildSelector_MyLord(MainBuildSelectDlg i_dlg)
		: base(i_dlg)
	{
	}

	/// <summary>
	/// If Open runs after this, its daily sprites and labels for Button_01 and Button_02 replace
	/// the ship-repair ones set here.
	/// </summary>
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_01, Click_Button1);
		_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_01).gameObject.SetActive(true);
		_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_01).spriteName = "icon_ShipRepair";
		_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_01).text = NTextManager.Instance.GetText("UI_SHIP_BUTTON_REPAIR");

		_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, Click_Button2);
		_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_02).gameObject.SetActive(true);
		_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = "icon_ShipRepair";
		_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_02).text = NTextManager.Instance.GetText("UI_SHIP_BUTTON_REPAIR");
	}

	public override  void Open()
	{
		base.Open();

		_openSubscription = GameFramework.Instance.IsContentStateOn((int)GameDefine.eCONTENTS_STATUS.SUBSCRIBE_SYSTEM_SET);

		// 일일 체크
		_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_01).gameObject.SetActive(true);
		_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_01).spriteName = "icon_DailyCheck";
		_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_01).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_LORD_NPC_DAILY");
		
		// 이벤트
		_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_02).gameObject.SetActive(true);
		_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = "icon_DailyEvent";
		_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_02).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_LORD_NPC_EVENT");

		Set_UIIdx();

		// A slot idx maps to Components idx for the button, 6 + idx for its label and 11 + idx for
		// its sprite. With idx 2 that gives 2, 8 and 13, so the enum layout must keep those
		// offsets.
		if ( _openSubscription && 0 <= _SubscriptionIdx )
		{
			_mainBuildSelectDlg.BindEvent<UIButton>((MainBuildSelectDlg.Components)_SubscriptionIdx, Click_Subscribe);
			_mainBuildSelectDlg.GetControl<UIButton>((MainBuildSelectDlg.Components)_SubscriptionIdx).gameObject.SetActive(true);
			_mainBuildSelectDlg.GetControl<UISprite>((MainBuildSelectDlg.Components)(11 + _SubscriptionIdx)).spriteName = "icon_Subscribe";
			_mainBuildSelectDlg.GetControl<UILabel>((MainBuildSelectDlg.Components)(6 + _SubscriptionIdx)).text = NTextManager.Instance.GetText("UI_SUBSCRIPTION_GOODS_TITLE");
		}

		if( 0 <= _FirstKillIdx )
		{
			_mainBuildSelectDlg.BindEvent<UIButton>((MainBuildSelectDlg.Components)_FirstKillIdx, Click_FirstKillLog);
			_mainBuildSelectDlg.GetControl<UIButton>((MainBuildSelectDlg.Components)_FirstKillIdx).gameObject.SetActive(true);
			_mainBuildSelectDlg.GetControl<UISprite>((MainBuildSelectDlg.Components)(11 + _FirstKillIdx)).spriteName = "icon_Subscribe";
			_mainBuildSelectDlg.GetControl<UILabel>((MainBuildSelectDlg.Components)(6 + _FirstKillIdx)).text = NTextManager.Instance.GetText("UI_FIRSTKILL");
		}

		AttachQuestEffect();
	}

	/// <summary>
	/// Starts at 2 for the fixed buttons, adds 1 when subscriptions are on and 1 for the first-kill
	/// button, giving 4 or 3. This always equals the final idIdx in Set_UIIdx.
	/// </summary>
	public override int GetButtonCount()
	{
		int btnCnt = 2;
		if (GameFramework.Instance.IsContentStateOn((int)GameDefine.eCONTENTS_STATUS.SUBSCRIBE_SYSTEM_SET))
		{
			btnCnt++;
		}
		btnCnt++;
		return btnCnt;
	}

	/// <summary>
	/// Slots start at 2. With subscriptions on, subscription takes 2 and first kill takes 3; with
	/// them off, first kill takes 2 and subscription stays -1.
	/// </summary>
	void Set_UIIdx()
	{
		int idIdx = 2;

		_SubscriptionIdx = -1;
		_FirstKillIdx = -1;

		if ( GameFramework.Instance.IsContentStateOn((int)GameDefine.eCONTENTS_STATUS.SUBSCRIBE_SYSTEM_SET) )
		{
			_SubscriptionIdx = idIdx;
			idIdx++;
		}
		else
		{
			_SubscriptionIdx = -1;
		}

		_FirstKillIdx = idIdx;
		idIdx++;
	}

	private void Click_Button1(UnityEngine.GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		Close();
	}

	private void Click_Button2(UnityEngine.GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		Close();

		// The menu is closed before the request is sent, and 1L is passed to the request builder.
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_DAILY_EVENT_DATA_GET_REQ>(ePACKET_ID.GS_DAILY_EVENT_DATA_GET_REQ, ePACKET_ID.GS_DAILY_EVENT_DATA_GET_REQ
			, () => { return (object) PROTOCOL.FLATBUFFERS.GS_DAILY_EVENT_DATA_GET_REQ.CreateGS_DAILY_EVENT_DATA_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, 1L) ;}, false);
	}

	private void Click_Subscribe(UnityEngine.GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		// Checks the content switch live rather than the cached _openSubscription, so a switch
		// turned off after Open skips the shop request.
		if (GameFramework.Instance.IsContentStateOn((int)GameDefine.eCONTENTS_STATUS.SUBSCRIBE_SYSTEM_SET))
		{
			// The shop info request is skipped while the shop status is already
			// eDradevoShopQueryInventory.
			if (NrTSingleton<User>.Instance.ShopStatus != DradevoShopStatus.eDradevoShopQueryInventory)
			{
				NrTSingleton<User>.Instance.LorrorixShop.GetJoplyShopInfo(null);
			}
		}
		Close();
	}

	void Click_FirstKillLog(UnityEngine.GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);

		// Unlike the other handlers here, this one does not close the menu.
		UIFormManager.Instance.OpenUIForm<FirstKillListDlg>("FirstKillListDlg", "UI Root");

	}

	public override void SetTextForLanguageChanged()
	{
		// Slots are recomputed from the current switch before relabeling, while the subscription
		// label also requires the switch cached at the last Open.
		Set_UIIdx();
		_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_01).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_LORD_NPC_DAILY");

		if (_openSubscription && _SubscriptionIdx >= 0)
		{
			_mainBuildSelectDlg.GetControl<UILabel>((MainBuildSelectDlg.Components)(6 + _SubscriptionIdx)).text = NTextManager.Instance.GetText("UI_SUBSCRIPTION_GOODS_TITLE");
		}

		if( _FirstKillIdx >= 0 )
		{
			_mainBuildSelectDlg.GetControl<UILabel>((MainBuildSelectDlg.Components)(6 + _FirstKillIdx)).text = NTextManager.Instance.GetText("UI_FIRSTKILL");
		}
	}
}
