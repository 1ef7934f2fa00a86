/*
 * Drives the rally dialog, which either creates a new rally or joins an existing one. SetUI_Rally
 * prepares the create case with isJoin false and mRallyID at its default 0. SetUI_RallyJoin
 * prepares the join case by copying the rally's ID, the leader and target positions, the target
 * level and the completion time. On the sail click, DepartureProcessRally branches on mRallyID.
 * Sailing_Create resolves the destination and sends RALLY_RECRUIT_REQ. Sailing_Join sends
 * RALLY_JOIN_REQ toward the leader's cell, but first asks for confirmation when the sailing time
 * recorded by SetSailingTime exceeds the limit or the rally's remaining time. Both paths save the
 * organization after sending.
 */
using System;
using System.Collections.Generic;
using FlatBuffers;
using DEFINE;
using GameLogic.Field;
using PROTOCOL.GAME.ID;
using UnityEngine;


using Datas;
using PROTOCOL.FLATBUFFERS;
using ValtaNix;
using Vector2 = UnityEngine.Vector2;

public class AttackOrganizationDlg_Rally : AttackOrganizationDlg
{
    private FieldObject mTargetIsle;

    /// <summary>
    /// This flag chooses how SetSailingTime displays the ETA. It is true only after
    /// SetUI_RallyJoin.
    /// </summary>
    private bool isJoin;        // 집결 생성/참여 여부
    /// <summary>
    /// This value is sent as the recruit request's waitTimeSec. It is used only when creating a
    /// rally.
    /// </summary>
    private long mWaitTimeSec;	// 대기시간: 공략만 있음
    /// <summary>
    /// A value above 0 makes Sailing_Create target the trade port of this kind.
    /// </summary>
    private int mCitykind;
    
    private GameDefine.eBattleUserType mTargetType;
    private long mTargetGuildID;
    private string mTargetName;
    /// <summary>
    /// The ID stays at its default 0 unless SetUI_RallyJoin sets it. DepartureProcessRally treats
    /// any value of 0 or less as "create".
    /// </summary>
    private long mRallyID;
    private int mTargetSN;
    /// <summary>
    /// This is the destination of both requests. In the create case it starts at the data's
    /// coordinates and may be replaced in Sailing_Create. In the join case it is the leader's cell.
    /// </summary>
    private short mOriginX;
    private short mOriginY;
    private short mTargetLevel;
    /// <summary>
    /// The target position is used only to compute the rally distance in SetUI_RallyJoin.
    /// </summary>
    private short mEnemyX;
    private short mEnemyY;

    /// <summary>
    /// The last value passed to SetSailingTime, which the join confirmation compares against the
    /// limits.
    /// </summary>
    private long mSailingTime;
    /// <summary>
    /// The rally's completion time, converted to remaining seconds before joining.
    /// </summary>
    private long mRallyCompleteTime;

    public AttackOrganizationDlg_Rally() { }

    protected override void OnClick_Sailing()
    {
        DepartureProcessRally();
    }

    // 공격 모드. 집결
    void DepartureProcessRally()
    {

        // The create path closes the dialog right after sending. It does not use the return value
        // of Sailing_Create.
        if (mRallyID <= 0)
        {
            // 모집 생성
            Sailing_Create();
            Close();
        }
        else
        {
            // 집결 참여
            long leftSec = PublicMethod.leftUTCSeconds(mRallyCompleteTime);
            // The player is asked to confirm when the sailing time exceeds
            // ConstInfo.RallySailTimeMin or the rally's remaining seconds. For example, with
            // leftSec 300 and mSailingTime 400, the second test holds and the dialog asks first.
            // With mSailingTime 90, a limit of 60 and leftSec 300, only the first test holds.
            if (mSailingTime > ConstInfo.RallySailTimeMin || mSailingTime > leftSec)
            {
                string str = string.Format(NTextManager.Instance.GetText("ASSEMBLE_REMAIN_TIME"), PublicMethod.TimeToString(leftSec))
                    + "\n" + string.Format(NTextManager.Instance.GetText("ASSEMBLE_SAIL_TIME"), PublicMethod.TimeToString(mSailingTime));

                string msg;

                // When both tests hold, the "longer than remaining time" message is chosen over
                // the sail-time message.
                if (mSailingTime > leftSec)
                {
                    // "출격예상 시간이 \n 잔여시간 보다 깁니다. \n 출격하시겠습니까?"
                    msg = NTextManager.Instance.GetText("UI_ASSEMBLE_REMAIN_TIME_MESSAGE") + "\n\n" + str;
                }
                else
                {
                    // "출격 시간이 %1분 이내 입니다. \n 출격하시겠습니까?"
                    msg = string.Format(NTextManager.Instance.GetText("UI_ASSEMBLE_SAIL_TIME_MESSAGE"), ConstInfo.RallySailTimeMin / 60) + "\n\n" + str;
                }

                // 1분 체크
                MessageBoxDlg messageBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                // Confirming sends the join and closes the dialog. Cancelling does nothing, so the
                // organization dialog stays open for changes.
                messageBox.Set(
                    NTextManager.Instance.GetText("UI_COMMON_NOTICE"),                                              // 알림
                    msg,
                    NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_SAIL"),                                      // 출격
                    delegate ()
                    {
                        Sailing_Join();
                        Close();
                    },
                    NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"),
                    delegate ()
                    {
                        // Do Nothing
                    },
                    MessageBoxDlg.DlgTypeFlag.None);
            }
            else
            {
                // Within both limits the join is sent without asking.
                Sailing_Join();
                Close();
            }
        }
    }

