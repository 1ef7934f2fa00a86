/*
 * Drives a building while a timed command runs. OnStart attaches work effects, builds a progress
 * slider labelled from the data tables by command type, and sets up per-command visuals such as
 * training units or the repair build form. For production commands a per-frame coroutine splits
 * the build time into thirds and walks subState from -1 through 0 and 1 to 2, swapping the two
 * ship-build effects and finally releasing the hull-part object. OnReStart recomputes the same
 * phase so a resumed build enters the right third, and CompleteFunc returns the building to normal
 * and releases what the command left behind.
 */
using System.Collections;
using DG.Tweening;
using DEFINE;
using Datas;
using ValtaNix;
using UnityEngine;

public class TerritoryBuildingState_Working : TerritoryBuildingState
{
    /// <summary>
    /// Passed as both times to Create3DUI only in the fallback slider used when no state info
    /// exists, so that slider spans zero time.
    /// </summary>
    private int _removeTime = 0;
    /// <summary>
    /// Ship-build phase: -1 waits to spawn the first ship effect, 0 waits to swap it for the
    /// second, 1 waits for the final release, and 2 means nothing is left to do. OnReStart and
    /// OnStart set it from the time left; only OnUpdate advances it.
    /// </summary>
    int subState = -1;

    public TerritoryBuildingState_Working() : base()
    {
    }

    /// <summary>
    /// Recomputes subState without touching any effect, so the next OnUpdate frame performs the
    /// transition for the current third. Example with STARTTIME 0 and COMPLETETIME 300: a third is
    /// 100, so 250 left gives -1, 150 left gives 0 and 80 left gives 1. Non-production commands
    /// leave subState unchanged.
    /// </summary>
    public override void OnReStart()
    {
        if (_buildingStateInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.KIND_06_PRODUCTION)
        {
            var totalTime = (_buildingStateInfo.COMPLETETIME - _buildingStateInfo.STARTTIME);
            var curRemainTime = PublicMethod.leftUTCDueDay(_buildingStateInfo.COMPLETETIME);
            // Boundaries fall to the later phase: with a 300 total, exactly 200 left already
            // counts as 0, and exactly 100 left counts as 1.
            if (curRemainTime <= totalTime - totalTime / 3 && totalTime / 3 < curRemainTime)
            {
                subState = 0;
            }
            else if(curRemainTime <= totalTime / 3)
            {
                subState = 1;
            }
            else
            {
                subState = -1;
            }
        }
    }

    public override void OnStart()
    {
        SetCoUpdater(OnUpdate());
        VisibleSleepBuildingEffect(false);
        _buildingController.ActiveUpgradeEffect(false);
        _buildingController.VisibleBuildForm(false);
        // The lab working effect is attached only for cure commands; CompleteFunc detaches it
        // under the same condition.
        if (null != _buildingStateInfo && ((int)GameDefine.eCOMMAND_TYPE.KIND_23_CURE == _buildingStateInfo.COMMANDTYPE))
        {
            _buildingController.AttachEffect(Recycler.KIND_OBJ._2112_FXT_Lab_working, false);
        }

        _buildingController.SetActionStateDeco();

        // This looping effect is attached for every command. CompleteFunc replaces it with its
        // non-loop variant, and a zero-length wall repair detaches it again inside
        // Process_CreateSlider.
        _buildingController.AttachEffect(Recycler.KIND_OBJ._2103_FXT_buildingstateupgrade_01_loop, false, true);

        // Without state info there are no times or labels, so a generic operating slider is shown.
        // The return then skips every later step, each of which reads _buildingStateInfo.
        if (null == _buildingStateInfo)
        {
            Create3DUI(_removeTime, _removeTime, NTextManager.Instance.GetText("UI_BUILDING_MENU_NOW_OPERATION"));
            return;
        }
        else
        {
            Process_CreateSlider();
        }

        // Same third-based split as OnReStart. It runs at start so that OnUpdate's transition for
        // the current third fires on the next frame.
        if (_buildingStateInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.KIND_06_PRODUCTION)
        {
            var totalTime = (_buildingStateInfo.COMPLETETIME - _buildingStateInfo.STARTTIME);
            var curRemainTime = PublicMethod.leftUTCDueDay(_buildingStateInfo.COMPLETETIME);
            if (curRemainTime <= totalTime - totalTime / 3 && totalTime / 3 < curRemainTime)
            {
                subState = 0;
            }
            else if (curRemainTime <= totalTime / 3)
            {
                subState = 1;
            }
            else
            {
                subState = -1;
            }
        }
        else if (_buildingStateInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.KIND_22_REPAIR)
        {
            // Repair commands show the build form; CompleteFunc hides it again for both repair and
            // wall repair.
            _buildingController.VisibleBuildForm(true);
        }

        // Training units start one per spawn-list child, as in the reward-standby state, with the
        // same KIND the slider looks up in ArmyInfo.
        if (_buildingController.BuildingData.kind == 6 && _buildingStateInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.KIND_05_SOLDIERING)
        {
            var trans = TransformExtensionMethods.FindChildRecursive(_buildingController.transform, "DM_WorkUnitSpawn_List");

            if (null != trans)
            {
                for (int i = 0; i < trans.childCount; ++i)
                {
                    var unitTrans = trans.GetChild(i);
                    TerritoryUnit_TrainingUnit.Begin(_buildingStateInfo.KIND, unitTrans, i);
                }
            }
        }
        else if ((_buildingController.BuildingData.kind == 19 && _buildingStateInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.KIND_23_CURE)
            || (_buildingController.BuildingData.kind == 16 && _buildingStateInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.KIND_22_REPAIR))
        {
            // Hospital cure and kind 16 repair hide the head-up dialog.
            _buildingController.ShowHeadupDlg(false);
        }

        UpdateData(_buildingStateInfo._WORK_INFO);



    }

