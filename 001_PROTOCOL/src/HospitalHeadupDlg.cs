/*
 * Drives the floating icon and bottom countdown bar shown over the hospital building. SetControl
 * rebuilds a bit mask of states from the building's current work entry, a pending command type 23
 * reward, the user's patient list and the hospital work count, and closes the dialog when no bit
 * is set. UpdateState turns that mask into one clickable icon, chosen by priority, and starts a
 * once-per-second countdown. Click handlers and countdown ticks send server requests, clear bits
 * through NextState and redraw, and NextState closes the dialog once the mask reaches NONE.
 */
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.GAME;
using UnityEngine;


public class HospitalHeadupDlg : HeadupDlg
{
    // 상태값
    public enum State 
    {
        NONE = 0x0,
        FREE_COMPLETE = 0x1,
        GUILD_REQUEST = 0x2,
        HOSPITAL_CURE = 0x4,
        HOSPITAL_CEREMONY = 0x8,
        TIME_EXTEND = 0x10,
        TIME_FUNC = 0x20,
        MAX = 0x21,
    }

    // 현재 상태 확인용
    private State _curState;

    // 초과 시간 저장.
    private long _freeWorkTime;

    public HospitalHeadupDlg()
    {
    }

    // 컨트롤러 , 이벤트 바인딩. 추후 설정값 변경 가능성을 두기 위해 분리 해둠.
    public override void BindUIControls()
    {
        base.BindUIControls();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    // (기본) 초기값 설정
    public override void Init()
    {
        base.Init();

        SetActive(Components.Icon, true);
        SetActive(Components.Label_Icon, false);
        SetActive(Components.Progress_Icon, false);
        SetActive(Components.Sprite_IconGlow, false);
    }

    // UI를 보여주기 위한 설정
    public override void SetControl()
    {
        base.SetControl();

        if (territoryBuildingController == null)
            return;

        // Clearing the mask first makes every state below come from current data instead of
        // carrying over from an earlier call.
        _curState = State.NONE;

        // 건물중 "병원" 에서 표시될 경우. 데이터가 비정상적일 경우 끄기.
        _buildingData = territoryBuildingController.BuildingData;

        if (_buildingData == null)
        {
            Close();
            return;
        }

        // 병원 업그레이드
        if (_buildingData.workInfo != null)
        {
            // 업그레이드
            if (_buildingData.workInfo.COMMANDTYPE == 2 || _buildingData.workInfo.COMMANDTYPE == 1)
            {
                // 길드 원톤 요청 가능여부
                if (_buildingData.workInfo.ISSUPPORT == 0 && NrTSingleton<GuildManager>.Instance.GetMemberCount() > 1 && !IsFlag(State.GUILD_REQUEST))
                {
                    // Reached only when the work has not been supported yet (ISSUPPORT 0) and the
                    // guild has more than one member; CheckGuildReq then decides from the
                    // remaining time whether GUILD_REQUEST is set.
                    CheckGuildReq();
                }

                // 건설 시간 연장.
                totalSec = _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME;
                // Seconds left until COMPLETETIME; the progress ratio divides this by totalSec,
                // the full length of the work.
                remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

                // The extension countdown starts only with more than one second left, while the
                // command type 23 branch below accepts any positive remainder.
                if (remainSec > 1 && !IsFlag(State.TIME_EXTEND))
                {
                    SetFlag(State.TIME_EXTEND);
                }
            }
            // 병원기능 
            else if (_buildingData.workInfo.COMMANDTYPE == 23)
            {

                // 길드 원톤 요청 가능여부
                if (_buildingData.workInfo.ISSUPPORT == 0 && NrTSingleton<GuildManager>.Instance.GetMemberCount() > 1 && !IsFlag(State.GUILD_REQUEST))
                {
                    CheckGuildReq();
                }

                // 병원기능 시간.
                totalSec = _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME;
                remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

                if (remainSec > 0 && !IsFlag(State.TIME_FUNC))
                {
                    SetFlag(State.TIME_FUNC);
                }
            }
        }

        // 치료 완료 보상.
        WORK_REWARD_STANDBY rewardStandby = NrTSingleton<Territory>.Instance.GetWorkRewardStandbyByCommandType(23);
        // A pending command type 23 reward sets HOSPITAL_CEREMONY whether or not the building has
        // a work entry.
        if (rewardStandby != null)
        {
            if (!IsFlag(State.HOSPITAL_CEREMONY))
                SetFlag(State.HOSPITAL_CEREMONY);
        }


        //HOSPITAL_CURE       

        if (NrTSingleton<User>.Instance._Hospital != null && NrTSingleton<User>.Instance._Hospital.HasPatient())
        {
            if (!IsFlag(State.HOSPITAL_CURE))
                SetFlag(State.HOSPITAL_CURE);

        }

        // 치료진행중.
        if (NrTSingleton<User>.Instance._Hospital != null)
        {
            // 치료 중인 유닛리스트 길이를 체크 한다.
            long nCount = NrTSingleton<Territory>.Instance.GetHospitalWorkCount();
            // TIME_FUNC is also set from the hospital work count alone, so it can be active
            // without a work entry; Update_FuncProgressbar ends the countdown and clears the bit
            // whenever the work entry is null.
            if (nCount > 0 && !IsFlag(State.TIME_FUNC))
                SetFlag(State.TIME_FUNC);
        }

        // With no state bit set there is nothing to show, so the dialog closes before any icon is
        // drawn.
        if (_curState == State.NONE)
        {
            Close();
            return;
        }
        UpdateState();
    }

    public override void Close()
    {
        base.Close();
    }

    // 주황색 NEXT.
    public override void ReleaseState(System.Enum pEnum)
    {
        base.ReleaseState(pEnum);

        // pEnum is cast straight to this class's State, so callers must pass values of that enum;
        // the bits are then cleared and the icon redrawn through NextState.
        NextState((State)pEnum);
    }

    // 원톤 완료 버튼
    public override void ReleaseFreeWork()
    {
        base.ReleaseFreeWork();

        // Clears the three bits of the free-completion flow at once: e.g. a mask of
        // GUILD_REQUEST|TIME_EXTEND (0x12) ANDed with ~0x13 becomes NONE, and NextState then
        // closes the dialog.
        ReleaseState(State.TIME_EXTEND | State.GUILD_REQUEST | State.FREE_COMPLETE);
    }

    public override void OnClick_FreeComplete(GameObject pGO)
    {
        // The request body is built inside the delegate from the current work entry's IDX, which
        // identifies the work the server should finish.
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ,
            delegate
            {
                var Data = PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
                            _buildingData.workInfo.IDX);
                return Data;
            });

