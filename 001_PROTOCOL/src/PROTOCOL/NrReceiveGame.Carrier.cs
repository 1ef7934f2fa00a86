/*
 * Handles server packets for carriers, battle reports, the BAC point value and drop boxes. Each
 * handler wraps the incoming ByteBuffer in a PacketPool, reads the FlatBuffers root table, and
 * writes the results into the User and Territory singletons, then refreshes whichever UI forms are
 * present. GS_CARRIER_GET_ACK and GS_CARRIER_GET_NFY share one routine that rebuilds the whole
 * carrier list from a snapshot. That routine sends a hospital request for each carrier it keeps,
 * and GS_CARRIER_HOSPITAL_GET_ACK fills in the answer. The repair, freight and position-index
 * handlers then update single carriers that this snapshot has already registered.
 */
using UnityEngine;
using System.Collections.Generic;
using DEFINE;
using ValtaNix;

using DG.Tweening;
using Field = GameLogic.Field;
using NDream;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;


using PROTOCOL.COMMON;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;



namespace PROTOCOL
{
    internal partial class NrReceiveGame
    {
        // 기함 자동출격 완료 Ack(선단비번호시)
        public static void GS_AUTO_SHIP_FREIGHT_SET_ACK( ByteBuffer bytebuff )
        {
            // The pooled packet is disposed when the using block ends, so ACK and any tables read
            // from it are used only inside this block.
            using( FlatBuffers.PacketPool<GS_AUTO_SHIP_FREIGHT_SET_ACK> pool = new FlatBuffers.PacketPool<GS_AUTO_SHIP_FREIGHT_SET_ACK>() )
            {
                GS_AUTO_SHIP_FREIGHT_SET_ACK ACK = FLATBUFFERS.GS_AUTO_SHIP_FREIGHT_SET_ACK.GetRootAsGS_AUTO_SHIP_FREIGHT_SET_ACK( bytebuff, pool.NewPacket() );

                // The alarm popup is opened rather than fetched, so the notice still shows if the
                // form is closed. It is filled from the localized text with the ship count and
                // unit count from the ack.
                PopUpAlarmDlg kDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( UIFormManager.FORMS.PopUpAlarmDlg.ToString() );
                if( kDlg != null )
                {
                    kDlg.Add( string.Format( NTextManager.Instance.GetText( "UI_CREW_ORGANIZATION_MESSAGE_AUTO" ), ACK.ShipCount, ACK.UnitCount ) , "Round_Alarm" , "Atlas_Common" );
                }
            }
        }

        // BAC 설정 응답
        public static void GS_BAC_SET_ACK( ByteBuffer bytebuff )
        {
            using( FlatBuffers.PacketPool<GS_BAC_SET_ACK> pool = new FlatBuffers.PacketPool<GS_BAC_SET_ACK>() )
            {
                GS_BAC_SET_ACK ACK = FLATBUFFERS.GS_BAC_SET_ACK.GetRootAsGS_BAC_SET_ACK( bytebuff, pool.NewPacket() );

                int iResult = ACK.Result;

                // The stored BAC point is replaced only on success. Any other result leaves the
                // old value and shows a message box with the packet name and the raw result code.
                if( iResult == (int)eRESULT.OK )
                {
                    NrTSingleton<User>.Instance.BACPoint = ACK.TotalBAC;
                }
                else
                {
                    string strDetail = string.Format( "{0}\n{1}", "GS_BAC_SET_ACK", iResult );
                    MessageBoxDlg kLU_DLG = UIFormManager.Instance.GetUIForm<MessageBoxDlg>( UIFormManager.FORMS.MessageBoxDlg.ToString() );
                    kLU_DLG.Set( "GS_BAC_SET_ACK", strDetail, NTextManager.Instance.GetText( "UI_COMMON_CONFIRM_CHECK" ), null, null, null, MessageBoxDlg.DlgTypeFlag.None , null );
                }
            }
        }

