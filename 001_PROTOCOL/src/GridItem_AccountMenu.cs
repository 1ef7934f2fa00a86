/*
 * Builds a menu of account actions for a grid. AccountMenuInfo maps each menu type to a localized
 * label, and GridItem_AccountMenu shows that label and runs the matching action when its
 * background button is clicked. An action either opens a dialog (coupon entry, logout
 * confirmation) or sends a request packet whose body a delegate builds (territory list, cash point
 * list). The link entry instead opens the profile UI, whose result may open the account overlap
 * dialog, send the member out, or report back through the callback given to SetProcessEvent.
 * SetGridData must run before a click, because Click_Menu reads _info.
 */
using UnityEngine;
using System;

using ValtaNix;
using Dradevo;

#region AccountMenuInfo

public class AccountMenuInfo
{
	public enum Type			: int
	{
		None			= 0,
		AccountInterlock,			// 계정연동
		CouponInput,				// 쿠폰등록
		ChangeLord,					// 성주바꾸기
		Logout,						// 로그아웃
		PaybackPoint,				// 페이백포인트

		END
	}
	public Type	_eMenuType;

	public string _MenuName = string.Empty;
	public AccountMenuInfo( Type _eType )
	{
		_eMenuType	= _eType;

		// None and END match no case here, so their _MenuName stays string.Empty.
		switch( _eMenuType )
		{
		case Type.AccountInterlock:	
			{
				_MenuName = NTextManager.Instance.GetText("UI_OPTION_ACCOUNT_CONNECT");
			}
			break;
		case Type.CouponInput:		
			{
				_MenuName = NTextManager.Instance.GetText("UI_OPTION_ACCOUNT_COUPON_ENTER");
			}
			break;
		case Type.Logout:	
			{
				_MenuName = NTextManager.Instance.GetText("UI_LORD_LOGOUT_ACCOUNT");
			}
			break;
		case Type.ChangeLord:		
			{
				_MenuName = NTextManager.Instance.GetText("UI_OPTION_CHANGE_LORD");
			}
			break;
		case Type.PaybackPoint:	
			{
				_MenuName = NTextManager.Instance.GetText("UI_OPTION_PAYBACKPOINT");
			}
			break;
		}
	}
}

#endregion // AccountMenuInfo

public class GridItem_AccountMenu : InfinityGridItem
{
	public enum Components			: int
	{
		Label_Menu								= 0,
		Sprite_Item_Background,	
		END
	}
	
	/// <summary>
	/// Set by SetProcessEvent. It is invoked only on a successful profile UI result that is neither
	/// a duplicate account nor a logout, with AccountInterlock and "linkEnd".
	/// </summary>
	System.Action< AccountMenuInfo.Type, string>	onEvents;

	AccountMenuInfo	_info										= null;

	UILabel			_labelMenu									= null;


	public GridItem_AccountMenu() : base()
	{

	}
	
	public override void BindControls()
	{
		base.BindControls();


		//--------------------------------------------
		// Components
		//--------------------------------------------
		BindControl<Components>();
		
		_labelMenu									= GetControl<UILabel>( Components.Label_Menu );
	}
	
	protected override void BindEvents()
	{
		base.BindEvents();


		// The background sprite's UIButton is the click target for the whole row.
		BindEvent( GetControl<UIButton>( Components.Sprite_Item_Background ), Click_Menu );
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);


		_info						= obj[1] as AccountMenuInfo;
		// When the slot holds no AccountMenuInfo, the label keeps its previous text and _info
		// stays null.
		if( _info == null )
		{
			return;
		}