        // The bar and the completion states are dropped right after sending, and the extension
        // tick is cancelled so it cannot set FREE_COMPLETE again.
        SetProgress(false, Components.BottomProgress);
        NextState(State.TIME_EXTEND | State.GUILD_REQUEST | State.FREE_COMPLETE);

        CancelInvoke("Update_ExtendProgressbar");
    }

    // 병원 ui
    private void OnClick_HospitalCure(GameObject pGo)
    {
        PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);

        //업그레이드 중이라면 치료 불가.
        if (territoryBuildingController.BuildingData != null &&
            territoryBuildingController.BuildingData.workInfo != null)
        {
            // Any existing work entry blocks opening the cure dialog: command type 2 shows the
            // upgrade error, every other command type shows the not-complete-cure error.
            if (territoryBuildingController.BuildingData.workInfo.COMMANDTYPE == 2)
            {
                if (territoryBuildingController.BuildingData.workInfo.COMMANDTYPE == 2)
                {
                    PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    dlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_HOSPITAL_UPGRADE_NOT_COMPLETE_CURE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    return;
                }
            }
            else
            {
                PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                dlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_HOSPITAL_NOT_COMPLETE_CURE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                return;
            }
        }

        HospitalDlg.strHospitalOpen = "HospitalDlg";

        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_HOSPITAL_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_HOSPITAL_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_HOSPITAL_GET_REQ,
        delegate
        {
            var Data = PROTOCOL.FLATBUFFERS.GS_HOSPITAL_GET_REQ.CreateGS_HOSPITAL_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, 0);
            return Data;
        }
        );
    }

    // 병원 치료 완료 ui
    private void OnClick_CeremonyCure(GameObject pGo)
    {
        long rewardIDX = 0;
        // Looks up the same pending command type 23 reward that SetControl uses for
        // HOSPITAL_CEREMONY; an IDX of 0 counts as nothing to claim and the click does nothing.
        WORK_REWARD_STANDBY rewardStandby = NrTSingleton<Territory>.Instance.GetWorkRewardStandbyByCommandType(23);
        if (rewardStandby != null)
        {
            rewardIDX = rewardStandby.IDX;
        }

        if (rewardIDX == 0)
        {
            return;
        }
        // This handler does not clear HOSPITAL_CEREMONY itself; the icon changes only when the
        // mask is rebuilt or cleared elsewhere.
        NrTSingleton<User>.Instance.SendGS_WORK_REWARD_REQ(rewardIDX);
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_T_build_19", AudioManager.ePlayType.FORCE, 0f, 0f, 1.0f);
    }

    // 길드 원톤 요청 버튼
    private void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ(GameObject pGO)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE, 0f, 0f, 1.0f);
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ,
            delegate
            {
                var Data = PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
                            _buildingData.workInfo.IDX);
                return Data;
            });

        // Marking the work as supported locally keeps the next SetControl from offering the guild
        // request again, because that check requires ISSUPPORT 0.
        _buildingData.workInfo.ISSUPPORT = 1;

        // Removes only GUILD_REQUEST; other active states such as TIME_EXTEND keep their icon and
        // countdown.
        NextState(State.GUILD_REQUEST);
    }

    // 건물 상태에 따라 아이콘 표시
    public void UpdateState()
    {
        // Icons are chosen by priority: HOSPITAL_CEREMONY, then FREE_COMPLETE, GUILD_REQUEST and
        // HOSPITAL_CURE, and only the first match binds Button_Icon; since the ceremony condition
        // includes the controller status, an upgrading building lets a lower state take the icon.
        string spriteName = string.Empty;


        // 무조건 한번 비활성화 시킨다.
        // (picon_support)상태에 따라 표시 해준다.
        SetActive(Components.Label_Icon, false);
        SetActive(Components.Sprite_IconFree, false);
        SetActive(Components.Icon, false);


        //  해당 매니저는 메인이 아닌 팝업맵등에도 오브젝트 풀하나를 생성하므로, Scale,light등을 확인해줬습니다.
        gameObject.transform.localScale = new Vector3(0.04f, 0.04f, 0.04f);
        gameObject.transform.SetLayersRecursively("C4");

        // 기존 창이 열려있을때, 다시 아이콘을 활성화 시킨다.
        TerritoryBuildingController targetController = null;
        if (TerritoryController.Instance != null)
        {
            // The status of this controller decides whether the ceremony and cure icons may
            // appear; when it is null neither of them is shown.
            targetController = TerritoryController.Instance.GetBuildingController_ByKind(19);
        }

        // 아이콘 중앙에 붙여주기.
        GetGameObject(Components.Icon).transform.localPosition = _iconStartPosition;

        // 왼쪽 메인 아이콘들 활성화.
        // 치료 완료 보상
        if (IsFlag(State.HOSPITAL_CEREMONY) && targetController != null && targetController.BuildingData.GetStatus() != TerritoryBuilding.Status.UPGRADING)
        {
            if (targetController != null && targetController.BuildingData.GetStatus() != TerritoryBuilding.Status.UPGRADING)
            {
                SetSpriteIconBack("Cmn_Btn_Headup_Bg");
                SetActive(Components.Icon, true);
                spriteName = "Pic_CompletTraining";

                this.BindEvent<UIButton>(Components.Button_Icon, OnClick_CeremonyCure);
            }
        }
        // 원톤 완료
        else if (IsFlag(State.FREE_COMPLETE))
        {
            spriteName = string.Empty;

            // FREE_COMPLETE uses Sprite_IconFree rather than a named sprite, so spriteName stays
            // empty and the icon is not raised.
            this.BindEvent<UIButton>(Components.Button_Icon, OnClick_FreeComplete);

            SetSpriteIconBack("Cmn_Btn_Headup_Bg");
            SetActive(Components.Icon, true);
            SetActive(Components.Sprite_IconFree, true);
        }
        // 길드 원톤 요청
        else if (IsFlag(State.GUILD_REQUEST))
        {
            SetSpriteIconBack("Cmn_Btn_Headup_Bg");
            SetActive(Components.Icon, true);
            spriteName = "Pic_GuildSuport";

            this.BindEvent<UIButton>(Components.Button_Icon, OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ);
        }
        else if (IsFlag(State.HOSPITAL_CURE))
        {
            //병원은 업그레이드동안 시간상태 표시가 원톤UI에서 보여지게 만들어졌습니다.
            if (targetController != null &&
                targetController.BuildingData.GetStatus() != TerritoryBuilding.Status.UPGRADING &&
                !IsFlag(State.TIME_FUNC))
            {
                // The cure icon appears only when the building is not upgrading and no work
                // countdown (TIME_FUNC) is running; otherwise this branch leaves the icon hidden.
                SetSpriteIconBack("Cmn_Btn_Headup_Bg");
                SetActive(Components.Icon, true);
                spriteName = "Pic_AllRepair";

                this.BindEvent<UIButton>(Components.Button_Icon, OnClick_HospitalCure);
            }
        }

        // TIME_EXTEND takes precedence over TIME_FUNC for the bottom bar, and each uses its own
        // effect.
        if (IsFlag(State.TIME_EXTEND))
        {
            SetProgress(true, Components.FX_UI_UpgradeIcon);

            SetActive(Components.Label_BottomProgressTitle, false);
            SetActive(Components.Slider_BottomProgressTime, true);
            SetActive(Components.Sprite_BottomProgressIcon, false);

            // The IsInvoking guard keeps repeated UpdateState calls from stacking timers;
            // _freeWorkTime is filled before the first tick, which runs at once with zero delay
            // and then every second.
            if (!IsInvoking("Update_ExtendProgressbar"))
            {
                CalcFreeWorkingTime();
                InvokeRepeating("Update_ExtendProgressbar", 0, 1.0f);
            }
        }
        else if (IsFlag(State.TIME_FUNC))
        {
            SetProgress(true, Components.FX_UI_UpgradeIcon2);

            SetActive(Components.Label_BottomProgressTitle, false);
            SetActive(Components.Slider_BottomProgressTime, true);
            SetActive(Components.Sprite_BottomProgressIcon, false);

            if (!IsInvoking("Update_FuncProgressbar"))
            {
                InvokeRepeating("Update_FuncProgressbar", 0, 1.0f);
            }
        }

        Vector3 newPosition = Vector3.zero;
        if (string.IsNullOrEmpty(spriteName))
        {
            SetActive(Components.Sprite_Icon, false);
        }
        else
        {
            SetActive(Components.Sprite_Icon, true);
            SetSprite(Components.Sprite_Icon, spriteName);
            // Raises the icon 40 units when a sprite is shown; because localPosition was reset to
            // _iconStartPosition above, the offset does not build up across calls.
            newPosition.y += 40.0f;
        }

        GetGameObject(Components.Icon).transform.localPosition += newPosition;
    }

    // 건설 시간 연장 Update  
    private void Update_ExtendProgressbar()
    {
        // Losing the building data or work entry ends the countdown the same way completion does:
        // bar hidden, the three completion bits cleared, timer cancelled.
        if (_buildingData == null || _buildingData.workInfo == null)
        {
            SetProgress(false, Components.BottomProgress);
            NextState(State.TIME_EXTEND | State.GUILD_REQUEST | State.FREE_COMPLETE);

            CancelInvoke("Update_ExtendProgressbar");

            return;
        }

        remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

        // 프로그레스 바 변경하는 부분이기 때문에 혹시 모르니 널처리후 루틴 종료시킨다.
        if (_slider == null || remainSec <= 0)
        {
            SetProgress(false, Components.BottomProgress);
            NextState(State.TIME_EXTEND | State.GUILD_REQUEST | State.FREE_COMPLETE);

            CancelInvoke("Update_ExtendProgressbar");

            return;
        }

        _label_slider.text = PublicMethod.TimeToString(remainSec);

        // Fraction of work done: e.g. totalSec 3600 and remainSec 900 give 1 - 0.25 = 0.75.
        _slider.value = 1f - (remainSec / (float)totalSec);

        CalcFreeWorkingTime();

        // 보상 완료 (원톤)
        if (remainSec <= _freeWorkTime && !IsFlag(State.FREE_COMPLETE))
        {
            // Once the remaining time fits within the free allowance, e.g. 290 s left against 300
            // s, FREE_COMPLETE is set and the icon switches to the free-completion button; the
            // flag check limits this to one redraw.
            SetFlag(State.FREE_COMPLETE);

            UpdateState();
        }
    }

    // 병원 기능 시간 Update
    private void Update_FuncProgressbar()
    {
        // Same end handling as the extension tick, but clearing only TIME_FUNC and GUILD_REQUEST.
        if (_buildingData == null || _buildingData.workInfo == null)
        {
            SetProgress(false, Components.BottomProgress);
            NextState(State.TIME_FUNC | State.GUILD_REQUEST);

            CancelInvoke("Update_FuncProgressbar");

            return;
        }

        remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

        // 프로그레스 바 변경하는 부분이기 때문에 혹시 모르니 널처리후 루틴 종료시킨다.
        if (_slider == null || remainSec <= 0)
        {
            SetProgress(false, Components.BottomProgress);
            NextState(State.TIME_FUNC | State.GUILD_REQUEST);

            CancelInvoke("Update_FuncProgressbar");

            return;
        }

        _label_slider.text = PublicMethod.TimeToString(remainSec);

        _slider.value = 1f - (remainSec / (float)totalSec);
    }

    // 원톤으로 최대 건설 가능한 시간 계산.
    private void CalcFreeWorkingTime()
    {
        _freeWorkTime = User.GetFreeBuildTime();
    }

    // 길드 서포트
    private bool CheckGuildReq()
    {
        bool req = true;
        // For command types 1 and 2 no request is made when the remaining time is at most the free
        // allowance, e.g. 200 s left against 300 s; for command type 23 only once the time has run
        // out; any other command type keeps req true.
        long freeWorkTime = User.GetFreeBuildTime();

        // 원톤 가능 시간이 걸리는 건물들은..
        if (_buildingData.workInfo.COMMANDTYPE == 1 || _buildingData.workInfo.COMMANDTYPE == 2)
        {
            // 원톤 가능 시간이 남은 시간보다 높으면.. 요청 하지 않는다. == 길드 서포트 없이 원톤 완료
            if (PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME) <= freeWorkTime)
            {
                req = false;
            }
        }

        // 원톤 가능 시간이 걸리지 않는 건물
        if (_buildingData.workInfo.COMMANDTYPE == 23)
        {
            // 남은 시간을 기준으로 확인한다.
            if (PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME) <= 0)
            {
                req = false;
            }
        }

        if (req)
        {
            SetFlag(State.GUILD_REQUEST);
        }

        // This method only sets GUILD_REQUEST, never clears it, and the result mirrors whether it
        // was set.
        return req;
    }

    // 특정 상태 값 제거 후 아이콘 표시 재계산
    public void NextState(State removeState)
    {
        // UpdateState runs even when the mask has just become NONE, hiding the icons before Close
        // is called.
        removeFlag(removeState);
        UpdateState();

        if (_curState == State.NONE)
        {
            Close();
            return;
        }
    }

    // 상태갑시 비교 (내부)
    private bool IsFlag(State _state)
    {
        // True when any bit of the argument is set, so a combined mask matches on any one of its
        // states.
        return ((_curState & _state) != 0);
    }

    // 상태값 추가(내부)
    private void SetFlag(State _state)
    {
        _curState |= _state;
    }

    // 특정 상태값 제거 (이벤트)
    public void removeFlag(State _removeState)
    {
        // Clears exactly the given bits and keeps the rest; removing a bit that is not set changes
        // nothing.
        _curState = (_curState & ~_removeState);        
    }
}
