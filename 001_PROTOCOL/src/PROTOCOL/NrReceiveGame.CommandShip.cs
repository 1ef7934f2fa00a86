using UnityEngine;

using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.GAME;
using FlatBuffers;
using DEFINE;
using ValtaNix;

namespace PROTOCOL
{
#region 수신 패킷 핸들러
partial class NrReceiveGame
{
    #region 게임관련

    #region 효과 실드

	/// <summary>
	/// 공동 가호 성공 NFY
	/// </summary>
    public static void GS_COMMAND_SHIELD_COMMON_NFY(ByteBuffer bytebuff)
    {
		PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIELD_COMMON_NFY ack;
		using (var __packet = new PacketPool<PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIELD_COMMON_NFY>())
		{
			ack = PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIELD_COMMON_NFY.GetRootAsGS_COMMAND_SHIELD_COMMON_NFY(bytebuff, __packet.NewPacket());
			GS_COMMAND_SHIELD_COMMON_NFY(ack);
		}
	}
    public static void GS_COMMAND_SHIELD_COMMON_NFY(PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIELD_COMMON_NFY ack)
    {
#if UNITY_EDITOR
        Debug.Log("GS_COMMAND_NFY CurrencyResult : " + ack.Result.ToString());
#endif

        // 자원 때문에 실패 했을 경우 갱신 해주기 위함
        System.Action ResourceUpdate = delegate()
        {
            // Update account gold
            NrTSingleton<User>.Instance.Food = ack.Food;
            NrTSingleton<User>.Instance.Oil = ack.Oil;
            NrTSingleton<User>.Instance.Iron = ack.Iron;
            NrTSingleton<User>.Instance.Silver = ack.Silver;
            NrTSingleton<User>.Instance.Gold = (int)ack.Gold;
            PublicUIMethod.UpdateResources();
        };

        WORK_INFO WorkData = new WORK_INFO();

        // 정상적 작업 진행 중일 경우
        if (ack.Result == 0)      // 결과 : 0 - 정상 , 1 - 건설 중 , 100 - db 오류 , -4 - userinfo의 대체 인덱스 못찾음  , -3 - 작업 큐 추가 실패
        {
            // NrbWorking.cs 에 있는 Ntable_Working 이벤트 함수 정상 작업으로 작업중 swap 해줌.

            WorkData.IDX = ack.WORKIDX;
            WorkData.UID = NrTSingleton<User>.Instance.UID;
            WorkData.COMMANDTYPE = (byte)ack.CommandType;
            WorkData.STARTTIME = ack.StartTime;
            WorkData.COMPLETETIME = ack.CompleteTime;
            WorkData.TARGET_IDX = ack.TARGETIDX;
            WorkData.COUNT = ack.Cnt;
            WorkData.KIND = ack.Kind;
            WorkData.Value[0] = ack.Level;             // 타겟의 레벨 또는 대체인덱스를 돌려줄 필요가 있을 때.
            WorkData.Value[1] = ack.Value2;
			
            // 영지 혼란 효과일 경우 혼란 효과 시간을 추가 해준다.
            if (ack.CommandType == (byte)GameDefine.eCOMMAND_TYPE.CHAOTIC)
            {
                bool isSuccess = NrTSingleton<Territory>.Instance.AddWorkData(WorkData);

                // 영지 혼란 효과 시간 추가가 실패 했을 경우 WaitWorkList에 있는 정보도 삭제.
                if (!isSuccess)
                {
                    NrTSingleton<Territory>.Instance.RemoveWorkData(WorkData.IDX);
                    NrTSingleton<Territory>.Instance.RemoveWorkInstant(WorkData.IDX);
                }

                // 메시지 출력
				if (isSuccess == false)
				{
					PublicUIMethod.AddPopUpAlarmMsg(string.Format(ValtaNix.NTextManager.Instance.GetText("CHAOTIC_ADD"), PublicMethod.TimeToString(ack.Value1)));
				}
				else
				{
					PublicUIMethod.AddPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("CHAOTIC_START"));
				}
            }
			
			NrTSingleton<Territory>.Instance.AddWorkData(WorkData);			
			NrTSingleton<Territory>.Instance.AddWorkInstant(WorkData.IDX);			
			
			if( ack.DeleteItemKind != 0 )
			{
				if(ack.DeleteItemKind < 1000) 
				{
					NrTSingleton<Inventory>.Instance.LogToast(ack.DeleteItemKind, ack.CurItemCnt, "GS_COMMAND_ACK");
				}
				
				NrTSingleton<Inventory>.Instance.SetItem(ack.DeleteItemKind, ack.CurItemCnt);
			}
			
			NrTSingleton<Territory>.Instance.WorkStateShowUI();
        }
        else
        {
            ResourceUpdate();

            // 만약 금이나 자원이 모자라 실패했을 경우 메시지 박스 출력
			if (ack.Result >= (int)PROTOCOL.GAME.GameResult.eCommandResult_LessFood &&
				ack.Result <= (int)PROTOCOL.GAME.GameResult.eCommandResult_LessGold ||
				ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_NotSatisfyCondition ||
				ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_InvalidLevel ||
				ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_KindItemOver ||
				ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_NotChaotic ||
				ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_NotChaoticTile ||
				ack.Result >= (int)PROTOCOL.GAME.GameResult.eCommandResult_LessIron_Two &&
				ack.Result <= (int)PROTOCOL.GAME.GameResult.eCommandResult_LessHydro_Two ||
				ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_MaxLevel ||
				ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_MaxResidentPoint)
            {
                ErrorNetworkHandler.OnError(ack.Result);
            }
            // NotEndTechResearch (연구 진행중이라 아에 보류할 때)
            else if (ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_NotEndTechResearch)
            {
                PopUpAlarmDlg uiPopUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                uiPopUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }

            // 이미 작업중일 때
            else if (ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_AlreadWorking)
            {
                PopUpAlarmDlg uiPopUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                uiPopUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }

            // 알림 메시지 추가 했으니깐 여기도 넣어줌
            else
            {
                ErrorNetworkHandler.OnError(ack.Result);
            }

            return;
        }