        // 방어측 배틀리플레이 응답 ( Deprecated )
        public static void GS_BATTLE_REPLAY_WATCH_ACK( ByteBuffer bytebuff )
        {
        }
        //전투일지 추가
        public static void GS_BATTLE_REPORT_ADD_NFY( ByteBuffer bytebuff )
        {
            using( FlatBuffers.PacketPool<GS_BATTLE_REPORT_ADD_NFY> pool = new FlatBuffers.PacketPool<GS_BATTLE_REPORT_ADD_NFY>() )
            {
                GS_BATTLE_REPORT_ADD_NFY NFY = FLATBUFFERS.GS_BATTLE_REPORT_ADD_NFY.GetRootAsGS_BATTLE_REPORT_ADD_NFY( bytebuff, pool.NewPacket() );

                int iResult = NFY.Result;

                // Appends each non-null report to the user's list without clearing it first,
                // unlike GS_BATTLE_REPORT_ALL_NFY, so repeated notifications add to the list.
                for( int i = 0; i < NFY.BattleReportsLength; ++i )
                {
                    BATTLE_REPORT_INFO data = NFY.GetBattleReports( i );

                    if( data == null ) continue;

                    BattleReportInfo battleReportInfo = new BattleReportInfo( data );
                    User.Instance.AddBattleReportInfos( battleReportInfo );
                }
            }
             
        }

        //전투일지 최신갱신
        public static void GS_BATTLE_REPORT_ALL_ACK( ByteBuffer bytebuff )
        {
            return;
        }

        // 전투일지 전체 갱신
        public static void GS_BATTLE_REPORT_ALL_NFY( ByteBuffer bytebuff )
        {
            using( FlatBuffers.PacketPool<GS_BATTLE_REPORT_ALL_NFY> pool = new FlatBuffers.PacketPool<GS_BATTLE_REPORT_ALL_NFY>() )
            {
                GS_BATTLE_REPORT_ALL_NFY NFY = FLATBUFFERS.GS_BATTLE_REPORT_ALL_NFY.GetRootAsGS_BATTLE_REPORT_ALL_NFY( bytebuff, pool.NewPacket() );

                int iResult = NFY.Result;

                // The alarm dialog's entries and the user's report list are both emptied before
                // the loop. The packet therefore replaces the whole list, and an empty
                // BattleReports vector leaves no reports at all.
                AlramInfoDlg alramInfoDlg = UIFormManager.Instance.GetUIForm<AlramInfoDlg>( UIFormManager.FORMS.InvasionDlg.ToString() );
                if( alramInfoDlg != null )
                {
                    alramInfoDlg.RemoveAll();
                }

                User.Instance.battleReportInfoList.Clear();

                for( int i = 0; i < NFY.BattleReportsLength; ++i )
                {
                    BATTLE_REPORT_INFO data = NFY.GetBattleReports( i );

                    if( data == null ) continue;

                    BattleReportInfo battleReportInfo = new BattleReportInfo( data );
                    User.Instance.AddBattleReportInfos( battleReportInfo );
                }
            }
        }

        // 전투일지 삭제 응답
        public static void GS_BATTLE_REPORT_DEL_NFY( ByteBuffer bytebuff )
        {
            using( FlatBuffers.PacketPool<GS_BATTLE_REPORT_DEL_NFY> pool = new FlatBuffers.PacketPool<GS_BATTLE_REPORT_DEL_NFY>() )
            {
                GS_BATTLE_REPORT_DEL_NFY NFY = FLATBUFFERS.GS_BATTLE_REPORT_DEL_NFY.GetRootAsGS_BATTLE_REPORT_DEL_NFY( bytebuff, pool.NewPacket() );
                
                int iResult = NFY.Result;

                // Only a successful result changes anything. For any other result the list, the
                // alarm dialog and the status grid are left untouched.
                if( (eRESULT)iResult == eRESULT.OK )
                {
                    // Removes only the first report whose ship group index matches, because the
                    // loop breaks after RemoveAt. If two entries share the index, one remains, and
                    // if none matches the list is unchanged.
                    for( int i = 0; i < User.Instance.battleReportInfoList.Count; ++i )
                    {
                        if( User.Instance.battleReportInfoList[i].shipGroupIDX == NFY.DelShipgroupIdx )
                        {
                            User.Instance.battleReportInfoList.RemoveAt( i );
                            break;
                        }
                    }

                    AlramInfoDlg alramInfoDlg = UIFormManager.Instance.GetUIForm<AlramInfoDlg>( UIFormManager.FORMS.InvasionDlg.ToString() );
                    if( alramInfoDlg != null )
                    {
                        alramInfoDlg.RemoveAlramData( NFY.DelShipgroupIdx );
                    }

                    // FindUIForm is used and the grid is refreshed only when the status dialog
                    // exists and is visible.
                    StatusDlg statusDlg = UIFormManager.Instance.FindUIForm<StatusDlg>( UIFormManager.FORMS.StatusDlg.ToString() );
                    if( statusDlg != null && statusDlg.Visible )
                    {
                        statusDlg.UpdateGridItem();
                    }
                }
            }
        }