		_labelMenu.text				= string.Format( "{0}", _info._MenuName );
	}

	void Click_Menu()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		// AccountInterlock goes to the profile UI in Click_Link. None and END match no case, so
		// clicking them only plays the sound.
		switch( _info._eMenuType )
		{
		case AccountMenuInfo.Type.AccountInterlock:		{ Click_Link(); }		break;
		case AccountMenuInfo.Type.CouponInput:			{ CouponInput(); }		break;
		case AccountMenuInfo.Type.Logout:				{ Logout(); }			break;
		case AccountMenuInfo.Type.ChangeLord:			{ ChangeLord(); }		break;
		case AccountMenuInfo.Type.PaybackPoint:			{ PaybackPoint();	}	break;
		}
	}

	void AccountInterlock() 
	{
		UIFormManager.Instance.OpenUIForm<PopupAccountDlg>("PopupAccountDlg", "UI Root");
	}
	
	void CouponInput()
	{
		UIFormManager.Instance.OpenUIForm<CouponInputDlg>("CouponInputDlg", "UI Root");
	}
	
	void Logout()
	{
		MessageBoxDlg dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
		if (dlg != null)
		{
			// Confirm calls LogOut_Func, and the cancel delegate returns without doing anything.
			// If the dialog cannot be fetched, nothing is shown.
			dlg.Set(NTextManager.Instance.GetText("UI_OPTION_ACCOUNT_LOGOUT"),
				NTextManager.Instance.GetText("UI_OPTION_ACCOUNT_LOGOUT_WARNING"),
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
				delegate() { LogOut_Func(); },
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"),
				delegate() { return; },
				MessageBoxDlg.DlgTypeFlag.None);
			dlg.Open();
		}
	}
	
	void LogOut_Func()
	{
		PublicMethod.LogoutGame();
	}
	
	void ChangeLord()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		// SendBytes receives this builder delegate rather than a finished packet, with the request
		// ID passed as both IDs.
		System.Func<object> func = new System.Func<object>(() =>
			                                                                    {
				object builder = PROTOCOL.FLATBUFFERS.GS_TERRITORY_LIST_REQ.CreateGS_TERRITORY_LIST_REQ(FlatBuffers.NFlatBufferBuilder.FBB);
				return builder;
			});
		
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_TERRITORY_LIST_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_TERRITORY_LIST_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_TERRITORY_LIST_REQ, func,false);
	}
	
	void PaybackPoint()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		System.Func<object> func = new System.Func<object>(() =>
		{
			// The request carries the current user's UID.
			object builder = PROTOCOL.FLATBUFFERS.GS_CASH_POINT_USER_LIST_GET_REQ.CreateGS_CASH_POINT_USER_LIST_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID);
			return builder;
		});

		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_CASH_POINT_USER_LIST_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_CASH_POINT_USER_LIST_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_CASH_POINT_USER_LIST_GET_REQ, func,false);
	}

	void LogoutPresentPopup()
	{
		MessageBoxDlg dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
		if (dlg != null)
		{
			dlg.Set(NTextManager.Instance.GetText("UI_OPTION_ACCOUNT_LOGOUT"),
				NTextManager.Instance.GetText("UI_OPTION_ACCOUNT_LOGOUT_WARNING"),
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
				delegate() { LogOut_Func(); },
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"),
				delegate() { return; },
				MessageBoxDlg.DlgTypeFlag.None);
			dlg.Open();
		}
	}

	/// <summary>
	/// Replaces any earlier callback. Click_Link checks for null before invoking it, so passing
	/// null turns reporting off.
	/// </summary>
	public void SetProcessEvent( System.Action< AccountMenuInfo.Type, string>   evt )
	{
		onEvents	= evt;
	}

	void AccountLinkPresentPopup(string userkey, string otheruserkey)
	{
		AccountOverlapDlg dlg = UIFormManager.Instance.GetUIForm<AccountOverlapDlg>("AccountOverlapDlg", "UI Root");
		if (dlg != null)
		{
			// The dialog is reset, then asked for both accounts' info. The loading spinner is
			// switched on here and is not switched off in this class.
			dlg.InitData();
			dlg.RequestAccountInfo(userkey, otheruserkey);
			PublicUIMethod.ShowLoadingSpin( true );
		}
	}

	void Click_Link()
	{
		// The local user key is read before the profile UI opens, so the duplicate-account branch
		// can pass it alongside the other account's key.
		var userKey = Dradevo.User.LocalUser.UserKey.ToString();
		Dradevo.Auth.ShowProfileByUI( (result, state, str) =>
        {
            if(result.Success)
            {   
                //계정연동 결과 받기
                if(state == Dradevo.Auth.ProfileUIState.DUPLICATE_ACCOUNT)
                {
                    // For a duplicate account, the result string is parsed as JSON. Only its
                    // userkey is passed on, as the other account, to the overlap dialog.
                    var dataNode = PrivateDradevo.SimpleJSON.JSON.Parse(str);
                    string otheruserkey = dataNode["userkey"].Value;
                    string account_id = dataNode["account_id"].Value;
                    int dup_type = dataNode["dup_type"].AsInt;
                    AccountLinkPresentPopup(userKey, otheruserkey);
                }
                else if(state == Dradevo.Auth.ProfileUIState.LOGOUT)
                {
                    // A logout chosen inside the profile UI sends the member out of the game.
                    PublicMethod.SendOutMember();
                }
                else
                {
                    if (onEvents != null)
                        onEvents(AccountMenuInfo.Type.AccountInterlock, "linkEnd");
                }
            }
            else
            {
            }
        });
	}
}