        if (ack.CommandType == (byte)GameDefine.eCOMMAND_TYPE.CHAOTIC)
        {
            /// 보호막 남은 시간 표시 
            NrTSingleton<Territory>.Instance.UpdateShieldRemainTime();
        }

		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.WAITFORWORK, "" + ack.CommandType, "");
    }
	#endregion
	#region 선박	

    /// <summary>
    /// 소유 선박에 대해서만 우군선 처리는 별도 함수에서
    /// </summary>
    /// <param name="bytebuff"></param>
    public static void GS_COMMAND_SHIP_ACK(ByteBuffer bytebuff)
    {
		PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_ACK ack;
		using (var __packet = new PacketPool<PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_ACK>())
		{
			ack = PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_ACK.GetRootAsGS_COMMAND_SHIP_ACK(bytebuff, __packet.NewPacket());
		
#region common define
/// 결과 : 0 - 정상 , 1 - 건설 중 , 100 - db 오류 , -4 - userinfo의 대체 인덱스 못찾음 
#endregion
			
#if UNITY_EDITOR
			Debug.Log("GS_COMMAND_SHIP_ACK CurrencyResult : " + ack.Result.ToString());
#endif
        System.Action ResourceUpdate = delegate()
        {
            // Update account gold
            NrTSingleton<User>.Instance.Food = ack.Food;
            NrTSingleton<User>.Instance.Oil = ack.Oil;
            NrTSingleton<User>.Instance.Iron = ack.Iron;
            NrTSingleton<User>.Instance.Silver = ack.Silver;
            NrTSingleton<User>.Instance.Gold = (int)ack.Gold;
            PublicUIMethod.UpdateResources();
        };

        // 노아의 방주일 경우 분리
        if (ack.CommandType == (int)GameDefine.eCOMMAND_TYPE.RECOVERY &&
            ack.Value1 == 0)
        {
			ShipRecoveryDlg.OnRecovery(ack.Result, ack.WORKIDX);
            return;
        }

        // 정상적 작업 진행 중일 경우
        // NrbWorking.cs 에 있는 Ntable_Working 이벤트 함수 정상 작업으로 작업중 swap 해줌.
        WORK_INFO WorkData = new WORK_INFO();
        if (ack.Result  == 0)     
        {
            WorkData.IDX = ack.WORKIDX;
            WorkData.UID = NrTSingleton<User>.Instance.UID;
            WorkData.COMMANDTYPE = (byte)ack.CommandType;
            WorkData.STARTTIME = ack.StartTime;
            WorkData.COMPLETETIME = ack.CompleteTime;
            WorkData.TARGET_IDX = ack.TARGETIDX;

            if (ack.CommandType == (int)GameDefine.eCOMMAND_TYPE.SHIP_UPGRADE ||
                ack.CommandType == (int)GameDefine.eCOMMAND_TYPE.REPAIR ||
                ack.CommandType == (int)GameDefine.eCOMMAND_TYPE.RECOVERY)
            {
                WorkData.SHIP_ID = ack.TARGETIDX;
            }

            WorkData.COUNT = ack.Cnt;
            WorkData.KIND = ack.Kind;
            if (ack.CommandType == (int)GameDefine.eCOMMAND_TYPE.RECOVERY)
            {
                WorkData.Value[0] = ack.Value1;
            }
            else
            {
                WorkData.Value[0] = ack.Level;             // 타겟의 레벨 또는 대체인덱스를 돌려줄 필요가 있을 때.
            }
            WorkData.Value[1] = ack.Value2;

            // 선박 업그레이드 명령일 경우 업그레이드 포인트 갱신
            if (ack.CommandType == (int)GameDefine.eCOMMAND_TYPE.SHIP_UPGRADE)
            {
                Ship shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(WorkData.SHIP_ID);
                if (shipInfo != null)
                {
                    shipInfo.m_upgradePoint += (int)ack.Value1;

                    TerritoryObjectController shipController = TerritoryController.Instance.GetShipController(WorkData.SHIP_ID);

                    if (shipController != null)
                    {
                        shipController.RunUpgradeAni();
                    }
                }
            }
			
			NrTSingleton<Territory>.Instance.AddWorkData(WorkData);			
			NrTSingleton<Territory>.Instance.AddWorkInstant(WorkData.IDX);
			
			if( ack.DeleteItemKind != 0 )
			{
				if(ack.DeleteItemKind < 1000) 
				{
					NrTSingleton<Inventory>.Instance.LogToast(ack.DeleteItemKind, ack.CurItemCnt, "GS_COMMAND_SHIP_ACK");
				}
				
				NrTSingleton<Inventory>.Instance.SetItem(ack.DeleteItemKind, ack.CurItemCnt);
			}
			
			NrTSingleton<Territory>.Instance.WorkStateShowUI();


            // 노아의 방주 일 경우 선박 정보 전체 초기화 필요
            if (ack.CommandType == (int)GameDefine.eCOMMAND_TYPE.RECOVERY &&
                ack.Value1 == 1)
            {
                if (ack.Value2 == 0)
                {
					ShipRecoveryDlg.ResetWorkInfos();
                }
                else if (ack.Value2 == 1)
                {
                    // 선박 개별 삭제만 해준다.
                    NrTSingleton<Territory>.Instance.RemoveWorkData(WorkData.IDX);
                    NrTSingleton<User>.Instance.RemoveRecoveryShipInfo(WorkData.SHIP_ID);
                }
            }
        }
        else
        {
            ResourceUpdate();

            // 만약 금이나 자원이 모자라 실패했을 경우 메시지 박스 출력
			if (ack.Result >= (int)PROTOCOL.GAME.GameResult.eCommandResult_LessFood &&
				ack.Result <= (int)PROTOCOL.GAME.GameResult.eCommandResult_LessGold ||
				ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_NotSatisfyCondition ||
				ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_InvalidLevel ||
				ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_KindItemOver ||
				ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_NotChaotic ||
				ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_NotChaoticTile ||
				ack.Result >= (int)PROTOCOL.GAME.GameResult.eCommandResult_LessIron_Two &&
				ack.Result <= (int)PROTOCOL.GAME.GameResult.eCommandResult_LessHydro_Two ||
				ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_MaxLevel ||
				ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_MaxResidentPoint)
            {
                ErrorNetworkHandler.OnError(ack.Result);
            }
            // NotEndTechResearch (연구 진행중이라 아에 보류할 때)
			else if (ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_NotEndTechResearch ||
                     ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_NotCompleteResearch)
            {
                PopUpAlarmDlg uiPopUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                uiPopUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }

            // 이미 작업중일 때
            else if (ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_AlreadWorking)
            {
                PopUpAlarmDlg uiPopUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                uiPopUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }

            // 알림 메시지 추가 했으니깐 여기도 넣어줌
            else
            {
                GameDefine.eCOMMAND_TYPE iCommandType = (GameDefine.eCOMMAND_TYPE)ack.CommandType;

                switch (iCommandType)
                {
                    case GameDefine.eCOMMAND_TYPE.SHIP_UPGRADE:
                        {
                            if (ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_FullShipQueueOver)
                            {
                                MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"),
                                                            NTextManager.Instance.GetText("ERROR_SHIPYARD_FULL_UPGRADE_QUEUE"),
                                                            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                            }
                            else if (ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_InvalidIdx)
                            {
                                PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_SHIP_UPGRADE_NO_UPGRADE_POINT"));
                            }
                            else
                            {
                                MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"),
                                                            string.Format("Error Result:{0}", ack.Result),
                                                            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                            }

                            ShipUpgrade2Dlg uiFormDlg = UIFormManager.Instance.FindUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg");
                            if (uiFormDlg != null)
                            {
                                // 빠른 완료 클릭 후 서버로 패킷 요청하고 실패 응답을 받았을 때
                                uiFormDlg.WaitImmUpgradeComplete = false;
                                uiFormDlg.RefreshWithoutCreate(true);
                            }
                        }
                        break;
                    default: { ErrorNetworkHandler.OnError(ack.Result); }
                        break;
                }                
            }
			
            return;
        }

        GameDefine.eCOMMAND_TYPE CommandType = (GameDefine.eCOMMAND_TYPE)ack.CommandType;
        switch (CommandType)
        {
            case GameDefine.eCOMMAND_TYPE.SHIP_UPGRADE:
                {
                    if (GameMain.Instance.mainStage.Equals("FieldStage"))
                    {
                        bool bUpgrade = false;

                        if (ack.StartTime != ack.CompleteTime)
                        {
                            bUpgrade = true;
                        }

                        // 업그레이드 UI 처리
                        if (bUpgrade)
                        {
                            ShipUpgradeInCarrierDlg ui = UIFormManager.Instance.GetUIForm<ShipUpgradeInCarrierDlg>("ShipUpgrade2Dlg", "UI Root");
                            if (ui != null && ui.Visible)
                            {
                                ui.Close();
                            }
                        }                        

                        // 유닛 설정 UI가 출력 중이면 선박 정보 갱신
                        UnitSettingDlg uf = UIFormManager.Instance.GetUIForm<UnitSettingDlg>("UnitSetting_Dlg", "UI Root");
                        if (uf != null && uf.Visible)
                        {
                            uf.UpdateShipInfo();
                        }
                    }
                    else
                    {
                        // 선박 상태 가져오기
                        TerritoryObjectController shipController = TerritoryController.Instance.GetShipController(ack.TARGETIDX);
                        if (shipController != null)
                        {
                            shipController.SetUpgrade(WorkData);
                        }

                        bool bUpgrade = false;

                        if (ack.StartTime != ack.CompleteTime)
                        {
#if UNITY_EDITOR
                            Debug.Log("화면 Update용 쪽지 발송");
#endif
                            bUpgrade = true;
                        }

                        // 현재 UI가 뜬 상황에서 이 함수가 불리면 닫음.
                        if (bUpgrade == true &&
                            UIFormManager.Instance.FindUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg") != null)
                        {
                            ShipUpgrade2Dlg uf = UIFormManager.Instance.GetUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg", "UI Root");
                            if (uf.Visible)
                            {
                                uf.Close();
                            }
                        }
                    }
                }
                break;

            case GameDefine.eCOMMAND_TYPE.REPAIR:
                {
                    // 선박 상태 가져오기
                    TerritoryObjectController shipController = TerritoryController.Instance.GetShipController(ack.TARGETIDX);

                    // 함정 상태 가져오기
                    if (shipController != null)
                    {
                        shipController.SetRepair(WorkData);
                    }

                    TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByKind((byte)DEFINE.BUILDING.DOCK);

                    if (buildingController == null)
                    {
#if UNITY_EDITOR
                        Debug.Assert(false, "NrReceiveGame.cs(1731) : BuildingController is NULL!");
#endif
                        return;
                    }

                    // 건물 작업창 닫아주기
                    buildingController.ShowHeadupDlg(false);
                }
                break;
        }		
		

		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.WAITFORWORK, "" + ack.CommandType, "");
		}
    }

    // 소유 선박에 대해서만 우군선 처리는 별도 함수에서
    public static void GS_COMMAND_SHIP_RECOVERY_ACK(ByteBuffer bytebuff)
    {
		PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_RECOVERY_ACK ack;
		using (var __packet = new PacketPool<PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_RECOVERY_ACK>())
		{
			ack = PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_RECOVERY_ACK.GetRootAsGS_COMMAND_SHIP_RECOVERY_ACK(bytebuff, __packet.NewPacket());
			GS_COMMAND_SHIP_RECOVERY_ACK(ack);
		}
	}
    public static void GS_COMMAND_SHIP_RECOVERY_ACK(PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_RECOVERY_ACK ack)
    {
#if UNITY_EDITOR
        Debug.Log("GS_COMMAND_SHIP_RECOVERY_ACK CurrencyResult : " + ack.Result.ToString());
#endif
		
        if (ack.Result == 0)     // 정상적 작업 진행 중일 경우
        {
            ShipRecoveryDlg.OnRecovery(ack.Result, ack.WORKIDX);

            // 작업 리스트에서 데이터 삭제
            NrTSingleton<Territory>.Instance.RemoveWorkData(ack.WORKIDX);

            ShipRecoveryDlg.OnSuccessRecovery(ack.WORKIDX);

            // 우군, 회수 선박 정보를 지워준다.
            Ship ShipInfo = NrTSingleton<User>.Instance.RecoverRecoveryShipInfo(ack.TARGETIDX);

            // 우군 선박 생성
            if (ShipInfo != null)
            {
                // 회수 선박 위치를 받은 대체 인덱스로 교체
                NrTSingleton<Territory>.Instance.MakeTerritoryShip(ShipInfo.ShipUID,
                                                                    ShipInfo.ShipKind,
                                                                    ShipInfo.ShipDuability,
                                                                    0,
                                                                    0,
                                                                    (byte)ShipInfo.m_byStatus,
                                                                    true,
                                                                    ack.PosIndex);

                ShipInfo.UpdateShipHeadUpIcon();
            }

            // Update account gold
            NrTSingleton<User>.Instance.Gold = (int)ack.Gold;
            PublicUIMethod.UpdateResources();
            MainTopDlg mtd = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
            if (mtd != null)
            {
                mtd.UpdateData();
            }

            TerritoryBuildingController BuildingController = TerritoryController.Instance.GetBuildingController_ByKind((byte)DEFINE.BUILDING.DOCK);
            if (BuildingController != null)
            {
                // 수리 카운트 증가 했으니깐 수리소 UI 갱신.
                BuildingController.ShowHeadupDlg(false);
            }
        }
    }

    // 선박 침몰 NFY
	
    public static void GS_COMMAND_SHIP_SINK_NFY(ByteBuffer bytebuff)
    {
		PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_SINK_NFY ack;
		using (var __packet = new PacketPool<PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_SINK_NFY>())
		{
			ack = PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_SINK_NFY.GetRootAsGS_COMMAND_SHIP_SINK_NFY(bytebuff, __packet.NewPacket());
		
#region common define
/// 결과 : 0 - 정상 , 1 - 건설 중 , 100 - db 오류 , -4 - userinfo의 대체 인덱스 못찾음 
#endregion
			
#if UNITY_EDITOR
        Debug.Log("GS_COMMAND_SHIP_SINK_NFY CurrencyResult : " + ack.Result.ToString());
#endif
		
        WORK_INFO WorkData = new WORK_INFO();
        if (ack.Result == 0)     // 정상적 작업 진행 중일 경우 , 결과 : 0 - 정상 , 1 - 건설 중 , 100 - db 오류 , -4 - userinfo의 대체 인덱스 못찾음 
        {
            // NrbWorking.cs 에 있는 Ntable_Working 이벤트 함수 정상 작업으로 작업중 swap 해줌.

            WorkData.IDX = ack.WORKIDX;
            WorkData.UID = NrTSingleton<User>.Instance.UID;
            WorkData.COMMANDTYPE = (byte)GameDefine.eCOMMAND_TYPE.RECOVERY;
            WorkData.STARTTIME = ack.StartTime;
            WorkData.COMPLETETIME = ack.CompleteTime;
            WorkData.TARGET_IDX = ack.TARGETIDX;
            WorkData.SHIP_ID = ack.TARGETIDX;

            WorkData.COUNT = ack.Cnt;
            WorkData.KIND = ack.Kind;
            WorkData.Value[0] = ack.Value1;
            WorkData.Value[1] = ack.Value2;

            NrTSingleton<Territory>.Instance.AddWorkData(WorkData);            
			NrTSingleton<Territory>.Instance.AddWorkInstant(WorkData.IDX);
            NrTSingleton<Territory>.Instance.WorkStateShowUI();

            if (ack.Value1 == 1 && ack.Value2 == 0)
            {
                // 노아의 방주 완료
                ShipRecoveryDlg.ResetWorkInfos();
            }			
        }        
        else
        {
            // 만약 금이나 자원이 모자라 실패했을 경우 메시지 박스 출력
            if (ack.Result >= (int)PROTOCOL.GAME.GameResult.eCommandResult_LessFood &&
                ack.Result <= (int)PROTOCOL.GAME.GameResult.eCommandResult_LessGold ||
                ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_NotSatisfyCondition ||
                ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_InvalidLevel ||
                ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_KindItemOver ||
                ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_NotChaotic ||
                ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_NotChaoticTile ||
                ack.Result >= (int)PROTOCOL.GAME.GameResult.eCommandResult_LessIron_Two &&
                ack.Result <= (int)PROTOCOL.GAME.GameResult.eCommandResult_LessHydro_Two ||
                ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_MaxLevel ||
                ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_MaxResidentPoint)
            {
                ErrorNetworkHandler.OnError(ack.Result);
            }
            // NotEndTechResearch (연구 진행중이라 아에 보류할 때)
            else if (ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_NotEndTechResearch)
            {
                PopUpAlarmDlg uiPopUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                uiPopUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }

            // 이미 작업중일 때
            else if (ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_AlreadWorking)
            {
                PopUpAlarmDlg uiPopUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                uiPopUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }

            // 알림 메시지 추가 했으니깐 여기도 넣어줌
            else
            {
                ErrorNetworkHandler.OnError(ack.Result);
            }

            return;
        }		

		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.WAITFORWORK, ((int)GameDefine.eCOMMAND_TYPE.RECOVERY)+"", "");
		}
    }
    
	
	///  선박 건조 ACK
    public static void GS_COMMAND_SHIP_TYPE_ACK(ByteBuffer bytebuff)
    {
		PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_TYPE_ACK ack;
		using (var __packet = new PacketPool<PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_TYPE_ACK>())
		{
			ack = PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_TYPE_ACK.GetRootAsGS_COMMAND_SHIP_TYPE_ACK(bytebuff, __packet.NewPacket());
		
#region common define
/// 결과 : 0 - 정상 , 1 - 건설 중 , 100 - db 오류 , -4 - userinfo의 대체 인덱스 못찾음 
#endregion
			
#if UNITY_EDITOR
			Debug.Log("GS_COMMAND_SHIP_TYPE_ACK CurrencyResult : " + ack.Result.ToString());
#endif
        // 자원 때문에 실패 했을 경우 갱신 해주기 위함
        System.Action ResourceUpdate = delegate()
        {
            // Update account gold
            NrTSingleton<User>.Instance.Food = ack.Food;
            NrTSingleton<User>.Instance.Oil = ack.Oil;
            NrTSingleton<User>.Instance.Iron = ack.Iron;
            NrTSingleton<User>.Instance.Silver = ack.Silver;
            NrTSingleton<User>.Instance.Gold = (int)ack.Gold;
            PublicUIMethod.UpdateResources();
        };

        WORK_INFO WorkData = new WORK_INFO();

        // 요청한 건조 수량이 남아있는 모든 작업장이 꽉 찼을 경우
        if (ack.Result == -50)
        {
            ResourceUpdate();
            MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"),
                                            NTextManager.Instance.GetText("ERROR_WORKSHOP_NOT_ENOUGH_MATERIAL"),
                                            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
            return;
        }

        // 정상적 작업 진행 중일 경우
        else if (ack.Result == 0)      // 결과 : 0 - 정상 , 1 - 건설 중 , 100 - db 오류 , -4 - userinfo의 대체 인덱스 못찾음  , -3 - 도크 -1
        {
            // NrbWorking.cs 에 있는 Ntable_Working 이벤트 함수 정상 작업으로 작업중 swap 해줌.

            WorkData.IDX = ack.WORKIDX;
            WorkData.UID = NrTSingleton<User>.Instance.UID;
            WorkData.COMMANDTYPE = (byte)ack.CommandType;
            WorkData.STARTTIME = ack.StartTime;
            WorkData.COMPLETETIME = ack.CompleteTime;
            WorkData.TARGET_IDX = ack.TARGETIDX;
            WorkData.COUNT = ack.Cnt;
            WorkData.KIND = ack.Kind;
            WorkData.Value[0] = ack.Level;             // 타겟의 레벨 또는 대체인덱스를 돌려줄 필요가 있을 때.
            WorkData.Value[1] = ack.Value2;
			
			NrTSingleton<Territory>.Instance.AddWorkData(WorkData);
			NrTSingleton<Territory>.Instance.AddWorkInstant(WorkData.IDX);
			NrTSingleton<Territory>.Instance.WorkStateShowUI();
            ResourceUpdate();

            // 만약 선박수주소 UI가 선 생성 되어 있다면 갱신작업을 해준다.
            MainShipyardDlg shipYardUI = UIFormManager.Instance.FindUIForm<MainShipyardDlg>("MainShipyardDlg");
            if (shipYardUI != null)
            {
                shipYardUI = UIFormManager.Instance.GetUIForm<MainShipyardDlg>("MainShipyardDlg", "UI Root");
                shipYardUI.Recv(WorkData);
            }

            TerritoryBuildingController bc = TerritoryController.Instance.GetBuildingController_ByIdx(ack.TARGETIDX);
			if (bc != null)
			{
                Datas.BuildingInfoData buildingData = Datas.BuildingInfo.Find(bc.BuildingData.kind, bc.BuildingData.Level);
                if (buildingData != null)
                {
                    bc.SetWorking(WorkData);
                }
            }
        }
        else
        {
            ResourceUpdate();

            // 만약 금이나 자원이 모자라 실패했을 경우 메시지 박스 출력
            if (ack.Result >= (int)PROTOCOL.GAME.GameResult.eCommandResult_LessFood &&
                ack.Result <= (int)PROTOCOL.GAME.GameResult.eCommandResult_LessGold ||
                ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_NotSatisfyCondition ||
                ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_InvalidLevel ||
                ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_KindItemOver ||
                ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_NotChaotic ||
                ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_NotChaoticTile ||
                ack.Result >= (int)PROTOCOL.GAME.GameResult.eCommandResult_LessIron_Two &&
                ack.Result <= (int)PROTOCOL.GAME.GameResult.eCommandResult_LessHydro_Two ||
                ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_MaxLevel ||
                ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_MaxResidentPoint)
            {
                ErrorNetworkHandler.OnError(ack.Result);
            }
            // NotEndTechResearch (연구 진행중이라 아에 보류할 때)
            else if (ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_NotEndTechResearch)
            {
                PopUpAlarmDlg uiPopUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                uiPopUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }

            // 이미 작업중일 때
            else if (ack.Result == (int)PROTOCOL.GAME.GameResult.eCommandResult_AlreadWorking)
            {
                PopUpAlarmDlg uiPopUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                uiPopUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }

            // 도크 최대 건조량 초과
            else if (ack.Result == 6071)
            {
                MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"),
                                                NTextManager.Instance.GetText("ERROR_SHIPYARD_ENOUGH_SHIP"),
                                                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
            }

            // 알림 메시지 추가 했으니깐 여기도 넣어줌
            else
            {
                MessageBoxDlg.OpenMessageBox(NTextManager.Instance.GetText("ERROR_FAIL"),
                                            string.Format("Error Result:{0}", ack.Result),
                                            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
            }

            return;
        }		
		

		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.WAITFORWORK, "" + ack.CommandType, "");
		}
    }

    /// <summary>
    /// 함선 업그레이드 명령[페이로드 PROTOCOL_GAME_RESPONSE_CONSTRUCT]
    /// </summary>
    public static void GS_COMMAND_SHIP_UPGRADE_ACK(ByteBuffer bytebuff)
    {
		PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_UPGRADE_ACK ack;
		using (var __packet = new PacketPool<PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_UPGRADE_ACK>())
		{
			ack = PROTOCOL.FLATBUFFERS.GS_COMMAND_SHIP_UPGRADE_ACK.GetRootAsGS_COMMAND_SHIP_UPGRADE_ACK(bytebuff, __packet.NewPacket());
			GS_COMMAND_SHIP_UPGRADE_ACK(ack);
		}
	}
    #endregion
    #endregion


}
#endregion
}
