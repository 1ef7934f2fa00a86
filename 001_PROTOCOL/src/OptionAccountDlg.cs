/*
 * Shows the account screen: member number, lord name, portrait and castle level, the link state of
 * up to three login platforms, a menu grid and withdrawal. SetAccountInfo reads the local user's
 * services and marks a platform linked when its service has Status 1. It fills the slots left to
 * right, dropping Facebook and Google in China builds, then centres the visible slots. Open and
 * grid items that report AccountInterlock both trigger this refresh. Withdrawal asks for
 * confirmation first, then calls the auth service; success logs the member out and failure shows
 * an alert.
 */
using UnityEngine;
using System.Collections.Generic;
using ScrollGrid;

public class OptionAccountDlg : UIForm
{
	public enum Components
	{
		Button_Return,

		Sprite_UserPortrait,
		Label_UserName,
		Label_CastleLevel,

		Label_Account_State1,
		Label_Account_State2,
		Label_Account_State3,
		Label_Platform1,
		Label_Platform2,
		Label_Platform3,
		Sprite_Platform1,
		Sprite_Platform2,
		Sprite_Platform3,
		Infinity_Grid_Script,
		Label_AccountNumber,
		Label_Menu2,
		Sprite_Item_Background,

		END,
	}

	public enum PlatformType
	{
		Google,
		Facebook,
		Email,
	}

	private UISprite		_sprUserPortrait;
	private UILabel     	_labelUserName;
	private UILabel			_labelCastleLevel;
	private InfinityGrid	_gridMenuList;
	private UILabel			_labelAccountNumber;

	/// <summary>
	/// Backing list handed to the grid in Init; later row changes go through the grid's RemoveRange
	/// and InsertRange.
	/// </summary>
	private List<object> 	_menuObjList 		= new List<object>();

	public OptionAccountDlg(){}

	private void OnSocialLink()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();

