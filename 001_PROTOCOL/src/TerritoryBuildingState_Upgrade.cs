using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EVENT;
using ValtaNix;

public class TerritoryBuildingState_Upgrade : TerritoryBuildingState
{
	public TerritoryBuildingState_Upgrade()
	{		
	}

	public override void OnStart()
	{
		SetCoUpdater( OnUpdate() );

		VisibleSleepBuildingEffect( false );

		Datas.BuildingInfoData data = Datas.BuildingInfo.Find( _buildingController.BuildingData.kind, (int)_buildingStateInfo._WORK_INFO.Value[0] );
		if ( data == null ) return;

		string title_name = "Lv " + string.Format( "{0} ", data.Level ) + NTextManager.Instance.GetText( data.Name );
		_buildingController.ActiveUpgradeEffect( true );
		_buildingController.VisibleBuildForm( true );
		
		Create3DUI( _buildingStateInfo.STARTTIME, _buildingStateInfo.COMPLETETIME, title_name, null, true );
	}

	public override void OnClear()
	{
		base.OnClear();
	}

	public override IEnumerator OnUpdate()
	{
		base.OnUpdate();

		while ( true )
		{
			yield return null;
		}
	}

	public override void CompleteFunc()
	{
		base.CompleteFunc();
		_buildingController.BuildingData.Level = (int)_buildingStateInfo._WORK_INFO.Value[0];
		_buildingController.ChangeStateNormal();
		_buildingController.ActiveUpgradeEffect( false );
		_buildingController.VisibleBuildForm( false );
		_buildingController.AttachEffect( Recycler.KIND_OBJ.UPGRADE_EFFECT, false );



		// 버전업
		switch(_buildingController.BuildingData.kind)
		{
		case DEFINE.GameDefine.KIND_BUILD_HOSPITAL:			// 병원을 수도로부터 이동(병원에서 의료진정보가 사라짐)
			{
				int unitcount = NrTSingleton<User>.Instance._Hospital.GetUnitTotalCount();
			}
			break;
		}

		_buildingController.UpdateLevel();
		_buildingController.UpdateLevelFlag();
		if(_buildingController.BuildingData.kind == DEFINE.GameDefine.KIND_BUILD_CASTLE)
		{
			TerritoryController.Instance.UpdateFroestState();
			
			NrTSingleton<EVENT.EventDirectionQueueManager>.Instance.Add_Territory_WaitEvent(new EVENT.CastleLevelUpDirection());

			NrTSingleton<User>.Instance.PopupShop.SerReservePopupShop(PopupShop.POPUP_SHOP_TYPE.CASTLE_LEVEL_UP_POPUP);

			NrTSingleton<EVENT.EventDirectionQueueManager>.Instance._AllEventEndNotification += OnEventDirectionQueueFinish;

            string payuser = string.Empty;
            string adjustId = string.Empty;
#if !(UNITY_EDITOR)
            payuser = Dradevo.User.LocalUser.UserKey.ToString();
            adjustId = Dradevo.User.LocalUser.UserKey.ToString();
#endif
            string uid = NrTSingleton<User>.Instance.UID.ToString();
            DradevoTracker.TrackerEventLevelUp((int)_buildingStateInfo._WORK_INFO.Value[0]);
            DradevoTracker.TrackerEventChangeUserInfo(1, NrTSingleton<User>.Instance.UID.ToString(), (int)_buildingStateInfo._WORK_INFO.Value[0], payuser, adjustId, uid);

            OnCastleLevelup((int)_buildingStateInfo._WORK_INFO.Value[0]);
        }
		else if(_buildingController.BuildingData.kind == DEFINE.GameDefine.KIND_BUILD_WATCHTOWER)
		{//시계탑다이얼로그는 헤드업스택에 올라간후 닫혀야하기때문에 업그레이드가 완료되면 스택에서제거,팝업이
			_buildingController.ShowHeadupDlg(false);
		}

	}
	void OnCastleLevelup(int level)
	{
		if(level > 20) return ;
		
		string name = string.Format("Headquarters_level{0}_Complete",level );
		var dict = new System.Collections.Generic.Dictionary<string, string>();
		dict.Add( "userkey", NrTSingleton<User>.Instance.UID.ToString() );
		dict.Add( "game", "gw" );
        AppsFlyer.trackRichEvent(name, dict);
	}

	void OnEventDirectionQueueFinish( )
	{
		int castleLevel = NrTSingleton<Territory>.Instance.GetCastleLevel();
		if ( NrTSingleton<User>.Instance.PopupShop.ShowPopupShop( PopupShop.POPUP_SHOP_TYPE.CASTLE_LEVEL_UP_POPUP, castleLevel, castleLevel, castleLevel, castleLevel ) == true)
		{
			MainBmButtonDlg mainDlg = UIFormManager.Instance.GetUIForm<MainBmButtonDlg>("MainBmButtonDlg", "UI Root");
			if ( mainDlg != null )
				mainDlg.SetActiveGrowthSupportNotice(true);
		}

		NrTSingleton<EventDirectionQueueManager>.Instance._AllEventEndNotification -= OnEventDirectionQueueFinish;
	}


}