    protected override long GetNeedItemCount()
    {
        // NPC and trade-city rallies cost fixed stamina. Every other mode costs sack points by
        // level: the isle's level when mTargetIsle is set, otherwise mTargetLevel. Only
        // SetUI_RallyJoin fills mTargetLevel, so in the create case it keeps its default 0.
        switch (mDataInfo.Type)
        {
            case Datas.eATTACK_MODE.RALLY_NPC:
                return ConstInfo.StaminaSailingForNpcAttack;
            case Datas.eATTACK_MODE.RALLY_TC:
                return ConstInfo.StaminaSailingForTrading;
            default:
                {
                    if (mTargetIsle)
                        return User.Instance.GetConsumeSackPoint(mTargetIsle.foBuild.level);
                    long a = User.Instance.GetConsumeSackPoint(mTargetLevel);
                    return a;
                }
        }
    }

    public override void SetSailingTime(long sailingTime)
    {
        // A joiner sees the base ETA display. The creator instead sees the owner-ETA text on
        // Label_Target.
        if (isJoin)
        {
            base.SetSailingTime(sailingTime);
        }
        else
        {
            string txt = string.Format(NTextManager.Instance.GetText("UI_ORGANIZATION_ETA_RALLY_OWNER"), PublicMethod.TimeToString(sailingTime));
            SetText(Components.Label_Target, txt);
        }

        // The value is recorded in both cases so that the join confirmation can compare it later.
        mSailingTime = sailingTime;
    }


    public void SetUI_Rally(AttackOrganizationData_Rally paramData, GameDefine.eDEPARTURE_SIDE side, long waitTimeSec)
    {
        // In the create case the origin is the target coordinates held in the data.
        isJoin = false;
        mWaitTimeSec = waitTimeSec;
        mCitykind = paramData.tradecityKind;
        mOriginX = paramData.x;
        mOriginY = paramData.y;

        SetUI(paramData, side, true);
    }

    public void SetUI_RallyJoin(AttackOrganizationData_Rally paramData, long rallyID, RallyInfo rallyInfo, GameDefine.eDEPARTURE_SIDE side)
    {
        isJoin = true;
        mRallyID = rallyID;
        mOriginX = rallyInfo.LeaderX;
        mOriginY = rallyInfo.LeaderY;
        mTargetLevel = rallyInfo.TargetLevel;
        mTargetType = rallyInfo.eTarget;
        mTargetGuildID = rallyInfo.TargetGuildID;
        mTargetName = rallyInfo.TargetName;
        mTargetSN = rallyInfo.TargetSN;
        mEnemyX = rallyInfo.TargetX;
        mEnemyY = rallyInfo.TargetY;

        // The rally distance is the straight-line grid distance between the leader and the target,
        // multiplied by 6. For example, a leader at (10,10) and a target at (13,14) are 5 cells
        // apart, which gives 30.
        paramData.rallyDistance = Vector3Int.Distance(new Vector3Int(mOriginX, 0, mOriginY), new Vector3Int(mEnemyX, 0, mEnemyY)) * 6f;
        mRallyCompleteTime = rallyInfo.CompleteTime;

        SetUI(paramData, side, true);
    }