        // 드롭박스 호출 응답
        public static void GS_CALLED_DROPBOX_DROP_ACK( ByteBuffer bytebuff )
        {
            using( FlatBuffers.PacketPool<GS_CALLED_DROPBOX_DROP_ACK> pool = new FlatBuffers.PacketPool<GS_CALLED_DROPBOX_DROP_ACK>() )
            {
                GS_CALLED_DROPBOX_DROP_ACK ACK = FLATBUFFERS.GS_CALLED_DROPBOX_DROP_ACK.GetRootAsGS_CALLED_DROPBOX_DROP_ACK( bytebuff, pool.NewPacket() );
                
                // Failures branch on the result code. Only the "called" and "reward over count"
                // codes show a popup, and both use the same localized message. The other codes,
                // including the default branch, are only logged.
                if( ACK.Result != (int)eRESULT.OK )
                {
                    switch( (eRESULT)ACK.Result )
                    {
                        case eRESULT.R_FAIL_DROPBOX_CALLED:
                            PopUpAlarmDlg calledAlarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>( UIFormManager.FORMS.PopUpAlarmDlg.ToString() );
                            if( calledAlarmDlg != null )
                            {
                                WDebug.FLogError( "REASON : R_FAIL_DROPBOX_CALLED [" + ACK.Result + "]" );
                                calledAlarmDlg.Set( NTextManager.Instance.GetText( "UI_DROPBOX_MESSAGE_CANNOT_CALLED_NOREADY" ), "Round_Alarm" , UICom_AlarmInfo.ALARM_TYPE.NONE , "Atlas_Common" );
                            }
                            break;
                        case eRESULT.R_FAIL_DROPBOX_EVENT_CREATE_ERROR:
                            WDebug.FLogError( "REASON : R_FAIL_DROPBOX_EVENT_CREATE_ERROR [" + ACK.Result + "]" );
                            break;
                        case eRESULT.R_FAIL_DROPBOX_DATA_ERROR:
                            WDebug.FLogError( "REASON : R_FAIL_DROPBOX_DATA_ERROR [" + ACK.Result + "]" );
                            break;
                        case eRESULT.R_FAIL_DROPBOX_TABLE_LINE_OVER:
                            WDebug.FLogError( "REASON : R_FAIL_DROPBOX_TABLE_LINE_OVER [" + ACK.Result + "]" );
                            break;
                        case eRESULT.R_FAIL_DROPBOX_REWARD_OVER_COUNT:
                            PopUpAlarmDlg overCountAlarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>( UIFormManager.FORMS.PopUpAlarmDlg.ToString() );
                            if( overCountAlarmDlg != null )
                            {
                                WDebug.FLogError( "REASON : R_FAIL_DROPBOX_REWARD_OVER_COUNT [" + ACK.Result + "]" );
                                overCountAlarmDlg.Set( NTextManager.Instance.GetText( "UI_DROPBOX_MESSAGE_CANNOT_CALLED_NOREADY" ), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE , "Atlas_Common" ); 
                            }
                            break;
                        default:            //DB ERROR            
                            WDebug.FLogError( "REASON : DB ERROR [" + ACK.Result + "]" );
                            break;
                    }
                }
                else
                {
                    // A non-negative drop count updates the drop-box timers on the main button
                    // dialog. A negative count does nothing at all.
                    if( ACK.DropCount >= 0 )
                    {
                        MainBmButtonDlg mainBMBtnDlg = UIFormManager.Instance.GetUIForm<MainBmButtonDlg>( UIFormManager.FORMS.MainBmButtonDlg.ToString() );
                        if( mainBMBtnDlg )
                        {
                            mainBMBtnDlg.SetDropBoxInitTime( ACK.DropBoxInitTime );

                            mainBMBtnDlg.SetDropBoxRewardTime( ACK.DropCount , ACK.WaitTime );
                        }

                        // 0개일 때는 얻는 연출은 패스합니다.
                        if( ACK.DropCount <= 0 ) return;

                        // With a drop count of 1 or more, the popup shows only when DropBoxKind
                        // equals a positive entry in the user's dropBoxEvent_Kind array. The loop
                        // stops at the first match, so at most one popup appears.
                        for( int i = 0; i < NrTSingleton<User>.Instance.dropBoxEvent_Kind.Length; ++i )
                        {
                            if( NrTSingleton<User>.Instance.dropBoxEvent_Kind[i] > 0 && ACK.DropBoxKind == NrTSingleton<User>.Instance.dropBoxEvent_Kind[i] )
                            {
                                PopUpAlarmDlg alarm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>( UIFormManager.FORMS.PopUpAlarmDlg.ToString() );
                                if( alarm != null)
                                {
                                    alarm.Set( NTextManager.Instance.GetText( "UI_DROPBOX_MESSAGE_CALLED_DROPBOX" ) , "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE , "Atlas_Common" );
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        // 캐리어 의장 설정 응답
        public static void GS_CARRIER_FREIGHT_SET_ACK( ByteBuffer bytebuff )
        {
            using( FlatBuffers.PacketPool<GS_CARRIER_FREIGHT_SET_ACK> pool = new FlatBuffers.PacketPool<GS_CARRIER_FREIGHT_SET_ACK>() )
            {
                GS_CARRIER_FREIGHT_SET_ACK ACK = FLATBUFFERS.GS_CARRIER_FREIGHT_SET_ACK.GetRootAsGS_CARRIER_FREIGHT_SET_ACK( bytebuff, pool.NewPacket() );
                
                // The carrier may be null. In that case the freight branches below change nothing,
                // but the unit updates further down still run.
                Carrier currentCarrier = User.Instance.GetCarrierInfo( ACK.CarrierID );
                // Move types other than the four listed fall through the switch, leaving freight
                // unchanged.
                switch( (GameDefine.eFIELD_CARRIER_MOVE)ACK.MoveType )
                {
                    case GameDefine.eFIELD_CARRIER_MOVE.STAND_BY:
                    case GameDefine.eFIELD_CARRIER_MOVE.MOVE:
                        for( int i = 0; i < ACK.CarrierFreightLength; ++i )
                        {
                            CARRIER_FREIGHT freight = ACK.GetCarrierFreight( i );
                            if( freight == null ) continue;

                            if( currentCarrier != null )
                            {
                                // The stored count and the reported count are compared per freight
                                // type and kind. For example, stored 3 and reported 5 store 2,
                                // while stored 5 and reported 3 store 3.
                                int originalFreight = currentCarrier.GetFreightCount( freight.FreightType , freight.FreightKind );
                                int curFreight      = freight.CurLodage;
                                if( originalFreight < freight.CurLodage ) // 작으면 뺀다 음수 방지.
                                    curFreight = freight.CurLodage - originalFreight;

                                currentCarrier.SetCarrierFreightInfo( freight.FreightType , freight.FreightKind , curFreight , freight.MaxLodage );
                            }
                        }
                        break;
                    // Both army move types drop all army freight from the carrier instead of
                    // adjusting counts.
                    case GameDefine.eFIELD_CARRIER_MOVE.ARMY_STAND_BY:
                    case GameDefine.eFIELD_CARRIER_MOVE.ARMY_MOVE:
                        if( currentCarrier != null )
                        {
                            currentCarrier.ArmyFreightClear();
                        }
                        break;
                }

                for( int index = 0; index < ACK.UnitLength; ++index )
                {
                    UNIT unit = ACK.GetUnit( index );
                    if( unit == null ) continue;

                    // Running vehicle animation is stopped before each unit's count and vehicle
                    // are updated, and this repeats for every non-null unit in the packet.
                    TerritoryController.Instance.StopVehicleAnimation(); // 일단 돌아가고 있는 에니매이션을 멈춘다 
                    
                    NrTSingleton<Territory>.Instance.UpdateUnitInfo( unit.UnitKind , unit.UnitCount );
                    NrTSingleton<Territory>.Instance.UpdateTerritoryVehicle( unit.UnitKind );
                }

                // 만약 view가 얻었다면.
                if( GameMain.Instance.mainStage.Equals( "TerritoryStage" ) )
                {
                    // Troops are refreshed only when the current main stage is TerritoryStage.
                    TerritoryTroopsEmptyDummy.UpdateTroops();
                }
            }
        }

        // 캐리어 정보 설정 응답
        public static void GS_CARRIER_GET_ACK( ByteBuffer bytebuff )
        {
            using( FlatBuffers.PacketPool<GS_CARRIER_GET_ACK> pool = new FlatBuffers.PacketPool<GS_CARRIER_GET_ACK>() )
            {
                GS_CARRIER_GET_ACK ACK = FLATBUFFERS.GS_CARRIER_GET_ACK.GetRootAsGS_CARRIER_GET_ACK( bytebuff, pool.NewPacket() );

                // The parsed table is handed to the overload below, which GS_CARRIER_GET_NFY also
                // uses with its embedded Data table.
                GS_CARRIER_GET_ACK( ACK );
            }
        }

        /// <summary>
        /// Treats the packet as a full snapshot. It wipes the user's carrier list and construct
        /// carriers, re-creates one Carrier per entry, places scene objects for those that qualify,
        /// requests hospital data per placed carrier, then reloads freight and refreshes the
        /// shipyard dialog.
        /// </summary>
        public static void GS_CARRIER_GET_ACK( GS_CARRIER_GET_ACK ack )
        {
            // Applies the packet fields and cell coordinates to a registered carrier. When
            // PublicMethod reports its status as deployed, its cell becomes the territory
            // forward-deploy position, cast to short.
            System.Action<Carrier , CARRIER> SetCarrierInfo = ( Carrier carrierInfo , CARRIER carrierData ) =>
            {
                if( carrierInfo != null )
                {
                    carrierInfo.SetCarrierInfo( carrierData.CarrierID , carrierData.CarrierKind , carrierData.CurDurability , carrierData.MaxRepairDurability , carrierData.CarrierStatus , carrierData.Position , carrierData.CarrierLevel );
                    carrierInfo.m_iPosX = carrierData.CellX;
                    carrierInfo.m_iPosY = carrierData.CellY;

                    if( PublicMethod.CarrierDeploedStatus( carrierInfo.m_iCarrierStatus ) )
                        NrTSingleton<Territory>.Instance.SetForwardDeployPos( (short)carrierInfo.m_iPosX , (short)carrierInfo.m_iPosY );
                }

                return;
            };

            // Clearing first is what makes the AddCarrierFreight calls at the end correct. The
            // freight is appended to freshly built carriers, not to ones holding old data.
            User.Instance.ClearCarrierInfo();
            NrTSingleton<Territory>.Instance.ClearConstructCarrier();

            int iLength = ack.CarrierLength;
            // With no carriers in the packet, a construct-carrier model is set up at the current
            // castle level instead.
            if( iLength == 0 )
            {
                TerritoryCarrier kModelCarrier = new TerritoryCarrier();
                NrTSingleton<Territory>.Instance.SetConstructCarrierModel( kModelCarrier , NrTSingleton<Territory>.Instance.GetCastleLevel() );
            }

            // The territory scene's carriers are cleared once, just before the first carrier is
            // placed in TerritoryStage. If no entry reaches that point, the existing scene
            // carriers stay.
            bool bCarrierCleared = false;
            for( int i = 0 ; i < iLength ; ++i )
            {
                CARRIER carrierData = ack.GetCarrier(i);

                if( carrierData == null )
                    continue;

                // Every non-null entry is registered with the user, including those skipped below
                // for position or invalid ID or kind. Those still receive freight at the end but
                // get no scene object, no hospital request and no cell position.
                Carrier carrierInfo = new Carrier();
                carrierInfo.SetCarrierInfo( carrierData.CarrierID , carrierData.CarrierKind , carrierData.CurDurability , carrierData.MaxRepairDurability , carrierData.CarrierStatus , carrierData.Position , carrierData.CarrierLevel );
                User.Instance.AddCarrierInfo( carrierInfo );
                
                // 10000일 경우 캐리어 생성 안함 == 기지 밖 출격인 경우.

                if( carrierData.Position == 10000 )
                    continue;

                // A non-positive ID or a negative kind stops the entry here, after registration.
                if( carrierData.CarrierID <= 0 || carrierData.CarrierKind < 0 )
                    continue;

                // 캐리어를 만들어본다.
                if( GameMain.Instance.mainStage.Equals( "TerritoryStage" ) )
                {
                    if( !bCarrierCleared )
                    {
                        NrTSingleton<Territory>.Instance.ClearTerritorryCarrier();
                        bCarrierCleared = true;
                    }
                    // After the carrier model is built, each pending work entry targeting this
                    // carrier is checked. Entries of the two upgrade command types start the
                    // upgrade display on the carrier's controller.
                    NrTSingleton<Territory>.Instance.MakeTerritoryCarrier( carrierInfo , true , (byte)ack.EffectType );
                    List<WORK_INFO> infoList = NrTSingleton<Territory>.Instance.GetWorkInfoListByTargetIDX( carrierData.CarrierID );
                    foreach( WORK_INFO info in infoList )
                    {
                        TerritoryCarrierController controller = TerritoryController.Instance.GetCarrierController( carrierData.CarrierID );
                        if( controller )
                        {
                            switch( info.COMMANDTYPE )
                            {
                                case (int)WORK_COMMANDTYPE.cWORK_COMMANDTYPE_UPGRADE_PET:
                                case (int)WORK_COMMANDTYPE.cWORK_COMMANDTYPE_UPGRADE:
                                    controller.SetUpgrade( info );
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    // Outside TerritoryStage a field carrier is created instead. A maintenance
                    // work entry gives it a repair timer whose total runs from start to
                    // completion, for example start 1000 and complete 1600 give 600 seconds.
                    NrTSingleton<Territory>.Instance.MakeFieldTerritoryCarrier( carrierData.CarrierID , carrierData.CarrierKind, carrierData.CurDurability , carrierData.MaxRepairDurability , carrierData.Position );
                    WORK_INFO pWI = NrTSingleton<Territory>.Instance.GetWorkInfoByTargetIDX(carrierData.CarrierID);
                    if( pWI != null && pWI.COMMANDTYPE == (int)WORK_COMMANDTYPE.cWORK_COMMANDTYPE_MAINTENANCE )
                    {
                        FieldMapMono fMM = FieldMapManager.Get( Field.FieldType.FIELD );
                        if( null != fMM )
                        {
                            FieldObject fo = fMM.fManager.GetFieldObject_Carrier(pWI.TARGET_IDX);
                            if( fo )
                            {
                                TimeInfo fi = new TimeInfo();
                                fi.timeType = TimeInfo.TimeType.REPAIR;
                                fi.progressCompleateTime = pWI.COMPLETETIME;
                                fi.progressTotalSecond = pWI.COMPLETETIME - pWI.STARTTIME;
                                fo.SetTimeInfo( fi );
                            }
                        }
                    }
                }

                // CARRIERID is reset and then set to this carrier's ID when the lookup succeeds.
                // After the loop it holds the ID of the last carrier that got this far.
                User.Instance.CARRIERID = 0;
                Carrier tarCarrier = User.Instance.GetCarrierInfo( carrierData.CarrierID );

                if( null == tarCarrier ) continue;

                User.Instance.CARRIERID = carrierData.CarrierID;

                // The registered carrier gets the same fields again plus the cell coordinates and
                // forward-deploy check. The constructor-time SetCarrierInfo above did not set
                // these.
                SetCarrierInfo( tarCarrier , carrierData );

                #region 예술원 도안 설정

                // The whole painting vector is walked on every outer iteration. A painting whose
                // carrier has not been registered yet is skipped then and applied on a later
                // iteration, once that carrier is in the list. Only the painting matching the
                // current carrier is also dyed onto its scene object.
                int len = ack.CarrierPaintingLength;
                for( int j = 0 ; j < len ; ++j )
                {
                    CARRIER_SAIL_PAINTING_INFO tSail = ack.GetCarrierPainting(j);

                    if( tSail == null )
                        continue;
                    Carrier c = User.Instance.GetCarrierInfo( tSail.CarrierID );
                    if( c != null )
                        c.SetCarrierSailPaintingInfo( ref tSail );

                    if( tSail.CarrierID == carrierData.CarrierID )
                    {
                        if( GameMain.Instance.mainStage.Equals( "TerritoryStage" ) )
                        {
                            TerritoryCarrierController carrierController = TerritoryController.Instance.GetCarrierController( carrierData.CarrierID );
                            // The dye pattern is applied only when the territory controller and
                            // its carrier GameObject exist and carry a CarrierDyeController.
                            if( carrierController != null && carrierController._carrierGameObject != null )
                            {
                                GameObject showCarrier = carrierController._carrierGameObject;
                                CarrierDyeController carrierDyeCon = showCarrier.GetComponent<CarrierDyeController>();
                                if( carrierDyeCon )
                                {
                                    carrierDyeCon.SetPattern( ref tSail );
                                }
                            }
                        }
                    }
                }
                #endregion

                // 치료소 정보 요청
                System.Func<object> GetData = () =>
                {
                    // The request is built from the shared builder with the user's UID and this
                    // carrier's ID. The reply is handled by GS_CARRIER_HOSPITAL_GET_ACK.
                    object vbuilder = GS_CARRIER_HOSPITAL_GET_REQ.CreateGS_CARRIER_HOSPITAL_GET_REQ( NFlatBufferBuilder.FBB , User.Instance.UID , carrierData.CarrierID );
                    return vbuilder;
                };

                // The same packet ID is passed for both ID arguments. GetData supplies the built
                // request to SendBytes.
                NFlatBufferBuilder.SendBytes<GS_CARRIER_HOSPITAL_GET_REQ>( PROTOCOL.GAME.ID.ePACKET_ID.GS_CARRIER_HOSPITAL_GET_REQ , PROTOCOL.GAME.ID.ePACKET_ID.GS_CARRIER_HOSPITAL_GET_REQ , GetData );
            }

            // Carrier에 Freight를 밀어 넣는다.
            int llength = ack.CarrierFreightLength;
            // Freight entries are matched to carriers by ID. Non-null entries with a positive ID
            // whose carrier is registered are appended, and the rest are skipped.
            for( int i = 0 ; i < llength ; ++i )
            {
                CARRIER_FREIGHT SCarFreInfo = ack.GetCarrierFreight(i);
             
                if( SCarFreInfo == null )
                    continue;
           
                if( 0 >= SCarFreInfo.CarrierID )
                    continue;
           
                Carrier currentCarrier = User.Instance.GetCarrierInfo( SCarFreInfo.CarrierID );
                if( currentCarrier == null )
                    continue;

                // 있던 의장을 모두 밀고 다시 삽입하기 때문에, 추가하면 되는 것이다.
                currentCarrier.AddCarrierFreight( SCarFreInfo );
            }

            // The aggregate carrier data is updated once, after all carriers and freight are in
            // place.
            User.Instance.AllCarrierDataUpdate();

            CarriersShipyardDlg carriersShipyardDlg = UIFormManager.Instance.FindUIForm<CarriersShipyardDlg>( UIFormManager.FORMS.CarriersShipyardDlg.ToString() );

            // The shipyard dialog is refreshed only if FindUIForm returns it.
            if( carriersShipyardDlg != null )
            {
                carriersShipyardDlg.Refresh();
            }
        }

        public static void GS_CARRIER_GET_NFY( ByteBuffer bytebuff )
        {
            using( FlatBuffers.PacketPool<GS_CARRIER_GET_NFY> pool = new FlatBuffers.PacketPool<GS_CARRIER_GET_NFY>() )
            {
                GS_CARRIER_GET_NFY NFY = FLATBUFFERS.GS_CARRIER_GET_NFY.GetRootAsGS_CARRIER_GET_NFY( bytebuff, pool.NewPacket() );

                // The notification carries the same table as the ack, so both paths rebuild
                // carrier state identically.
                GS_CARRIER_GET_ACK( NFY.Data );
            }
        }

        // 캐리어 치료소 정보 요청 응답
        public static void GS_CARRIER_HOSPITAL_GET_ACK( ByteBuffer bytebuff )
        {
            using( FlatBuffers.PacketPool<GS_CARRIER_HOSPITAL_GET_ACK> pool = new FlatBuffers.PacketPool<GS_CARRIER_HOSPITAL_GET_ACK>() )
            {
                GS_CARRIER_HOSPITAL_GET_ACK ACK = FLATBUFFERS.GS_CARRIER_HOSPITAL_GET_ACK.GetRootAsGS_CARRIER_HOSPITAL_GET_ACK( bytebuff, pool.NewPacket() );

                Carrier carrier = User.Instance.GetCarrierInfo( ACK.CarrierID );
                // An ack for an unregistered carrier is dropped before the hospital is cleared, so
                // existing hospital data stays.
                if( carrier == null ) return;

                carrier.carrierHospital.Clear();
                int iKind = 0;
                int iCount = 0;
                int iCureCount = 0;

                for( int i = 0; i < ACK.UnitKindLength; ++i )
                {
                    // The loop is bounded by the shorter of the kind and count vectors. For
                    // example, 4 kinds and 3 counts process indices 0 to 2. The cure-count vector
                    // is read at the same index without a separate length check.
                    if( i >= ACK.UnitCountLength ) break;

                    iKind = ACK.GetUnitKind( i );
                    iCount = ACK.GetUnitCount( i );
                    iCureCount = ACK.GetUnitCureCount( i );

                    // Entries with a non-positive kind or a negative count are skipped. A count of
                    // zero is still passed to SetUnitCure.
                    if( iKind <= 0 || iCount < 0 )
                        continue;

                    carrier.carrierHospital.SetUnitCure( iKind , iCount , iCureCount );
                }

                if( carrier.carrierHospital.HasPatient() )
                {
                    // The tutorial check runs only when the hospital has at least one patient
                    // after the rebuild.
                    carrier.carrierHospital.CheckTutorial();
                }

                // UI refresh happens only in FieldStage. The hospital grid is updated if that
                // dialog is visible, and the carrier head-up is updated through the field
                // selector.
                if( GameMain.Instance.mainStage.Equals( "FieldStage" ) )
                {
                    CarrierHospitalDlg statusDlg = UIFormManager.Instance.FindUIForm<CarrierHospitalDlg>();
                    if( statusDlg && statusDlg.Visible )
                    {
                        statusDlg.UpdateGridItem();
                    }

                    MainFieldSelectDlg mainFieldSelectDlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();
                    if( mainFieldSelectDlg )
                    {
                        MainFieldSelector_Carrier carrierSelector = mainFieldSelectDlg.GetFieldSelector<MainFieldSelector_Carrier>( (int)MainFieldSelectDlg.Selector.Carrier );
                        if( carrierSelector != null )
                            carrierSelector.CarrierHeadupUpdate( true );
                    }
                }
            }
        }
        // 캐리어 포지션인덱스 변경 응답
        public static void GS_CARRIER_POSINDEX_UPDATE_ACK( ByteBuffer bytebuff )
        {
            using( FlatBuffers.PacketPool<GS_CARRIER_POSINDEX_UPDATE_ACK> pool = new FlatBuffers.PacketPool<GS_CARRIER_POSINDEX_UPDATE_ACK>() )
            {
                GS_CARRIER_POSINDEX_UPDATE_ACK ACK = FLATBUFFERS.GS_CARRIER_POSINDEX_UPDATE_ACK.GetRootAsGS_CARRIER_POSINDEX_UPDATE_ACK( bytebuff, pool.NewPacket() );

                if( ACK.Result == (int)eRESULT.OK )
                {
                    // On success the popup is opened with the "UI Root" argument and true.
                    // PRESET_4 organization data is cleared so stale presets are not reused after
                    // the reposition.
                    PopUpAlarmDlg kPopUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( UIFormManager.FORMS.PopUpAlarmDlg.ToString() , "UI Root" , true );
                    kPopUpAlarmDlg.Set( NTextManager.Instance.GetText( "UI_CARRIER_REPLACE_MESSAGE" ) , "Round_Alarm" , UICom_AlarmInfo.ALARM_TYPE.NONE , "Atlas_Common" );

                    AttackOrganizationDlg kDlg = UIFormManager.Instance.GetUIForm<AttackOrganizationDlg>( UIFormManager.FORMS.AttackOrganizationDlg.ToString() );
                    if( kDlg != null )
                        kDlg.ClearPrevOrganInfo( Datas.eATTACK_MODE.PRESET_4 );

                    // 캐리어 출격 바뀌고 레퍼런스 끊긴것 방지
                    UIFormManager.Instance.CloseUIForm<TerritoryCarrierDetailDlg>( UIFormManager.FORMS.CarrierDetailDlg.ToString() );
                }
                else
                {
                    // Any non-OK result goes to the shared network error handler, and no dialogs
                    // change.
                    ErrorNetworkHandler.OnError( ACK.Result );
                }
            }
        }


        // 캐리어 수리 완료 응답
        public static void GS_CARRIER_REPAIR_ACK( ByteBuffer bytebuff )
        {
            using( FlatBuffers.PacketPool<GS_CARRIER_REPAIR_ACK> pool = new FlatBuffers.PacketPool<GS_CARRIER_REPAIR_ACK>() )
            {
                GS_CARRIER_REPAIR_ACK ACK = FLATBUFFERS.GS_CARRIER_REPAIR_ACK.GetRootAsGS_CARRIER_REPAIR_ACK( bytebuff, pool.NewPacket() );

                // Copies all four resource values from the ack into the user and refreshes the
                // resource display.
                System.Action UpdateResource = () =>
                {
                    NrTSingleton<User>.Instance.Food    = ACK.Food;
                    NrTSingleton<User>.Instance.Oil     = ACK.Oil;
                    NrTSingleton<User>.Instance.Iron    = ACK.Iron;
                    NrTSingleton<User>.Instance.Silver  = ACK.Silver;

                    PublicUIMethod.UpdateResources();
                };


                if( ACK.Result != (int)eRESULT.OK )
                {
                    // On a failure other than not-enough-resource, the server's resource values
                    // are still applied before the error handler runs. On not-enough-resource the
                    // local values are left as they were.
                    if( ACK.Result != (int)eRESULT.R_FAIL_NOT_ENOUGH_RESOURCE )
                    {
                        UpdateResource();
                    }

                    ErrorNetworkHandler.OnError( ACK.Result );
                    return;
                }

                Carrier currentCarrier = User.Instance.GetCarrierInfo( ACK.CarrierID );
                // On success the resources, current durability and maximum repair durability are
                // updated only if the carrier is registered. For an unknown carrier ID nothing
                // changes.
                if( currentCarrier != null )
                {
                    UpdateResource();

                    currentCarrier.m_iCarrierDuability.Value = ACK.RepairValue;
                    currentCarrier.m_iCarrierMaxRepairDuability = ACK.MaxRepairValue;

                    User.Instance.AllCarrierDataUpdate();
                }
            }
        }
    }
} // PROTOCOL