		_sprUserPortrait	= GetControl<UISprite>(Components.Sprite_UserPortrait);
		_labelUserName		= GetControl<UILabel>(Components.Label_UserName);
		_labelCastleLevel	= GetControl<UILabel>(Components.Label_CastleLevel);
		_gridMenuList		= GetControl<InfinityGrid>(Components.Infinity_Grid_Script);
		_labelAccountNumber = GetControl<UILabel>(Components.Label_AccountNumber);
	}
	public override void BindUIEvents()
	{
		base.BindUIEvents();

		this.BindEvent<UIButton>(Components.Button_Return, Click_Return);
		// The background sprite acts as the withdrawal button and opens the confirmation box.
		this.BindEvent<UIButton>(Components.Sprite_Item_Background, Click_Withdraw);
	}
	private void OnProcessEvent(AccountMenuInfo.Type type, string ename)
	{
		if (type == AccountMenuInfo.Type.AccountInterlock)
		{
			SetAccountInfo();
		}
	}
	public override void Init()
	{
		base.Init();
		
		// Sets up the template row: it is renamed and given GridItem_AccountMenu, whose process
		// callback routes to OnProcessEvent. It is then deactivated so the template itself is not
		// shown.
		_gridMenuList._serializeInfo.item.name = "GridItem_AccountMenu";
		_gridMenuList._serializeInfo.item.AddComponent<GridItem_AccountMenu>();
		GridItem_AccountMenu gridIcon = _gridMenuList._serializeInfo.item.GetComponent<GridItem_AccountMenu>();
		gridIcon.SetProcessEvent(OnProcessEvent);		
		_gridMenuList._serializeInfo.item.SetActive(false);
		_gridMenuList.Init(_menuObjList,
		                   _gridMenuList._serializeInfo.item
		                   
		                   );
	}
	public override void Open()
	{
		base.Open();

		SetText (Components.Label_Menu2, ValtaNix.NTextManager.Instance.GetText("UI_OPTION_LEAVE"));
		
		SetAccountInfo();
	}
	
	public override void Close()
	{
		base.Close();
	}
	
	public override void Close_End()
	{
		base.Close_End();
	}
	
	public override void CloseProcess()
	{
		base.CloseProcess();
		// Clears every grid row on close, using the data manager's current total as the count.
		_gridMenuList.RemoveRange(0, _gridMenuList._dataManager._TotalDataCount);
	}
	
	private void Click_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
	
	private void Click_Withdraw()
	{
		Withdraw();
	}
	
	public void SetAccountMenuList()
	{
		List<object> _listItem = new List<object>();

		// With AccountInterlock's value v and END's value e, the menu index runs from 1 to e-1-v.
		// When v is 0, that means every type after AccountInterlock, minus CouponInput and
		// PaybackPoint.
		int value = (int)AccountMenuInfo.Type.AccountInterlock;
		for (int i = value + 1, count = (int)AccountMenuInfo.Type.END; i < count; i++)
		{
			int index = i - value;
			AccountMenuInfo.Type menu = (AccountMenuInfo.Type)index;

			if(menu == AccountMenuInfo.Type.CouponInput)			continue;
			if(menu == AccountMenuInfo.Type.PaybackPoint)			continue;


			_listItem.Add(new AccountMenuInfo(menu));
		}

		// Replaces every existing row with the new list.
		_gridMenuList.RemoveRange(0, _gridMenuList._dataManager._TotalDataCount);
		_gridMenuList.InsertRange(0, _listItem);
	}

	public void SetLordInfo()
	{
		Character.Lord lord = NrTSingleton<User>.Instance.LORD;
		if (lord == null)
			return;

		_labelUserName.text = lord.GetName();
		_sprUserPortrait.spriteName = UserProfile.Common.GetBustImageName (lord.GetImage());

		// The castle level shown is the level of building kind 1.
		int buildingLv = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1);

		if (null != _labelCastleLevel) {
			_labelCastleLevel.text = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_CASTLE_LEVEL_FORMAT"), buildingLv);
		}

		SetAccountInfo ();
	}

	public void SetAccountInfo()
	{
		// 유저계정
		if( Dradevo.User.LocalUser != null ) {
			_labelAccountNumber.text = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_OPTION_MEMBER_NUMBER"), Dradevo.User.LocalUser.UserKey.ToString());
		}
		else {
			// With no local user, the member number shows 0.
			_labelAccountNumber.text = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_OPTION_MEMBER_NUMBER"), 0);
		}
		
		bool bFacebookLink = false;
		bool bGoogleLink = false;
		bool bEmailLink = false;
		
		// Without a local user the list is empty, so every shown platform reads as not connected.
		List<Dradevo.User.Service> AuthData = Dradevo.User.LocalUser != null ? Dradevo.User.LocalUser.Services : new List<Dradevo.User.Service>();

		for (int i=0, nCnt=AuthData.Count; i<nCnt; i++)
		{			
			// A service counts as linked only with Status 1. "dradevo" fills the Email slot.
			if(AuthData[i].ServiceType == "facebook" && AuthData[i].Status == 1)
				bFacebookLink = true;
			
			if(AuthData[i].ServiceType == "google" && AuthData[i].Status == 1)		
				bGoogleLink = true;
			
			if(AuthData[i].ServiceType == "dradevo" && AuthData[i].Status == 1)		
				bEmailLink = true;

		}
		
		
		// Hides all three state labels; SetPlatform_Position re-enables only the used ones.
		for(int i =0; i < 3; i++) {
			SetActive(Components.Label_Account_State1 + i, false );
		}		
		
		// bGuest is never set to true here, so outside China the Google slot is always added.
		bool bGuest = false;

		int iLinkCnt = 0;

		// 중국빌드에서는 제거
		if (!User.IsChina()) {
			SetPlatform_AsyncState(iLinkCnt, bFacebookLink, PlatformType.Facebook);
			iLinkCnt++;
		}
		if (User.IsChina()) {
		} else {
			if(bGuest == false)
			{
				SetPlatform_AsyncState(iLinkCnt, bGoogleLink, PlatformType.Google);
				iLinkCnt++;
			}
		}
		// Email is always added last. Outside China the slots are Facebook 0, Google 1 and Email
		// 2, a count of 3; in China Email takes slot 0 and the count is 1.
		SetPlatform_AsyncState(iLinkCnt, bEmailLink, PlatformType.Email);
		iLinkCnt++;

		SetPlatform_Position(iLinkCnt, 120f);
	}

	private void SetPlatform_AsyncState(int iIdx, bool bAsync, PlatformType ePlatform)
	{
		// The index is clamped to 0..2 because there are three slot trios. Adding it to
		// Label_Platform1, Sprite_Platform1 and Label_Account_State1 relies on each trio being
		// consecutive in Components.
		if (iIdx < 0) {
			iIdx = 0;
		} else if (2 < iIdx) {
			iIdx = 2;
		}

		switch (ePlatform) {
		case PlatformType.Google:
			SetSprite(Components.Sprite_Platform1 + iIdx, "Google_Red");
			SetText(Components.Label_Platform1 + iIdx, ValtaNix.NTextManager.Instance.GetText("UI_LOGIN_BUTTON_GOOGLE"));
			break;
		case PlatformType.Facebook:
			SetSprite(Components.Sprite_Platform1 + iIdx, "Facebook_Blue");
			SetText(Components.Label_Platform1 + iIdx, ValtaNix.NTextManager.Instance.GetText("UI_LOGIN_BUTTON_FACEBOOK"));
			break;
		case PlatformType.Email:
		default:
			SetSprite(Components.Sprite_Platform1 + iIdx, "Login_Email");
			SetText(Components.Label_Platform1 + iIdx, ValtaNix.NTextManager.Instance.GetText("UI_LOGIN_BUTTON_EMAIL"));
			break;
		}

		if (bAsync) {
			SetText(Components.Label_Account_State1 + iIdx, ValtaNix.NTextManager.Instance.GetText("UI_OPTION_ACCOUNT_YES_CONNECT"));
		} else {
			SetText(Components.Label_Account_State1 + iIdx, ValtaNix.NTextManager.Instance.GetText("UI_OPTION_ACCOUNT_NO_CONNECT"));
		}
	}

	/// <summary>
	/// Clamps the count to 0..3 and shows that many state labels. The first x is -gap*(count-1) and
	/// each later one adds 2*gap. With gap 120, three slots sit at -240, 0 and 240, two at -120 and
	/// 120, and one at 0.
	/// </summary>
	private void SetPlatform_Position(int iCnt, float iGap)
	{
		if (iCnt < 0) {
			iCnt = 0;
		} else if (3 < iCnt) {
			iCnt = 3;
		}

		for (int i = 0; i < 3; ++i)
			SetActive(Components.Label_Account_State1 + i, false);
		for (int i = 0; i < iCnt; ++i)
			SetActive(Components.Label_Account_State1 + i, true);

		float fPosX = 0f;

		if (iCnt % 2 == 0) {
			fPosX -= iGap * (float)(iCnt-1);
		} else {
			fPosX -= iGap * (float)(iCnt-1);
		}

		for (int i = 0; i < iCnt; ++i) {
			GameObject _go = GetGameObject(Components.Label_Account_State1 + i);
			if (null != _go) {
				Vector3 _vec = _go.transform.localPosition;

				_vec.x = fPosX + 2f * iGap * i;
				_go.transform.localPosition = _vec;
			}
		}
	}

	private void OnLocalize()
	{
		// SetLordInfo already ends with SetAccountInfo, so this redraws all account text in the
		// current language.
		SetLordInfo();

		SetText (Components.Label_Menu2, ValtaNix.NTextManager.Instance.GetText("UI_OPTION_LEAVE"));
	}
	
	private void Withdraw()
	{
		ImportantMessageBoxDlg.Builder builder = new ImportantMessageBoxDlg.Builder();
		builder.SetText(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), ValtaNix.NTextManager.Instance.GetText("UI_OPTION_LEAVE_GAME_CONFIRM_MESSAGE"));
		// Only Confirm proceeds; any other result leaves the account untouched.
		builder.SetButtonCB((result) => {
			if(result == ImportantMessageBoxDlg.IMessageCB.Confirm)	{

				Withdraw_Func();
			}
		});
		ImportantMessageBoxDlg.Show(builder.Build());
	}
	
	private void Withdraw_Func()
	{
		// The result arrives asynchronously; on failure a PopUpAlarmDlg shows a service error.
		Dradevo.Auth.Withdraw((result) => {
			if(result.Success)
			{
				PublicMethod.SendOutMember();
			}
			else
			{
				PopUpAlarmDlg popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
				popup.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_PROBLEM_SERVICE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
			}
		});
	}
}