    public override void OnClear()
    {
        base.OnClear();
    }

    /// <summary>
    /// Runs every frame for the life of the state and acts only for production commands with time
    /// left. Once the remaining time reaches 0 the loop only yields, and releasing the effects is
    /// left to CompleteFunc.
    /// </summary>
    public override IEnumerator OnUpdate()
    {
        while (true)
        {
            int RecyclerKind = 0;
            var curRemainTime = PublicMethod.leftUTCDueDay(_buildingStateInfo.COMPLETETIME);
            //여기 처리가 timer에 의존적인 부분이라서 1회성에서 로직체크로 변경
            if (curRemainTime > 0 && _buildingStateInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.KIND_06_PRODUCTION)
            {
                // A tracked ship effect that still exists but has been deactivated in the
                // hierarchy is respawned at the building center; CreateShipBuildEffectObject
                // releases the old instance first.
                if(null != _buildingController.shipBuildEffectObject01 && !_buildingController.shipBuildEffectObject01.activeInHierarchy)
                {
                    CreateShipBuildEffectObject(Recycler.KIND_OBJ._57_FXT_Ship_01);
                }

                if (null != _buildingController.shipBuildEffectObject02 && !_buildingController.shipBuildEffectObject02.activeInHierarchy)
                {
                    CreateShipBuildEffectObject(Recycler.KIND_OBJ._58_FXT_Ship_02);
                }

                // The hull-part recycle kind is resolved from the work info's KIND on every frame,
                // but it is used only for the release in the last third.
                var totalTime = (_buildingStateInfo.COMPLETETIME - _buildingStateInfo.STARTTIME);
                curRemainTime = PublicMethod.leftUTCDueDay(_buildingStateInfo.COMPLETETIME);
                RecyclerKind = ShipInfoDataExtensions.GetShipRecycleKind(Recycler.KIND_OBJ._100_Ship_HullPart, _buildingStateInfo._WORK_INFO.KIND);

                // subState makes each transition fire once. With a 300-second build, the first
                // frame above 200 left spawns effect 01 and sets 0. At 200 or less (above 100), 01
                // is swapped for 02 and subState becomes 1. At 100 or less, 02 and the hull-part
                // object are released, subState becomes 2, and nothing further happens.
                if (curRemainTime <= totalTime - totalTime / 3 && totalTime / 3 < curRemainTime)
                {
                    if (subState == 0)
                    {
                        if (null != _buildingController.shipBuildEffectObject01)
                        {
                            // The phase advances even when the first effect is already gone,
                            // because the release is guarded separately from the subState change.
                            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ._57_FXT_Ship_01, _buildingController.shipBuildEffectObject01);
                            _buildingController.shipBuildEffectObject01 = null;
                        }
                        subState = 1;

                        CreateShipBuildEffectObject(Recycler.KIND_OBJ._58_FXT_Ship_02);
                    }
                }
                else if (curRemainTime <= totalTime / 3)
                {
                    //2구간에서 건조시 이팩트 2미출력 시
                    if (subState == 1)
                    {
                        if (null != _buildingController.shipBuildEffectObject02)
                        {
                            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ._58_FXT_Ship_02, _buildingController.shipBuildEffectObject02);
                            _buildingController.shipBuildEffectObject02 = null;
                        }
                        subState = 2;

                        // Converts the hull-part recycle kind into the id used to release through
                        // RecycleManager; workKind is a field of the base state.
                        workKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.KIND, RecyclerKind);

                        // Released only if the controller holds one; nothing in this class assigns
                        // this slot.
                        if (null != _buildingController.shipBuildEffectObject03)
                        {
                            RecycleManager.Instance.ReleaseInstance(workKind, _buildingController.shipBuildEffectObject03);
                            _buildingController.shipBuildEffectObject03 = null;
                        }
                    }
                }
                else
                {
                    //기본
                    if (subState == -1)
                    {
                        //건조시 이팩트 출력
                        CreateShipBuildEffectObject(Recycler.KIND_OBJ._57_FXT_Ship_01);
                        //먼저 건조
                        subState = 0;
                    }
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// 건조시 이팩트 생성
    /// </summary>
    /// <param name="shipRecyclerEffect"></param>
    public void CreateShipBuildEffectObject(Recycler.KIND_OBJ shipRecyclerEffect)
    {
        // Any existing instance of the requested effect is released first, so repeated calls do
        // not stack live instances; a new one is then spawned at the building's center into the
        // slot matching the requested kind.
        if (shipRecyclerEffect == Recycler.KIND_OBJ._57_FXT_Ship_01)
        {
            if (null != _buildingController.shipBuildEffectObject01)
            {
                FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ._57_FXT_Ship_01, _buildingController.shipBuildEffectObject01);
                _buildingController.shipBuildEffectObject01 = null;
            }
            _buildingController.shipBuildEffectObject01 = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ._57_FXT_Ship_01, _buildingController.GetBuildingCenterDummy());
        }
        else if (shipRecyclerEffect == Recycler.KIND_OBJ._58_FXT_Ship_02)
        {
            if (null != _buildingController.shipBuildEffectObject02)
            {
                FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ._58_FXT_Ship_02, _buildingController.shipBuildEffectObject02);
                _buildingController.shipBuildEffectObject02 = null;
            }
            _buildingController.shipBuildEffectObject02 = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ._58_FXT_Ship_02, _buildingController.GetBuildingCenterDummy());
        }

        //shipCreateAni
        if(null == _buildingController.shipCreateAnimation)
        {
            // The animation controller is fetched from _goBuilding once and cached on the building
            // controller.
            _buildingController.shipCreateAnimation = _buildingController._goBuilding.GetComponent<ShipCreateAniController>();
        }
        // DevLoop is set on every call, including a call with a kind other than the two ship
        // effects, which spawns nothing.
        _buildingController.shipCreateAnimation.SetAniState(ShipCreateAniController.ShipAniState.DevLoop);
    }

    /// <summary>
    /// Ends the command: the base completion runs, the building returns to its normal state,
    /// command-specific effects and objects are released, and the loop effect is replaced last.
    /// </summary>
    public override void CompleteFunc()
    {
        base.CompleteFunc();
        _buildingController.ChangeStateNormal();
        if (_buildingStateInfo != null)
        {
            if (_buildingStateInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.KIND_23_CURE)
            {
                _buildingController.DetachEffect(Recycler.KIND_OBJ._2112_FXT_Lab_working);
            }

            if (_buildingStateInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.KIND_06_PRODUCTION)
            {
                // All three ship objects are released, so none survive a production that finishes
                // in any phase. Each slot is nulled so a later spawn starts fresh.
                if (null != _buildingController.shipBuildEffectObject01)
                {
                    FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ._57_FXT_Ship_01, _buildingController.shipBuildEffectObject01);
                    _buildingController.shipBuildEffectObject01 = null;
                }
                if (null != _buildingController.shipBuildEffectObject02)
                {
                    FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ._58_FXT_Ship_02, _buildingController.shipBuildEffectObject02);
                    _buildingController.shipBuildEffectObject02 = null;
                }
                if (null != _buildingController.shipBuildEffectObject03)
                {
                    // Here workKind comes straight from GetShipRecycleKind, whereas OnUpdate
                    // passes the same value through GetKindValue before releasing.
                    workKind = ShipInfoDataExtensions.GetShipRecycleKind(Recycler.KIND_OBJ._100_Ship_HullPart, _buildingStateInfo._WORK_INFO.KIND);
                    RecycleManager.Instance.ReleaseInstance(workKind, _buildingController.shipBuildEffectObject03);
                    _buildingController.shipBuildEffectObject03 = null;
                }
            }else if(_buildingStateInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.KIND_50_REPAIR_WALL)
            {
                // Both repair kinds hide the build form at completion; OnStart shows it only for
                // KIND_22_REPAIR.
                _buildingController.VisibleBuildForm(false);
            }
            else if (_buildingStateInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.KIND_22_REPAIR)
            {
                _buildingController.VisibleBuildForm(false);
            }
        }
        // Runs whether or not state info exists, so the loop attached in OnStart is removed on
        // every completion.
        _buildingController.DetachEffect(Recycler.KIND_OBJ._2103_FXT_buildingstateupgrade_01_loop);
        _buildingController.AttachEffect(Recycler.KIND_OBJ._2102_FXT_buildingstateupgrade_01, false);

    }

    /// <summary>
    /// Builds the progress slider from STARTTIME and COMPLETETIME. Each listed command type looks
    /// up its data row and labels the slider from it, and a missing row means no slider. Command
    /// types not listed create none.
    /// </summary>
    private void Process_CreateSlider()
    {
        switch ((GameDefine.eCOMMAND_TYPE)_buildingStateInfo.COMMANDTYPE)
        {
            case GameDefine.eCOMMAND_TYPE.KIND_05_SOLDIERING:
                {
                    var tableInfo = Datas.ArmyInfo.Find(_buildingStateInfo.KIND);
                    if (null == tableInfo) break;
                    // Label example: an army row whose Kind is 3 reads "Lv 3 " followed by its
                    // localized Name.
                    Create3DUI(_buildingStateInfo.STARTTIME, _buildingStateInfo.COMPLETETIME, "Lv " + string.Format("{0} ", tableInfo.Kind) + NTextManager.Instance.GetText(tableInfo.Name));
                }
                break;
            case GameDefine.eCOMMAND_TYPE.KIND_01_BUILDING:
                {
                    var tableInfo = Datas.BuildingInfo.Find(_buildingStateInfo.KIND);
                    if (null == tableInfo) break;
                    Create3DUI(_buildingStateInfo.STARTTIME, _buildingStateInfo.COMPLETETIME, "Lv " + string.Format("{0} ", tableInfo.Level) + NTextManager.Instance.GetText(tableInfo.Name));
                }
                break;
            case GameDefine.eCOMMAND_TYPE.KIND_06_PRODUCTION:
                {
                    var tableInfo = Datas.ShipInfo.Find(_buildingStateInfo.KIND);
                    if (null == tableInfo) break;
                    Create3DUI(_buildingStateInfo.STARTTIME, _buildingStateInfo.COMPLETETIME, NTextManager.Instance.GetText(tableInfo.Name));
                }
                break;
            case GameDefine.eCOMMAND_TYPE.KIND_11:
                {
                    var tableInfo = Datas.ItemInfo.Find(_buildingStateInfo.KIND);
                    if (null == tableInfo) break;
                    Create3DUI(_buildingStateInfo.STARTTIME, _buildingStateInfo.COMPLETETIME, NTextManager.Instance.GetText(tableInfo.Name));
                }
                break;
            case GameDefine.eCOMMAND_TYPE.KIND_12_CREATE_ITEM:
                {
                    var tableInfo = Datas.ItemInfo.Find(_buildingStateInfo.KIND);
                    if (null == tableInfo) break;
                    Create3DUI(_buildingStateInfo.STARTTIME, _buildingStateInfo.COMPLETETIME, NTextManager.Instance.GetText(tableInfo.Name));
                }
                break;
            case GameDefine.eCOMMAND_TYPE.KIND_13:
                {
                    // Royal society rows are keyed by KIND plus COUNT cast to short; the UI row
                    // found from that row's Kind supplies the name.
                    var tableInfo = Datas.RoyalsocietyInfo.Find(_buildingStateInfo.KIND, (short)_buildingStateInfo.COUNT);
                    if (null == tableInfo) break;
                    var tableInfo2 = Datas.RoyalsocietyUiInfo.Find(tableInfo.Kind);
                    if (null == tableInfo2) break;
                    Create3DUI(_buildingStateInfo.STARTTIME, _buildingStateInfo.COMPLETETIME, NTextManager.Instance.GetText(tableInfo2.Name));
                }
                break;
            case GameDefine.eCOMMAND_TYPE.KIND_14:
            case GameDefine.eCOMMAND_TYPE.KIND_41:
                {
                    var tempStr = string.Empty;
                    // The suffix wraps the option text, COUNT and the count measure in
                    // parentheses. It is used even when KIND matches no recipe category, which
                    // leaves the suffix as the whole label.
                    var cnctStr = $"({NTextManager.Instance.GetText("UI_COMMON_OPTION")}{_buildingStateInfo.COUNT}{NTextManager.Instance.GetText("MEASURE_COUNT")})";
                    switch (_buildingStateInfo.KIND)
                    {
                        case (int)GameDefine.eRECIPE_CATEGORY.MATERIAL_HEAD:       tempStr = NTextManager.Instance.GetText("UI_WORK_CONDITION_PRODUCT_HEAD");        break;
                        case (int)GameDefine.eRECIPE_CATEGORY.MATERIAL_BODY:       tempStr = NTextManager.Instance.GetText("UI_WORK_CONDITION_PRODUCT_BODY");        break;
                        case (int)GameDefine.eRECIPE_CATEGORY.MATERIAL_HAND:       tempStr = NTextManager.Instance.GetText("UI_WORK_CONDITION_PRODUCT_HAND");        break;
                        case (int)GameDefine.eRECIPE_CATEGORY.MATERIAL_FOOD:       tempStr = NTextManager.Instance.GetText("UI_WORK_CONDITION_PRODUCT_FOOD");        break;
                        case (int)GameDefine.eRECIPE_CATEGORY.MATERIAL_WEAPON:     tempStr = NTextManager.Instance.GetText("UI_WORK_CONDITION_PRODUCT_WEAPON");      break;
                        case (int)GameDefine.eRECIPE_CATEGORY.MATERIAL_ACCESSORY:  tempStr = NTextManager.Instance.GetText("UI_WORK_CONDITION_PRODUCT_ACCESSORY");   break;
                    }
                    Create3DUI(_buildingStateInfo.STARTTIME, _buildingStateInfo.COMPLETETIME, tempStr + cnctStr);
                }
                break;
            case GameDefine.eCOMMAND_TYPE.KIND_22_REPAIR:
                {
                    // The barricade row only gates the slider; the label is a fixed repair text,
                    // and the hospital case below works the same way.
                    var tableInfo = Datas.BuildingInfo.Find((int)GameDefine.eBUILDING_KIND.BARRICADE);
                    if (null == tableInfo) break;
                    Create3DUI(_buildingStateInfo.STARTTIME, _buildingStateInfo.COMPLETETIME, NTextManager.Instance.GetText("UI_BUILDING_MENU_RAMPART_NOW_REPAIR"));
                }
                break;
            case GameDefine.eCOMMAND_TYPE.KIND_23_CURE:
                {
                    var tableInfo = Datas.BuildingInfo.Find((int)GameDefine.eBUILDING_KIND.HOSPITAL);
                    if (null == tableInfo) break;
                    Create3DUI(_buildingStateInfo.STARTTIME, _buildingStateInfo.COMPLETETIME, NTextManager.Instance.GetText("UI_BUILDING_MENU_HOSPITAL_NOW_CURE"));
                }
                break;
            case GameDefine.eCOMMAND_TYPE.KIND_27_CONVERSION:
                {
                    // Unlike the other cases, a missing army row still creates the slider,
                    // formatting the converting text with an empty name.
                    var tableInfo1 = Datas.ArmyInfo.Find(_buildingStateInfo.KIND);
                    var convertingName = string.Empty;
                    if (null == tableInfo1)
                    {
                        convertingName = string.Empty;
                    }
                    else
                    {
                        convertingName = NTextManager.Instance.GetText(tableInfo1.Name);
                    }
                    Create3DUI(_buildingStateInfo.STARTTIME, _buildingStateInfo.COMPLETETIME, string.Format(NTextManager.Instance.GetText("UI_POWCAMP_NOW_CONVERTING"), convertingName));
                }
                break;
            case GameDefine.eCOMMAND_TYPE.KIND_50_REPAIR_WALL:
                {
                    var tableInfo = Datas.BuildingInfo.Find((int)GameDefine.eBUILDING_KIND.WALL);
                    if (null == tableInfo) break;
                    // A wall repair with no duration on a wall building drops the looping effect
                    // from OnStart at once, yet the slider is still created.
                    if (_buildingStateInfo.COMPLETETIME - _buildingStateInfo.STARTTIME <= 0 && null != _buildingController && null != _buildingController.BuildingData && (int)GameDefine.eBUILDING_KIND.WALL == _buildingController.BuildingData.kind)
                    {
                        _buildingController.DetachEffect(Recycler.KIND_OBJ._2103_FXT_buildingstateupgrade_01_loop);
                    }
                    Create3DUI(_buildingStateInfo.STARTTIME, _buildingStateInfo.COMPLETETIME, NTextManager.Instance.GetText("UI_BUILDING_MENU_RAMPART_NOW_REPAIR"));
                }
                break;
        }
    }
}