    /// <summary>
    /// 집결 생성하기
    /// </summary>
    private bool Sailing_Create()
    {
        if (mDataInfo == null)
        {
            return false;
        }

        // The destination is chosen in this order: the trade port for a city kind above 0, then
        // the target isle's cell, then the coordinates from SetUI_Rally.
        if (mCitykind > 0)
        {
            FieldType type = User.Instance.Field_Type;
            Vector2 pos = FieldMapManager.Get(type).fMap.GetTradePortPosition(mCitykind);
            // The float port position is truncated to short grid coordinates.
            mOriginX = (short)pos.x;
            mOriginY = (short)pos.y;
        }
        else if (mTargetIsle)
        {
            FieldObjBuilder foBuild = mTargetIsle.foBuild;
            mOriginX = foBuild.x;
            mOriginY = foBuild.y;
        }
        Func<object> fun = delegate
        {
            DEFINE.GameDefine.eFIELD_COMMAND_TYPE type = GameDefine.eFIELD_COMMAND_TYPE.RALLY;

            // 함대

            VectorOffset shipNumbers_, squardronNumbers_;
            VectorOffset armyNumbers_;

            shipNumbers_ = GS_FIELD_COMMAND_RALLY_RECRUIT_REQ.CreateShipIDXVector(NFlatBufferBuilder.FBB, CurOrgData.GetShipIDList(mCurBeginPos).ToArray());			// 선제에서 선택한 Ship List
            
            squardronNumbers_ = GS_FIELD_COMMAND_RALLY_RECRUIT_REQ.CreateSquadronIDXVector(NFlatBufferBuilder.FBB, CurOrgData.GetSquadronIDList(mCurBeginPos).ToArray());   // 선제에서 선택한 Squardon List
            armyNumbers_ = GS_FIELD_COMMAND_RALLY_RECRUIT_REQ.CreateArmyFreightVector(NFlatBufferBuilder.FBB, CurOrgData.GetArmyListOffset(mCurBeginPos).ToArray());

            FieldType fieldtype = User.Instance.Field_Type;
            short startCellX = User.Instance.Field_Pos_X(fieldtype, mCurBeginPos);
            short startCellY = User.Instance.Field_Pos_Y(fieldtype, mCurBeginPos);

            // The path is searched with Monster occupancy whatever the rally target is, from the
            // begin position to mOriginX/mOriginY.
            List<FlatBuffers.Offset<VECTOR2>> Paths_offset = FieldMapManager.Get(fieldtype).GetPaths4Protocol(startCellX, startCellY, mOriginX, mOriginY, Field.Occupancy.Monster);

            VectorOffset paths_ = GS_FIELD_COMMAND_RALLY_RECRUIT_REQ.CreatePathsVector(FlatBuffers.NFlatBufferBuilder.FBB, Paths_offset.ToArray());
			
            // All vectors above are written before this root table, as FlatBuffers requires.
            object requestProtocol2 = GS_FIELD_COMMAND_RALLY_RECRUIT_REQ.CreateGS_FIELD_COMMAND_RALLY_RECRUIT_REQ(NFlatBufferBuilder.FBB
                , (sbyte)type
                , (sbyte)GameDefine.eFIELD_MOVE_GOTO.RALLY
                , shipNumbers_    // VectorOffset shipNumbers - UID List
                , squardronNumbers_ // VectorOffset squadornNumbers - UID List
                , armyNumbers_    // VectorOffset ship_ids    - ID List
                , startCellX      // short        startPosX   - 시작 위치
                , startCellY      // short        startPosY   - 시작 위치
                , mOriginX        // short        endPosX     - 도착 위치
                , mOriginY        // short        endPosY     - 도착 위치
                , mWaitTimeSec    // long         waitTimeSec - 모집 시간
                , paths_          // VectorOffset paths       - 이동 경로(스트럭쳐 배열로 보낸다.)
                , (int)mDataInfo.Type // 공격 모드
                , User.Instance.IsAutoRepair()
                );

            return requestProtocol2;
        };

        NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_RALLY_RECRUIT_REQ>(
            ePACKET_ID.GS_FIELD_COMMAND_RALLY_RECRUIT_REQ,		//819,
            ePACKET_ID.GS_FIELD_COMMAND_RALLY_RECRUIT_ACK,		//820
            fun);

        // The assemble detail view opens right after sending, centred on the rally destination in
        // the current field type.
        AssembleDetailDlg_new dlg = UIFormManager.Instance.OpenUIForm<AssembleDetailDlg_new>("AssembleDetailDlg_new", "UI Root", true);
        if (null != dlg)
        {
            dlg.SetFieldObject(mOriginX, mOriginY, User.Instance.Field_Type);
        }

        SavePrevOrganInfo();

        return true;
    }


