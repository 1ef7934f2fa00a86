/*
 * Drives the head-up widget over a territory resource-field building, which shows a free-complete
 * button, a guild-support button, a countdown bar or a harvest icon according to a set of
 * combinable State flags. SetControl rebuilds the flags from the building's work info and
 * produced-resource ratio, then UpdateState redraws the widget; NextState clears flags and
 * redraws. Repeating Unity invokes (Update_TimeProgress, CheckHarvestIcon,
 * CheckHarvestResourceTime) poll time and production and add flags later. Pressing or dragging the
 * harvest icon sends a production request, fades the icon out and then plays a pooled effect. The
 * two effect objects are acquired in OnCreate and released in Close, which also drops the
 * scene-change subscription.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Datas;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using FlatBuffers;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

[System.Serializable]
public class ResourceFieldHeadupDlg : HeadupDlg
{
    /// <summary>
    /// FREE and GUILD_REQUEST pick the button, TIME turns on the countdown bar, and HARVEST allows
    /// the harvest icon only when none of the other three is set.
    /// </summary>
    private State _curState;
    /// <summary>
    /// Read once in SetControl; Update_TimeProgress adds FREE once the remaining seconds fall to
    /// this value or below.
    /// </summary>
    private long _freeWorkTime;
    private DEFINE.GameDefine.eCOMMAND_TYPE _commandType;
    /// <summary>
    /// Pooled effects taken from FXManager in OnCreate, returned in Close and set to null there, so
    /// later callers test them for null.
    /// </summary>
    private GameObject fxGO;
    private GameObject fxGO_trail;

    /// <summary>
    /// Update moves the trail by a fraction of dt / FxTargetTime per frame, so this sets how fast
    /// the trail closes in on the harvest center.
    /// </summary>
    [SerializeField]
    public float FxTargetTime = 0.15f;
    /// <summary>
    /// Start point of the trail, read from the building's FX dummy in OnCreate and restored each
    /// time ShowFxHarvestAll runs.
    /// </summary>
    private Vector3 dmFxPos = Vector3.zero;
    private bool _showTrail = false;
    /// <summary>
    /// Added to each frame while the trail moves and set back to zero when it arrives.
    /// </summary>
    private float ElapsedTime_FxDelay = 0f;

    private List<DebugLogFxTail> listLogFxTail = new List<DebugLogFxTail>();

    /// <summary>
    /// Flag values combine bitwise; ALL sets every bit, so clearing with ALL always leaves NONE.
    /// </summary>
    [Flags]
    public enum State
    {
        NONE = 0x00,
        GUILD_REQUEST = 0x01,
        TIME = 0x02,
        FREE = 0x04,
        HARVEST = 0x08,
        ALL = int.MaxValue
    }

    /// <summary>
    /// True while the current harvest has been taken; CheckHarvestResourceTime sets it false when
    /// enough has been produced, and HarvestResource sets it true before sending, so repeated press
    /// or drag events send a single request.
    /// </summary>
    private bool _bCollected = true;

    private UIProgressBar _harvestProgressBar;

    public override void BindUIControls()
    {
        base.BindUIControls();

        // Cached here so UpdateState and CheckHarvestResourceTime can set the fill ratio without
        // another lookup.
        _harvestProgressBar = GetControl<UIProgressBar>(Components.Progress_Icon);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    public override void Init()
    {
        base.Init();
        SetActive(Components.Icon, true);
        SetActive(Components.Label_Icon, false);
        SetActive(Components.Sprite_IconGlow, false);
    }
    private void OnDisable()
    {
        // OnCreate acquires both effects together and Close nulls both together, so testing fxGO
        // also covers the trail.
        if (null != fxGO)
        {
            fxGO.SetActive(false);
            fxGO_trail.SetActive(false);
        }
    }
    public override void OnCreate()
    {
        base.OnCreate();

        if (territoryBuildingController != null)
        {
            // Both effects are acquired against the building's FX dummies and hidden at once; only
            // a harvest makes them visible.
            fxGO = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FxHarveste, territoryBuildingController.GetBuildingFXBottomDummy());

            fxGO_trail = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.ResourceTrailFX, territoryBuildingController.GetBuildingFXDummy());

            fxGO.SetActive(false);
            fxGO_trail.SetActive(false);

            GameObject fxDummyObj = territoryBuildingController.GetBuildingFXDummy();
            if (fxDummyObj)
            {
                dmFxPos = territoryBuildingController.GetBuildingFXDummy().transform.position;
            }

            if (GameMain.Instance != null)
            {
                // Close removes this handler, so each OnCreate must be paired with a Close.
                GameMain.Instance.onChangeScene += onSceneChange;
            }
        }
    }

    public override void SetControl()
    {
        base.SetControl();

        if (territoryBuildingController == null)
            return;

        _buildingData = territoryBuildingController.BuildingData;

        // The flags are rebuilt from scratch here, so a stale FREE or HARVEST flag does not
        // survive a refresh.
        _curState = State.NONE;
        _freeWorkTime = User.GetFreeBuildTime();

        if (NrTSingleton<GuildManager>.Instance.IsPossibleWorkSupport(_buildingData.workInfo, _freeWorkTime))
        {
            _curState |= State.GUILD_REQUEST;
        }

        if (_buildingData.workInfo != null)
        {
            _commandType = (DEFINE.GameDefine.eCOMMAND_TYPE)_buildingData.workInfo.COMMANDTYPE;
            // Both values are in seconds; for a start of 1000 and a completion of 1600, totalSec
            // is 600.
            totalSec = _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME;
            remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
            // A job with one second or less left does not start the countdown.
            if (remainSec > 1)
            {
                _curState |= State.TIME;
            }
        }

        // IsShowHarvestIcon reads _curState, so this test has to follow the GUILD_REQUEST and TIME
        // checks; work in progress then keeps HARVEST off.
        if (IsShowHarvestIcon())
        {
            _curState |= State.HARVEST;
        }

        UpdateState();
    }

    public override void Close()
    {
        // Stops any coroutine started under this name before the effects it could use are
        // released.
        StopCoroutine("CoFxHarvestAll");

        // The objects go back to the pool first, then the fields are cleared so OnDisable, Update
        // and the show methods skip them.
        FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FxHarveste, fxGO);
        FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.ResourceTrailFX, fxGO_trail);
        fxGO = null;
        fxGO_trail = null;

        if (GameMain.Instance != null)
        {
            GameMain.Instance.onChangeScene -= onSceneChange;
        }

        base.Close();
    }

    public void UpdateState()
    {
        string spriteName = string.Empty;

        // Every state first resets to a neutral look: all icon parts hidden and the press and drag
        // handlers replaced by no-ops, so an earlier harvest handler cannot fire in another state.
        SetSpriteIconBack("Cmn_Btn_Headup_Bg");

        SetActive(Components.Icon, false);
        SetActive(Components.Label_Icon, false);
        SetActive(Components.Sprite_IconFree, false);
        SetActive(Components.Progress_Icon, false);

        UIEventListener.Get(GetGameObject(Components.Button_Icon)).onPress = (GameObject a, bool b) => { return; };
        UIEventListener.Get(GetGameObject(Components.Button_Icon)).onDrag = (GameObject a, Vector2 b) => { return; };


        // NGUI TweenAlpha.Begin with zero duration sets the icon to full opacity at once, undoing
        // any earlier fade-out.
        TweenAlpha.Begin(GetControl<TweenAlpha>(Components.Icon).gameObject, 0.0f, 1.0f, 0);

        // Remains true only when none of FREE, GUILD_REQUEST or TIME is set.
        bool isHarvest = true;
        // FREE wins over GUILD_REQUEST; spriteName stays empty, so the later branch hides
        // Sprite_Icon and the free marker is shown instead.
        if ((_curState & State.FREE) != 0)
        {
            SetActive(Components.Icon, true);
            SetActive(Components.Button_Icon, true);

            spriteName = string.Empty;
            BindEvent<UIButton>(Components.Button_Icon, OnClick_FreeComplete);

            SetSpriteIconBack("Cmn_Btn_Headup_Bg");
            SetActive(Components.Sprite_IconFree, true);

            
            isHarvest = false;
            
        }
        else if ((_curState & State.GUILD_REQUEST) != 0)
        {
            SetActive(Components.Icon, true);
            SetActive(Components.Button_Icon, true);

            SetSpriteIconBack("Cmn_Btn_Headup_Bg");
            spriteName = "Pic_GuildSuport";
            BindEvent<UIButton>(Components.Button_Icon, OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ);
            
            isHarvest = false;
            
        }

        // The countdown is handled apart from the button branch, so it can show together with the
        // guild-support or free button.
        if ((_curState & State.TIME) != 0)
        {
            SetProgress(true, Components.FX_UI_UpgradeIcon);
            SetActive(Components.Label_BottomProgressTitle, false);
            SetActive(Components.Slider_BottomProgressTime, true);
            SetActive(Components.Sprite_BottomProgressIcon, false);
            // The IsInvoking guard keeps repeated UpdateState calls from starting a second
            // one-second timer.
            if (base.IsInvoking("Update_TimeProgress") == false)
            {
                InvokeRepeating("Update_TimeProgress", 0.0f, 1.0f);
            }        
          
            isHarvest = false;
            
        }
        else
        {
            SetProgress(false, Components.BottomProgress);
        }

        // A non-empty spriteName means the guild-support branch ran; otherwise the harvest icon is
        // shown only if no other state has taken over.
        if (string.IsNullOrEmpty(spriteName))
        {
            if (isHarvest == true && (_curState & State.HARVEST) != 0)
            {
                SetSpriteIconBack("Cmn_Btn_Headup_Bg");
                SetActive(Components.Progress_Icon, true);
                SetResourceTerritoryBuilding(_buildingData);

                if (base.IsInvoking("CheckHarvestResourceTime") == false)
                {
                    // A random first delay of 0.1 to 2 seconds spreads the checks of many fields
                    // over time; after that the check runs every 4 seconds.
                    InvokeRepeating("CheckHarvestResourceTime", UnityEngine.Random.Range(0.1f, 2.0f), 4.0f);
                }

                UIEventListener.Get(GetGameObject(Components.Button_Icon)).onPress = OnPress_Harvest;
                UIEventListener.Get(GetGameObject(Components.Button_Icon)).onDrag = OnDrag;

                if (_harvestProgressBar != null)
                    _harvestProgressBar.value = GetProducedResourcePercent();
            }
            else
            {
                SetActive(Components.Sprite_Icon, false);
            }
        }
        else
        {
            SetActive(Components.Sprite_Icon, true);
            SetSprite(Components.Sprite_Icon, spriteName);
        }

        // 지속적으로 체크할 수 있도록 한다
        if (base.IsInvoking("CheckHarvestIcon") == false)
        {
            // Polls every 3 seconds, so a field that reaches the harvest ratio later still gets
            // its HARVEST flag.
            InvokeRepeating("CheckHarvestIcon", 0.0f, 3f);
        }
    }

    public override void ReleaseState(System.Enum pEnum)
    {
        base.ReleaseState(pEnum);
        // The base release runs first, then the given flags are cleared here and the widget
        // redraws.
        NextState((State)pEnum);
    }
    private void onSceneChange(Framework.CFSM.CoState state)
    {
        if (fxGO != null)
        {
            fxGO.SetActive(false);
        }
        if (fxGO_trail != null)
        {
            fxGO_trail.SetActive(false);
        }
    }

    #region 자원지 무료 즉시완료 가능

    public override void ReleaseFreeWork()
    {
        base.ReleaseFreeWork();
        // Clears all four flags, which also cancels the countdown timer in NextState.
        ReleaseState(State.GUILD_REQUEST | State.TIME | State.FREE | State.HARVEST);
    }

    private void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ(GameObject pGO)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE);

        Func<object> callback = delegate
        {
            return GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(NFlatBufferBuilder.FBB, _buildingData.workInfo.IDX);
        };
        NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(
            ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_ACK, callback, true);

        // ISSUPPORT is set locally as soon as the request is sent, without waiting for the ack,
        // and the guild button is dropped.
        _buildingData.workInfo.ISSUPPORT = 1;
        NextState(State.GUILD_REQUEST);
    }

    public override void OnClick_FreeComplete(GameObject pGO)
    {
        // The work index is looked up at click time and captured by the delegate that builds the
        // packet.
        long workID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(_buildingData.idx);
        Func<object> callback = delegate {
            return GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(NFlatBufferBuilder.FBB, workID);
        };
        NFlatBufferBuilder.SendBytes<GS_COMMAND_FREE_COMPLETE_REQ>(
            ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, ePACKET_ID.GS_COMMAND_FREE_COMPLETE_ACK, callback, true);
    }
    #endregion

    private void NextState(State removeState)
    {
        // Only the given bits are removed; the other flags stay.
        _curState = _curState & ~removeState;

        // The countdown timer is cancelled only when no flag is left; otherwise it keeps running.
        if (_curState == State.NONE && base.IsInvoking("Update_TimeProgress"))
        {
            base.CancelInvoke("Update_TimeProgress");
        }

        UpdateState();
    }

    private void Update_TimeProgress()
    {
        // Without work info there is nothing to count down, so the bar is hidden and every flag
        // cleared.
        if (_buildingData == null || _buildingData.workInfo == null)
        {
            SetProgress(false, Components.BottomProgress);
            NextState(State.GUILD_REQUEST | State.TIME | State.FREE | State.HARVEST);
            return;
        }

        remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
        // When time has run out, the same full reset runs as when work info is missing.
        if (_slider == null || remainSec <= 0)
        {
            SetProgress(false, Components.BottomProgress);
            NextState(State.GUILD_REQUEST | State.TIME | State.FREE | State.HARVEST);
            return;
        }

        _label_slider.text = PublicMethod.TimeToString(remainSec);
        // For totalSec 600 and remainSec 150 the bar fill is 1 - 150/600 = 0.75.
        _slider.value = 1.0f - remainSec / (float)totalSec;


        // FREE is added at most once, and never for a harvest command; the redraw then shows the
        // free-complete button.
        if (remainSec <= _freeWorkTime && (_curState & State.FREE) == 0 && _commandType != DEFINE.GameDefine.eCOMMAND_TYPE.HARVEST)
        {
            _curState |= State.FREE;
            UpdateState();
        }
    }

    #region 자원지 수령
    private void CheckHarvestIcon()
    {
        // Adds HARVEST only once, when it is not yet set and the ratio now qualifies.
        if ((_curState & State.HARVEST) == 0 && IsShowHarvestIcon())
        {
            _curState |= State.HARVEST;
            UpdateState();
        }
    }

    private void CheckHarvestResourceTime()
    {
        // Shows the button and fades the icon in once per collection cycle; _bCollected blocks a
        // repeat until the next harvest.
        if (_bCollected && IsShowHarvestIcon())
        {
            _bCollected = false;

            GetGameObject(Components.Button_Icon).SetActive(true);
            GetControl<TweenAlpha>(Components.Icon).Play(true);
        }

        _harvestProgressBar.value = this.GetProducedResourcePercent();
    }

    public void SetResourceTerritoryBuilding(TerritoryBuilding buildingData)
    {
        _buildingData = buildingData;
        // Kinds 2 to 5 map to CROP, PINEWOOD, SHALE and IRON sprites; any other kind keeps the
        // current sprite.
        switch (_buildingData.kind)
        {
            case 2:
                {
                    SetSprite(Components.Sprite_Icon, ExtensionMethods.GetHarvestSpriteName(DEFINE.GameDefine.eRESOURCE_TYPE.CROP));
                }
                break;
            case 3:
                {
                    SetSprite(Components.Sprite_Icon, ExtensionMethods.GetHarvestSpriteName(DEFINE.GameDefine.eRESOURCE_TYPE.PINEWOOD));
                }
                break;
            case 4:
                {
                    SetSprite(Components.Sprite_Icon, ExtensionMethods.GetHarvestSpriteName(DEFINE.GameDefine.eRESOURCE_TYPE.SHALE));
                }
                break;
            case 5:
                {
                    SetSprite(Components.Sprite_Icon, ExtensionMethods.GetHarvestSpriteName(DEFINE.GameDefine.eRESOURCE_TYPE.IRON));
                }
                break;
        }

        SetActive(Components.Icon, true);
        SetActive(Components.Sprite_Icon, true);
        this.GetControl<TweenAlpha>(Components.Icon).Play(true);
        this.GetGameObject(Components.Button_Icon).SetActive(true);
    }

    void OnPress_Harvest(GameObject go, bool isPressed)
    {
        if (isPressed)
        {
            HarvestResource(false, false);

            // Starts the controller's harvest after this field's request has been handled.
            TerritoryController.Instance.StartHarvest();
        }
    }

    public void OnDrag(GameObject go, Vector2 delta)
    {
        HarvestResource(false, false);
    }

    /// <summary>
    /// 주민에게 채집 지시
    /// </summary>
    public override void HarvestResource(int memberSlotIndex, long memberUID)
    {
        // Sends member slot and UID in the request and, unlike the other overload, does not check
        // the capacity limit.
        if (_buildingData != null)
        {
            if (_bCollected == false)
            {
                _bCollected = true;

                Func<object> callback = delegate
                {
                    return GS_PRODUCTION_BY_NPC_REQ.CreateGS_PRODUCTION_BY_NPC_REQ(NFlatBufferBuilder.FBB, _buildingData.idx, memberSlotIndex, memberUID);
                };

                float percent = this.GetProducedResourcePercent();

                NFlatBufferBuilder.SendBytes<GS_PRODUCTION_BY_NPC_REQ>(ePACKET_ID.GS_PRODUCTION_BY_NPC_REQ, ePACKET_ID.GS_PRODUCTION_BY_NPC_ACK, callback, true);

                // oneShot makes the callback run only for this fade-out; when it ends, the effect
                // plays and the button is hidden.
                EventDelegate onFinised = new EventDelegate(delegate ()
                {
                    ShowFxHarvest();
                    this.GetGameObject(Components.Button_Icon).SetActive(false);
                });
                onFinised.oneShot = true;

                GetControl<TweenAlpha>(Components.Icon).AddOnFinished(onFinised);
                GetControl<TweenAlpha>(Components.Icon).Play(false);

                // Restarts the check with a 5-second delay so the icon is not shown again right
                // after collection.
                if (base.IsInvoking("CheckHarvestResourceTime") == true)
                {
                    base.CancelInvoke("CheckHarvestResourceTime");
                    InvokeRepeating("CheckHarvestResourceTime", 5, 4);
                }

                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_harvest_resource", AudioManager.ePlayType.FORCE);
            }
        }
    }

    public override void HarvestResource(bool forceHarvest = false, bool isOpenRingMenu = false)
    {
        // The capacity check comes first; when the limit is reached a message box opens and
        // nothing is sent.
        if (NrTSingleton<Territory>.Instance.IsOverProduceKind(_buildingData.kind))
        {
            MessageBoxDlg.Open_ResourceCapacityLimit();
            return;
        }

        if (_buildingData != null)
        {
            // forceHarvest sends the request even if the current harvest is already marked
            // collected.
            if (_bCollected == false || forceHarvest == true)
            {
                _bCollected = true;

                Func<object> callback = delegate
                {
                    // The ring-menu flag goes out as 1 or 0 in the request.
                    return GS_PRODUCTION_REQ.CreateGS_PRODUCTION_REQ(NFlatBufferBuilder.FBB, _buildingData.idx, isOpenRingMenu? 1 : 0);
                };

                float percent = this.GetProducedResourcePercent();

                NFlatBufferBuilder.SendBytes<GS_PRODUCTION_REQ>(ePACKET_ID.GS_PRODUCTION_REQ, ePACKET_ID.GS_PRODUCTION_ACK, callback, true);

                EventDelegate onFinised = new EventDelegate(delegate ()
                {
                    ShowFxHarvest();
                    this.GetGameObject(Components.Button_Icon).SetActive(false);
                });
                onFinised.oneShot = true;

                GetControl<TweenAlpha>(Components.Icon).AddOnFinished(onFinised);
                GetControl<TweenAlpha>(Components.Icon).Play(false);

                if (base.IsInvoking("CheckHarvestResourceTime") == true)
                {
                    base.CancelInvoke("CheckHarvestResourceTime");
                    InvokeRepeating("CheckHarvestResourceTime", 5, 4);
                }

                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_harvest_resource", AudioManager.ePlayType.FORCE);
            }
        }
    }

    #endregion

    #region 퀘스트도우미
    public override void HeadupQuestHelper()
    {
        // The guide ring is attached only when the harvest icon would be shown.
        if (IsShowHarvestIcon())
        {
            NrTSingleton<QuestGuideManager>.Instance.AttachHeadupGuideRing(GetGameObject(Components.Button_Icon));
        }
    }
    #endregion

    public override bool IsShowHarvestIcon()
    {
        // Any of these flags hides the harvest icon whatever the production level.
        if ((_curState & (State.GUILD_REQUEST | State.TIME | State.FREE)) != 0)
        {
            return false;
        }

        float percent = this.GetProducedResourcePercent();

        // HarvestMinRatio is scaled by 0.0001; a setting of 5000 would need a ratio of at least
        // 0.5.
        if (percent >= ConstInfo.HarvestMinRatio * 0.0001f)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private float GetProducedResourcePercent()
    {
        return NrTSingleton<Territory>.Instance.GetProducedResourcePercent(_buildingData);
    }

    public override bool IsResourceFieldHeadUpDlg()
    {
        return true;
    }

    public void ShowFxHarvest()
    {
        if (territoryBuildingController == null)
            return;

        if (fxGO != null)
        {
            // Turning the effect off and on again restarts it from the start.
            fxGO.gameObject.SetActive(false);

            // 자원 획득 아이콘
            {
                // 트레일 수직 파티클 끄기, P_beam_All_off
                GameObject findObj = fxGO.transform.FindChildRecursive("P_beam_All_off").gameObject;
                // The beam child is switched on before the effect is reactivated.
                if (findObj != null)
                {
                    findObj.SetActive(true);
                }
            }

            fxGO.gameObject.SetActive(true);
        }
    }

    public void ShowFxHarvestAll()
    {
        if (territoryBuildingController == null)
            return;

        // The log list is emptied each time the combined effect starts.
        listLogFxTail.Clear();

        if (fxGO != null)
        {
            fxGO.gameObject.SetActive(false);
            fxGO.gameObject.SetActive(true);
        }

        if (fxGO_trail != null)
        {
            fxGO_trail.gameObject.SetActive(false);
            // The trail goes back to the recorded dummy position before being shown, then Update
            // moves it.
            fxGO_trail.transform.position = dmFxPos;
            fxGO_trail.gameObject.SetActive(true);
        }

        // Update moves the trail while this stays true.
        _showTrail = true;
    }

    public void Update()
    {
        if(_showTrail)
        {
            if (fxGO_trail == null)
                return;

            ElapsedTime_FxDelay += Time.deltaTime;

            // If no harvest center exists the trail stays where it is and _showTrail stays true,
            // so it tries again next frame.
            TerritoryHarvestCenter _territoryHarvestCenter = TerritoryController.Instance.GetTerritoryHarvestCenter();
            if (_territoryHarvestCenter != null)
            {
                Vector3 targetPos = _territoryHarvestCenter._fxRoot.gameObject.transform.position;

                float targetTime = FxTargetTime;
                float dist = Vector3.Distance(targetPos, fxGO_trail.transform.position);

                float speed = dist / targetTime;
                float moveDist = speed * Time.deltaTime;
                // t works out to deltaTime / FxTargetTime; at 60 fps with 0.15, t is about 0.11,
                // so each frame covers about 11 percent of the gap left, and Lerp clamps t above
                // 1.
                float t = moveDist / dist;

                fxGO_trail.transform.position = Vector3.Lerp(fxGO_trail.transform.position, targetPos, t);

                // Within one unit of the target the trail stops and the timer resets.
                if (Util.Distance(targetPos, fxGO_trail.transform.position) < 1.0f)
                {
                    ElapsedTime_FxDelay = 0f;
                    _showTrail = false;
                }
            }
        }
    }

    public void ShowLog_FxTailPosition()
    {
        // An empty list returns at once.
        if (listLogFxTail.Count <= 0)
            return;

        foreach (var item in listLogFxTail)
        {
        }
    }
}