    /// <summary>
    /// 집결 참여하기
    /// </summary>
    private void Sailing_Join()
    {
        // Before joining, the code looks up the guild battle report for this rally ID.
        GuildBattleReport report = NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildBattleReportByRallyID(mRallyID);
        if (report != null)
        {   
			// 확인상... 혹시 모를 버그를 막기위해 조금 타이트하게 걸러줍니다
			if (report.rallyID > 0 && report.isMyAction && report.LeaderUserID == User.Instance.UID)
			{
				return;
			}
        }
		
        // Without data info nothing is sent. The callers still close the dialog afterwards.
        if (mDataInfo == null)
        {
            return;
        }
        Func<object> fun = delegate
        {
            VectorOffset shipNumbers_, squardronNumbers_;
            VectorOffset armyNumbers_;

            shipNumbers_ = GS_FIELD_COMMAND_RALLY_JOIN_REQ.CreateShipIDXVector(NFlatBufferBuilder.FBB, CurOrgData.GetShipIDList(mCurBeginPos).ToArray());			// 선제에서 선택한 Ship List
            squardronNumbers_ = GS_FIELD_COMMAND_RALLY_JOIN_REQ.CreateSquadronIDXVector(NFlatBufferBuilder.FBB, CurOrgData.GetSquadronIDList(mCurBeginPos).ToArray());   // 선제에서 선택한 Squardon List
            armyNumbers_ = GS_FIELD_COMMAND_RALLY_JOIN_REQ.CreateArmyFreightVector(NFlatBufferBuilder.FBB, CurOrgData.GetArmyListOffset(mCurBeginPos).ToArray());

            FieldType fieldtype = User.Instance.Field_Type;
            short startCellX = User.Instance.Field_Pos_X(fieldtype, mCurBeginPos);
            short startCellY = User.Instance.Field_Pos_Y(fieldtype, mCurBeginPos);

            // The path ends at the leader's cell, not the target. Joining fleets gather at the
            // rally point first.
            List<FlatBuffers.Offset<VECTOR2>> Paths_offset = FieldMapManager.Get(fieldtype).GetPaths4Protocol(startCellX, startCellY, mOriginX, mOriginY, Field.Occupancy.Monster);

            VectorOffset paths_ = GS_FIELD_COMMAND_RALLY_JOIN_REQ.CreatePathsVector(FlatBuffers.NFlatBufferBuilder.FBB, Paths_offset.ToArray());
			
            // The rally ID is sent in the ndKind slot, and the interval, posser and owner slots
            // are 0.
            object requestProtocol2 = GS_FIELD_COMMAND_RALLY_JOIN_REQ.CreateGS_FIELD_COMMAND_RALLY_JOIN_REQ(NFlatBufferBuilder.FBB
                , (byte)GameDefine.eFIELD_MOVE_GOTO.RALLYJOIN
                , shipNumbers_    // VectorOffset shipNumbers - UID List
                , squardronNumbers_ // VectorOffset squadornNumbers - UID List
                , armyNumbers_    // VectorOffset ship_ids    - ID List
                , startCellX      // short        startPosX   - 시작 위치
                , startCellY      // short        startPosY   - 시작 위치
                , mOriginX        // short        endPosX     - 도착 위치
                , mOriginY        // short        endPosY     - 도착 위치
                , mRallyID        // long         ndKind      - 혼시적 사용할수도
                , 0               // long         interval
                , 0               // long         posser
                , 0               // long         owner       - 점령했다면 플레이어의 UID값. 일반적으로 없다.(0)
                , paths_          // VectorOffset paths       - 이동 경로(스트럭쳐 배열로 보낸다.)
                , false           // bool         isAuto      - 만약 자동화 항해일 경우 True
                , (int)mDataInfo.Type // 공격 모드
                , User.Instance.IsAutoRepair()
                ); 

            return requestProtocol2;
        };

        NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_RALLY_JOIN_REQ>(
            ePACKET_ID.GS_FIELD_COMMAND_RALLY_JOIN_REQ,		//821,
            ePACKET_ID.GS_FIELD_COMMAND_RALLY_JOIN_ACK,		//822
            fun);

        // This method does not close the dialog. Both callers in DepartureProcessRally call Close
        // right after it.
        SavePrevOrganInfo();
    }
}
