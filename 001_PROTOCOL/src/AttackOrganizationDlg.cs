/*
 * Drives the dialog where the player picks the ships, squadrons and army units to send against a
 * map target, from the home territory or a forward-deployed carrier. SetUI is the central rebuild.
 * It resolves the organization table row for the attack mode and loads the last saved selection
 * into an OrgData once. It then rebuilds one of three layouts chosen by mCurPhase: a summary of
 * every unit type, a detail editor for one type, or a one-shot editor. Every click edits
 * CurOrgData for the current departure side and then refreshes the slot rows, the title labels and
 * the bottom bar. CheckAttackable gates departure and may show popups. The departure methods send
 * a FlatBuffers field command, save the selection to a local FlatBuffers file that the next SetUI
 * reads back, and close the dialog.
 */
using UnityEngine;
using System.Collections.Generic;
using GameLogic.BuffEx;
using System.IO;
using Datas;
using ValtaNix;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.GAME.ID;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// Many members are protected or virtual, so a subclass can swap the limits (ShipMax, AirMax,
/// ArmyMaxCount), the cost (GetNeedItemCount), the departure step (OnClick_Sailing) and the grid
/// builders while keeping the phase and selection logic of this class.
/// </summary>
public class AttackOrganizationDlg : UIForm
{
	
	/// <summary>
	/// These values are the keys passed to GetControl, GetGameObject, SetActive and BindEvent. A
	/// control is reached only through its entry here, so renaming an entry changes which UI
	/// element it binds to.
	/// </summary>
	public enum Components
	{
		ScrollView,
		HQ_Selected,
		AC_Selected,
		Tab,
		Btn_Back,
		Btn_HQ,
		Btn_AC,
		AC_Bg,
		Bg_HQ,
		Bg_AC,
		Label_Title,
		Label_Capacity_Number,
		Label_Power,
		Label_Power_Number,
		Label_UseItem,
		Sprite_UseItem,
		Sprite_NotanAttack_UseItem,
		Btn_UseItem,
		Sprite_Plus_Bg,
		Label_NotanAttack_UseNumber,
		Label_Attack_UseNumber,
		FirstPhase,
		FirstUIGrid,
		SecondPhase,
		SecondUIGrid,
		Label_Attack,
		Label_NotanAttack,
		Btn_Attack,
		Btn_Attack_UseItem,
		Btn_NotanAttack,
		Btn_NotanAttack_UseItem,
		Sprite_Attack_UseItem,
		Btn_OK,
		Btn_QuickChoice,
		Bg_Bottom,
		Label_Target,
        Btn_Help,
        Repair_Select,
        Sprite_RepairSelect_bg,
        Sprite_RepairSelect_Check,
	}
	
	/// <summary>
	/// References cached by BindUIControls. Most later UI code reads them without null checks, so
	/// BindUIControls must run before SetUI.
	/// </summary>
	protected GameObject Tab;
	protected GameObject HQ_Selected;
    protected GameObject AC_Selected;
	protected UISprite AC_Bg;
	protected UIButton QuickChoice;
	private UILabel Label_Title;
	private UILabel Label_Capacity;
	protected UILabel Label_Power;
	protected UILabel Label_Power_Num;

	/// <summary>
	/// Assigned in SetUI from GetAttackComponent, not in BindUIControls. SetupBottom recolors it,
	/// so SetupBottom must not run before the first SetUI.
	/// </summary>
	private UIButton Button_Attack;

	private GameObject Go_UseItem;
	private UILabel Label_UseItem;
	private UISprite Sprite_UseItem;
	private UISprite Sprite_NotanAttack_UseItem;
	private UISprite Sprite_Attack_UseItem;
	private GameObject Sprite_Plus_Bg;
	private UILabel Label_NotanAttack_UseNumber;
	private UILabel Label_Attack_UseNumber;
	
	private UITexture Bg_AC;
	private UITexture Bg_HQ;
	
	/// <summary>
	/// The first panel, scroll view and grid hold the slot bar used in the detail and once phases.
	/// The second set holds the summary list or the candidate list. Both live under the FirstPhase
	/// and SecondPhase objects.
	/// </summary>
	private UIPanel firstPanel;
	private UIScrollViewJC firstScrollView;
	private JCUIGrid firstGrid;
	private UIPanel secondPanel;
	private UIScrollViewJC secondScrollView;
	private JCUIGrid secondGrid;
    private UILabel sailingTime;

    /// <summary>
    /// SUMMARY lists every unit type in the second grid and hides the first grid. DETAIL edits one
    /// type, with its slot bar in the first grid and its candidates in the second, and Close
    /// returns to SUMMARY. ONCE uses the detail layout, but Close closes the dialog outright.
    /// </summary>
    public enum ePhase
    {
        PHASE_SUMMARY,
        PHASE_DETAIL,
        PHASE_ONCE,
        PHASE_NORMAL = 3,
    }

    /// <summary>
    /// The working selection, kept per departure side. It stays null until the first SetUI, which
    /// loads the saved selection or creates an empty OrgData, and later SetUI calls reuse the same
    /// object.
    /// </summary>
    protected OrgData mOrgData;
    public OrgData CurOrgData
    {
        get { return mOrgData; }
        set { mOrgData = value; }
    }

    /// <summary>
    /// The request passed to SetUI, kept so phase and side switches can call SetUI again without
    /// the caller.
    /// </summary>
    protected AttackOrganizationData organParam;
    /// <summary>
    /// A clone taken when the detail or once layout is built. OnClick_DetailCancel puts it back
    /// into mOrgData to undo the edits made in that layout.
    /// </summary>
    protected OrgData backOrgData;
    /// <summary>
    /// Target coordinates, copied from organParam on every SetUI. They feed the distance helpers
    /// and the sailing-time request.
    /// </summary>
    private short mTargetX = 0;
    private short mTargetY = 0;

    /// <summary>
    /// Used as the "/max" part of the capacity label and as the ship lodage budget in quick choice.
    /// This class never assigns it, so with its default 0 the FULL_BY_MAX_LODAGE quick choice stops
    /// before the first ship, because the test 0 &gt; 0 fails.
    /// </summary>
    protected long maxAmountCount;

    /// <summary>
    /// The organization table row for the attack mode. SetUI looks it up once and keeps it even if
    /// a later call passes a different mode. Most methods read it without a null check, so they
    /// need SetUI or ClearPrevOrganInfo first.
    /// </summary>
    protected Datas.OrganizationInfoData mDataInfo;

    /// <summary>
    /// Slot rows built by GetSecondGridList in the summary layout, one list per unit type.
    /// SetSlotUI_* indexes these lists by row while the phase is SUMMARY.
    /// </summary>
    protected List<GridItem_Slot> mSummaryShipSlotList = new List<GridItem_Slot>();
    protected List<GridItem_Slot> mSummaryAirSlotList = new List<GridItem_Slot>();
    protected List<GridItem_Slot> mSummaryArmySlotList = new List<GridItem_Slot>();
    /// <summary>
    /// The army description row under the summary army slots. It is assigned only when the army
    /// section is built, and SetSlotUI_Army refreshes it whenever it is non-null.
    /// </summary>
    protected GridItem_AtkOrganSlotDesc mSummaryArmySubDesc;
    /// <summary>
    /// Slot rows of the first grid in the detail and once layouts. They are cleared and refilled by
    /// GetFirstGridList and searched by FindShipSlot and FindAirSlot when a candidate is
    /// unselected.
    /// </summary>
    protected List<GridItem_Slot> mDetailSlotBarList = new List<GridItem_Slot>();
    /// <summary>
    /// The candidate items of the detail list. They are cleared by GetSecondGridList, searched by
    /// the Remove* methods to uncheck entries, and read by the tutorial getters.
    /// </summary>
    protected List<JCGridItem> mDetail_Info = new List<JCGridItem>();
    public DEFINE.GameDefine.eDEPARTURE_SIDE mCurBeginPos = DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD; //출격 지역 : 거점,항공모함
    /// <summary>
    /// Phase switches go only through SetChangeSummaryPhase, SetChangeDetailPhase and
    /// SetChangeOncePhase, and each of them calls SetUI to rebuild.
    /// </summary>
    public ePhase mCurPhase = ePhase.PHASE_SUMMARY;
    public DEFINE.GameDefine.eCOMMON_UNIT_TYPE mCurDetailSlotType;
    /// <summary>
    /// The items instantiated for each grid, kept so ResetGridList can destroy them before the next
    /// rebuild.
    /// </summary>
    private List<JCGridItem> firstItemList;
    private List<JCGridItem> secondItemList;

    /// <summary>
    /// Sends the battle field command for the current side's ships, squadrons and army, then plays
    /// the sailing sound, saves the selection and calls Close. It returns without doing anything if
    /// mDataInfo is null. Close takes the phase into account, so in the detail phase it returns to
    /// the summary instead of closing.
    /// </summary>
    protected void DepartureProcessBattleDefault(DEFINE.GameDefine.eFIELD_MOVE_GOTO moveType, short startX, short startY, short endX, short endY, List<Offset<VECTOR2>> Paths_offset)
    {
        if(mDataInfo == null)
        {
            return;
        }
        // The uid of the current field object's build is sent in the slot where
        // DepartureProcessBattleStrike sends its city kind.
        GameLogic.Field.FieldObjBuilder fieldObjectBuilder = FieldObject.CurFieldObject.foBuild;
        var lFieldObjectUID = fieldObjectBuilder.uid;
        ePACKET_ID send = ePACKET_ID.GS_FIELD_COMMAND_BATTLEUSER_REQ;
        ePACKET_ID recv = ePACKET_ID.GS_FIELD_COMMAND_BATTLEUSER_ACK;
        NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_BATTLEUSER_REQ>(send, recv, delegate()
        {
            // FlatBuffers cannot build nested objects while a table is open, so every vector is
            // created inside the delegate before CreateGS_FIELD_COMMAND_BATTLEUSER_REQ starts the
            // request table.
            var Paths = GS_FIELD_COMMAND_BATTLEUSER_REQ.CreatePathsVector(NFlatBufferBuilder.FBB, Paths_offset.ToArray());
            var ShipIDx = GS_FIELD_COMMAND_BATTLEUSER_REQ.CreateShipIDXVector(NFlatBufferBuilder.FBB, CurOrgData.GetShipIDList(mCurBeginPos).ToArray());
            var SquadronIDx = GS_FIELD_COMMAND_BATTLEUSER_REQ.CreateSquadronIDXVector(NFlatBufferBuilder.FBB, CurOrgData.GetSquadronIDList(mCurBeginPos).ToArray());
            var ArmyFreight = GS_FIELD_COMMAND_BATTLEUSER_REQ.CreateArmyFreightVector(NFlatBufferBuilder.FBB, CurOrgData.GetArmyListOffset(mCurBeginPos).ToArray());
            object sendObject_FS_GET_ORGANIZATION_INFO_REQ = GS_FIELD_COMMAND_BATTLEUSER_REQ.CreateGS_FIELD_COMMAND_BATTLEUSER_REQ(
                NFlatBufferBuilder.FBB, (byte)moveType, ShipIDx, SquadronIDx,
                ArmyFreight,
                startX, startY, endX, endY,
                lFieldObjectUID,
                0,0,0,
                Paths, false,
                (int)mDataInfo.Type,
                NrTSingleton<User>.Instance.IsAutoRepair()
                );

            return sendObject_FS_GET_ORGANIZATION_INFO_REQ;
        }, true);

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_sailing", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1f);

        // Saving happens after the send and before Close, so the next opening of the dialog for
        // the same group restores this selection.
        SavePrevOrganInfo();
        Close();
    }

    /// <summary>
    /// Same flow as DepartureProcessBattleDefault, except that iCityKind goes in the slot where the
    /// default version sends the field object uid, and no field object is read.
    /// </summary>
    protected void DepartureProcessBattleStrike(DEFINE.GameDefine.eFIELD_MOVE_GOTO moveType, short startX, short startY, short endX, short endY, List<Offset<VECTOR2>> Paths_offset, int iCityKind)
    {
        if (mDataInfo == null)
        {
            return;
        }
        ePACKET_ID send = ePACKET_ID.GS_FIELD_COMMAND_BATTLEUSER_REQ;
        ePACKET_ID recv = ePACKET_ID.GS_FIELD_COMMAND_BATTLEUSER_ACK;
        NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_BATTLEUSER_REQ>(send, recv, delegate()
        {
            var Paths = GS_FIELD_COMMAND_BATTLEUSER_REQ.CreatePathsVector(NFlatBufferBuilder.FBB, Paths_offset.ToArray());
            var ShipIDx = GS_FIELD_COMMAND_BATTLEUSER_REQ.CreateShipIDXVector(NFlatBufferBuilder.FBB, CurOrgData.GetShipIDList(mCurBeginPos).ToArray());
            var SquadronIDx = GS_FIELD_COMMAND_BATTLEUSER_REQ.CreateSquadronIDXVector(NFlatBufferBuilder.FBB, CurOrgData.GetSquadronIDList(mCurBeginPos).ToArray());
            var ArmyFreight = GS_FIELD_COMMAND_BATTLEUSER_REQ.CreateArmyFreightVector(NFlatBufferBuilder.FBB, CurOrgData.GetArmyListOffset(mCurBeginPos).ToArray());
            object sendObject_FS_GET_ORGANIZATION_INFO_REQ = GS_FIELD_COMMAND_BATTLEUSER_REQ.CreateGS_FIELD_COMMAND_BATTLEUSER_REQ(
                NFlatBufferBuilder.FBB, (byte)moveType, ShipIDx, SquadronIDx,
                ArmyFreight,
                startX,
                startY,
                endX,
                endY,
                iCityKind,
                0,0,0,
                Paths, false,
                (int)mDataInfo.Type,
                NrTSingleton<User>.Instance.IsAutoRepair()
                );

            return sendObject_FS_GET_ORGANIZATION_INFO_REQ;
        }, true);

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_sailing", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1f);

        SavePrevOrganInfo();
        Close();
    }

    /// <summary>
    /// Binds cached references from the Components keys. FirstPhase and SecondPhase each supply
    /// both a UIPanel and a UIScrollViewJC from the same object, and the attack button is left for
    /// SetUI to pick.
    /// </summary>
    public override void BindUIControls()
	{
		base.BindUIControls();
		
		BindControl<Components>();

		HQ_Selected = GetGameObject(Components.HQ_Selected);
		AC_Selected = GetGameObject(Components.AC_Selected);
		Tab = GetGameObject(Components.Tab);
		
		firstPanel = GetControl<UIPanel>(Components.FirstPhase);
		firstScrollView = GetControl<UIScrollViewJC>(Components.FirstPhase);
		firstGrid = GetControl<JCUIGrid>(Components.FirstUIGrid);
		secondPanel = GetControl<UIPanel>(Components.SecondPhase);
		secondScrollView = GetControl<UIScrollViewJC>(Components.SecondPhase);
		secondGrid = GetControl<JCUIGrid>(Components.SecondUIGrid);
		Label_Title = GetControl<UILabel>(Components.Label_Title);
		Label_Capacity = GetControl<UILabel>(Components.Label_Capacity_Number);
		Label_Power = GetControl<UILabel>(Components.Label_Power);
		Label_Power_Num = GetControl<UILabel>(Components.Label_Power_Number);
		
		Label_UseItem = GetControl<UILabel>(Components.Label_UseItem);
		Go_UseItem = GetGameObject(Components.Btn_UseItem);
		Sprite_Plus_Bg = GetGameObject(Components.Sprite_Plus_Bg);
		Sprite_UseItem = GetControl<UISprite>(Components.Sprite_UseItem);
		Sprite_NotanAttack_UseItem = GetControl<UISprite>(Components.Sprite_NotanAttack_UseItem);
		Sprite_Attack_UseItem = GetControl<UISprite>(Components.Sprite_Attack_UseItem);
		
		Label_Attack_UseNumber = GetControl<UILabel>(Components.Label_Attack_UseNumber);
		Label_NotanAttack_UseNumber = GetControl<UILabel>(Components.Label_NotanAttack_UseNumber);
		
		AC_Bg = GetControl<UISprite>(Components.AC_Bg);

        Bg_AC = GetControl<UITexture>(Components.Bg_AC);
        Bg_HQ = GetControl<UITexture>(Components.Bg_HQ);

        QuickChoice = GetControl<UIButton>(Components.Btn_QuickChoice);

    }

    //================================================================================ UI 연결

    public override void BindUIEvents()
	{
		// All four attack-style buttons route to OnClick_Attack, so whichever variant SetupBottom
		// shows runs the same CheckAttackable path.
		base.BindUIEvents();
		
		BindEvent<UIButton>(Components.Btn_Back, OnClick_Return);		// 닫기(취소)
		
		BindEvent<UIButton>(Components.Btn_HQ, OnClick_FromTerritory);	// 거점 출격
		BindEvent<UIButton>(Components.Btn_AC, OnClick_FromCarrier);		// 항모 출격
		// Only the stamina case of OnClick_AddUserItem does anything, opening the stamina purchase
		// dialog.
		BindEvent<UIButton>(Components.Btn_UseItem, OnClick_AddUserItem);	// 스태미너 구매
		BindEvent<UIButton>(Components.Btn_QuickChoice, OnClick_QuickChoiceAll);	// 빠른 편성
		BindEvent<UIButton>(Components.Btn_Attack, OnClick_Attack);				//출격
		BindEvent<UIButton>(Components.Btn_Attack_UseItem, OnClick_Attack);
		BindEvent<UIButton>(Components.Btn_NotanAttack, OnClick_Attack);
		BindEvent<UIButton>(Components.Btn_NotanAttack_UseItem, OnClick_Attack);

		BindEvent<UIButton>(Components.Btn_OK, OnClick_DetailOK);

        //자동수리 추가.
        BindEvent<UIButton>(Components.Sprite_RepairSelect_bg, OnClick_AutoRepair);
    }

    /// <summary>
    /// Left empty so the base call with the default index binds nothing. SetupHelp calls
    /// base.BindHelp itself with an index chosen by attack mode.
    /// </summary>
    protected override void BindHelp(int index = 1)
    {

    }

    public override void Open()
	{
        // The form name is set to the type name, and OnClick_QuickChoiceAll passes it to the
        // tutorial manager as the dialog key.
        name = this.GetType().Name;

        base.Open();

		UIFormManager.Instance.FindUIForm<AttackOrganizationDlg>(string.Empty);

        // Loads the prefab set that every grid builder instantiates from. Grids can only be built
        // after Open has run.
        sAsset = SAssetAttackOrgan.Load();
	}
	
	public override string DlgName()
	{
		return "AttackOrganizationDlg";
	}

    /// <summary>
    /// Writes the ETA label and appends speed-buff text only when the time is positive and
    /// mDataInfo is set. Buff kind 4501 is used for the modes IsStrike accepts and 5000 for all
    /// others; for example ATTACK_AIRSTRIKE takes 4501 with shallows and strike situations from
    /// ConvertToCondition. A time of 0 shows the bare ETA text.
    /// </summary>
    public virtual void SetSailingTime(long sailingTime)
    {
        string strBuff = string.Empty;
        if (sailingTime > 0)
        {
            if (mDataInfo != null)
            {
                int buffKind = IsStrike(mDataInfo.Type) ? 4501 : 5000;
                strBuff = PublicUIMethod.GetSpeedBuffString(buffKind, ConvertToCondition(mDataInfo.Type));
            }
        }

        string message = string.Format(NTextManager.Instance.GetText("UI_ORGANIZATION_ETA"), PublicMethod.TimeToString(sailingTime));
        SetText(Components.Label_Target, message + strBuff);
    }

    /// <summary>
    /// Hides the target/ETA label and pulls the bottom background's top anchor to an absolute 160,
    /// which shrinks the area the label occupied.
    /// </summary>
    protected void DisableSailingTime()
    {
        GetControl<UIWidget>(Components.Bg_Bottom).topAnchor.absolute = 160;
        SetActive(Components.Label_Target, false);
    }
	
	/// <summary>
	/// Close depends on the phase. From DETAIL it only returns to the summary, from ONCE it closes
	/// outright through the owner, and otherwise the base close runs.
	/// </summary>
	public override void Close()
	{
		if (mCurPhase == ePhase.PHASE_DETAIL)
		{
			SetChangeSummaryPhase();
		}
        else if (mCurPhase == ePhase.PHASE_ONCE)
        {
            CloseForce();
        }
		else
		{
			base.Close();
		}
	}

    /// <summary>
    /// Closes through the owner directly, skipping the phase handling in Close, so it also works in
    /// the detail and once phases.
    /// </summary>
    protected void CloseForce()
    {
        Owner.__uiForm_close(this, null);
    }

    //================================================================================ 외부 함수

    protected virtual long GetNeedItemCount()
    {
        // Only sack-point modes cost something here: the amount comes from the user's sack rule at
        // the current field object's level. Every other mode returns 0 unless a subclass overrides
        // this. So in the base class a STAMINA comparison is 0 against current stamina, and
        // STRIKE_ITEM always meets its needPoint <= 0 test.
        if (mDataInfo.UsePoint == Datas.eUSE_ORGAN_POINT.SACK)
        {
            long uiCurrentSackPoint = NrTSingleton<User>.Instance.GetConsumeSackPoint(FieldObject.CurFieldObject.foBuild.level);
            return uiCurrentSackPoint;
        }
        return 0;
    }

	/// <summary>
	/// 출격 가능한 조건인지 확인
	/// </summary>
	/// <returns></returns>
	public virtual bool CheckAttackable(bool showPopup)
	{
        // The checks run in a fixed order and return false at the first failure: fleet limit,
        // required unit kinds, the dock-unit tutorial, a non-empty selection, the point cost, and
        // then the repair prompt. With showPopup false no dialogs open and the repair check is
        // skipped, which is how SetupBottom uses it to color the button.
        long needPoint = GetNeedItemCount();

        //선단편성 부분 확인.
        if(mDataInfo.Type != Datas.eATTACK_MODE.ATTACK_STRIKE_TERRITORY)
        {
            // The fleet production limit is not checked for ATTACK_STRIKE_TERRITORY.
            if (NrTSingleton<User>.Instance.CanCreateFleet() == false)
            {
                if (showPopup == true)
                {
                    MessageBoxDlg.Open_LackFleet();//선단생산제한.
                }
                return false;
            }
        }

        // A positive ShipForce makes ships mandatory: an empty ship list for the current side
        // fails even if squadrons or army are chosen. AirForce and GroundForce below work the same
        // way for squadrons and army.
        if (mDataInfo.ShipForce > 0 && mOrgData.GetShipList(mCurBeginPos).Count <= 0)
        {
            if (showPopup)
            {
                PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
                if (showPopup && dlg)
                {
                    dlg.Set(NTextManager.Instance.GetText("ERROR_SAILING_NOT_SELECTED_SHIP"), "Round_Alarm"
                        , UICom_AlarmInfo.ALARM_TYPE.NONE
                        , "Atlas_Common"
                        , string.Empty
                        );
                }
            }
			return false;
		}
		if (mDataInfo.AirForce > 0 && mOrgData.GetSquadronList(mCurBeginPos).Count <= 0)
		{
            if (showPopup)
            {
                PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
                if (dlg)
                {
                    dlg.Set(NTextManager.Instance.GetText("ERROR_SQUADRON_NO_AIRCRAFT"), "Round_Alarm"
                        , UICom_AlarmInfo.ALARM_TYPE.NONE
                        , "Atlas_Common"
                        , string.Empty
                        );
                }
            }
			return false;
		}
		if (mDataInfo.GroundForce > 0 && mOrgData.GetArmyList(mCurBeginPos).Count <= 0)
		{
            if (showPopup)
            {
                PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
                if (dlg)
                {
                    dlg.Set(NTextManager.Instance.GetText("ERROR_NO_ARMY"), "Round_Alarm"
                        , UICom_AlarmInfo.ALARM_TYPE.NONE
                        , "Atlas_Common"
                        , string.Empty
                        );
                }
            }
			return false;
        }

        //도크칸에 배치되 군함을 가지고만 출격하려 하면 튜토리얼 나옴
        if (mDataInfo.Type == Datas.eATTACK_MODE.ATTACK_STRIKE_TERRITORY)
        {
            if (IsTerritoryUnit() && Warning==false)
            {
                Warning = true;
                TutorialGuide guide = new TutorialGuide((int)TutorialGuide.TutorialKind.TUTORIAL_88, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.NO_COMPLETE);

                TutorialStep_MarigoldTalk Step_MarigoldTalk = new TutorialStep_MarigoldTalk(true, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0f, true, false);
                Step_MarigoldTalk._backSprite = true;
                Step_MarigoldTalk._hideLayer = false;

                Step_MarigoldTalk.AddScript(NTextManager.Instance.GetText("NOTICE_CARRIER_WITH_DOCK_UNIT"));

                guide.AddStep(Step_MarigoldTalk);

                NrTSingleton<TutorialManager>.Instance.Add(guide.Kind, guide);
                NrTSingleton<TutorialManager>.Instance.ForceStartTutorial(guide.Kind);

            }
        }

        // If nothing is selected for the current side the check fails silently, with no popup.
        if (CurOrgData.AnySelect(mCurBeginPos) == false)
            return false;

        switch (mDataInfo.UsePoint)
        {
            // Not enough stamina offers a shop button that opens the stamina purchase dialog and a
            // cancel button.
            case eUSE_ORGAN_POINT.STAMINA:
                long requireStamina = needPoint;
                int curStamina = NrTSingleton<User>.Instance.LORD.GetStamina();
                if (requireStamina > curStamina)
                {
                    if (showPopup)
                    {
                        MessageBoxDlg dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
                        if (dlg != null)
                        {
                            dlg.Set(
                                NTextManager.Instance.GetText("UI_COMMON_WARNING"),
                                NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_STAMINA"),
                                NTextManager.Instance.GetText("UI_SHOP_BUTTON_ENTER_SHOP"),
                                OpenStaminaDlg,
                                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"),
                                null,
                                MessageBoxDlg.DlgTypeFlag.None,
                                null
                           );
                            dlg.Open();
                        }
                    }
                    return false;
                }
                break;
            // Not enough sack points shows a warning whose confirm button still runs the repair
            // check and then OnClick_Sailing. The player can accept the shortfall and depart from
            // that popup, while this call itself returns false.
            case eUSE_ORGAN_POINT.SACK:
                long requireSackPoint = needPoint;
                int curSackPoint = NrTSingleton<User>.Instance.LORD.GetSack();
                if (requireSackPoint > curSackPoint)
                {
                    if (showPopup)
                    {
                        MessageBoxDlg dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
                        if (dlg != null)
                        {
                            dlg.Set(
                                NTextManager.Instance.GetText("UI_COMMON_WARNING"),
                                NTextManager.Instance.GetText("UI_LORD_PLUNDER_EMPTY_POINT_CONFIRM_MESSAGE"),
                                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                                () => { if (IsAbleUnitRepair()) OnClick_Sailing(); },
                                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"),
                                null,
                                MessageBoxDlg.DlgTypeFlag.None,
                                null
                           );
                            dlg.Open();
                        }
                    }
                    return false;
                }
                break;
            // Fails only when the check is interactive, the forward deployment is not free and
            // needPoint is not positive. With showPopup false this case always passes.
            case eUSE_ORGAN_POINT.STRIKE_ITEM:
                if ((ForwardDeploy.IsFreeForwardDeploy() == false) && (needPoint <= 0) && (showPopup == true))
                {
                    PopUpAlarmDlg show_dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
                    if (show_dlg)
                    {
                        show_dlg.Set(NTextManager.Instance.GetText("ERROR_NO_ASSAULT_ITEM"), "Round_Alarm"
                            , UICom_AlarmInfo.ALARM_TYPE.NONE
                            , "Atlas_Common"
                            , string.Empty
                            );
                    }

                    return false;
                }
                break;
        }

        // The repair check runs only for an interactive attempt because it opens its own message
        // box. A false result means that box now decides whether to repair or sail.
        if (showPopup == true)
            return IsAbleUnitRepair();

        return true;
    }

    /// <summary>
    /// When CheckRepairUnit reports a damaged unit, a two-button box opens and the method returns
    /// false. The repair button seeds DepartureRepairData with the selection, the side and
    /// UpdateUI, so the form rebuilds after repair, and then opens RepairDlg on the reported list.
    /// The other button calls OnClick_Sailing and departs as is. It returns true only when nothing
    /// needs repair.
    /// </summary>
    private bool IsAbleUnitRepair()
    {
        var RepairUnitKind = CheckRepairUnit();
        
        if (RepairUnitKind != BaseGridDlg.ShowState.NONE)
        {
            var MessageBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
            string strMessage = NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_SAIL");
            string strLeftMessage = NTextManager.Instance.GetText("UI_LAUNCH_REPAIR");
            var DlgType = MessageBoxDlg.DlgTypeFlag.NoButtonRed;

            MessageBox.Set(strMessage, strLeftMessage, NTextManager.Instance.GetText("UI_HEADQUATER_POPUP_BUTTON_REPAIR"),
                () => 
                {
                    var RepairDlg = UIFormManager.Instance.GetUIForm<RepairDlg>();
                    if (RepairDlg != null)
                    {
                        NrTSingleton<DepartureRepairData>.Instance.SetData(mOrgData,mCurBeginPos, UpdateUI);
                        RepairDlg.Open();
                        RepairDlg.OpenRepairList(RepairUnitKind);
                    }
                }, NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_SAIL"), () => { OnClick_Sailing(); }, DlgType, null);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Entry point for opening the organization flow. A null request or mode NONE is ignored.
    /// Without an active forward deployment, while the carrier is moving, or for
    /// ATTACK_RAID_SELECTDONE, the handler is called at once with the FIELD side. Otherwise a popup
    /// opens so the player can choose the side first.
    /// </summary>
    internal static void OpenUI(AttackOrganizationPopupDlg.OrganPopupHandler handler, AttackOrganizationData data)
    {
        if (data == null || data.AttackMode == eATTACK_MODE.NONE)
        {
            return;
        }

        if( NrTSingleton<Territory>.Instance.IsForwardDeploying() == false
            || NrTSingleton<Territory>.Instance.IsForwardMoving() == true
            || data.AttackMode == eATTACK_MODE.ATTACK_RAID_SELECTDONE )
        {
            handler(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD, data);
            return;
        }

        AttackOrganizationPopupDlg dlg =
            UIFormManager.Instance.OpenUIForm<AttackOrganizationPopupDlg>("AttackOrganizationPopupDlg", "UI Root");
        if (dlg)
        {
            dlg.SetOrganization(handler, data);
        }
    }

    /// <summary>
    /// Tears down the items of both grids before a rebuild. Army detail items are unhooked first so
    /// a destroyed item cannot call OnClick_DetailArmy. Each object is detached before Destroy
    /// because Unity destroys at the end of the frame, and the grid would otherwise still count it
    /// while positioning the new items.
    /// </summary>
    protected virtual void ResetGridList(OrgData orgData, Datas.OrganizationInfoData dataInfo)
    {
        for (int i = 0; i < mDetail_Info.Count; i++)
        {
            if (mDetail_Info[i] is GridItem_DetailRand)
            {
                var ItemRand = mDetail_Info[i] as GridItem_DetailRand;
                ItemRand.OnUpdateDetail -= OnClick_DetailArmy;
            }
        }

		if (firstItemList != null)
		{
			for(int i = 0; i < firstItemList.Count; i++)
			{
				firstItemList[i].transform.SetParent(null);
				Destroy(firstItemList[i].gameObject);
			}
			firstItemList.Clear();
		}
		if (secondItemList != null)
		{
			for(int i = 0; i < secondItemList.Count; i++)
			{
				secondItemList[i].transform.SetParent(null);
				Destroy(secondItemList[i].gameObject);
			}
			secondItemList.Clear();
		}
	}

    /// <summary>
    /// Builds the first-grid slot bar, but only in the detail and once phases; otherwise it returns
    /// an empty list. The bar is a subtitle with the available count, the slot rows for
    /// mCurDetailSlotType, and a 50-unit spacer. Each row holds up to 5 slots, so the row count is
    /// (max-1)/5+1: a maximum of 12 gives rows 0 to 2, and a maximum of 0 still gives one row
    /// because C# integer division truncates -1/5 to 0.
    /// </summary>
    protected virtual List<JCGridItem> GetFirstGridList(OrgData orgData, Datas.OrganizationInfoData dataInfo)
    {
        List<JCGridItem> itemList = new List<JCGridItem>();

        mDetailSlotBarList.Clear();

        if (mCurPhase == ePhase.PHASE_DETAIL || mCurPhase == AttackOrganizationDlg.ePhase.PHASE_ONCE)
        {
            switch (mCurDetailSlotType)
            {
                case DEFINE.GameDefine.eCOMMON_UNIT_TYPE.SHIP:
                    int shipTotalCount = NrTSingleton<User>.Instance.GetOrganShipList(mCurBeginPos, mDataInfo).Count;
                    itemList.Add(AddFirstGrid(sAsset.Attack_Subtitle, new GridItem_AtkOrganTitleData(NTextManager.Instance.GetText("UI_TITLE_WARSHIP"), shipTotalCount.ToString())));

                    for (int i = 0; i <= (ShipMax() - 1) / 5; i++)
                    {
                        // A slot is marked required only in the once phase when the table's
                        // ShipForce is exactly 1. In the detail phase it is always 0.
                        sbyte required = (mCurPhase == ePhase.PHASE_ONCE && mDataInfo.ShipForce == 1) ? (sbyte)1 : (sbyte)0;
                        GridItem_ExShipData data = new GridItem_ExShipData(i, ShipMax(), required, orgData.GetShipList(mCurBeginPos), shipTotalCount);
                        GridItem_Slot slot = AddFirstGrid<GridItem_Slot>(sAsset.Attack_Slot, data);
                        slot.OnClickShipEvent += OnClick_SlotEventShip;
                        itemList.Add(slot);
                        mDetailSlotBarList.Add(slot);
                    }
                    break;
                case DEFINE.GameDefine.eCOMMON_UNIT_TYPE.AIR:
                    // The squadron count uses the distance from the current side. It is forced to
                    // 0 during the empire air-strike quest in air-strike mode, so range no longer
                    // filters the count.
                    int distance = GetTargetDistance(mTargetX, mTargetY);
                    if(dataInfo.Type == eATTACK_MODE.ATTACK_AIRSTRIKE && NrTSingleton<User>.Instance.CheckEmpireAirStrikeQuest())
                    {
                        distance = 0;
                    }
                    int airTotalCount = NrTSingleton<User>.Instance.GetOrganSquadronList(mCurBeginPos,mDataInfo, distance, organParam.rallyDistance).Count;
                    itemList.Add(AddFirstGrid(sAsset.Attack_Subtitle, new GridItem_AtkOrganTitleData(NTextManager.Instance.GetText("UI_TITLE_SQUADRON"), airTotalCount.ToString())));

                    for (int i = 0; i <= (AirMax() - 1) / 5; i++)
                    {
                        sbyte required = (mCurPhase == ePhase.PHASE_ONCE && mDataInfo.AirForce == 1) ? (sbyte)1 : (sbyte)0;
                        GridItem_Slot slot = AddFirstGrid<GridItem_Slot>(sAsset.Attack_Slot, new GridItem_ExAirData(i, AirMax(), required, orgData.GetSquadronList(mCurBeginPos), mDataInfo.Type == eATTACK_MODE.ATTACK_STRIKE_TERRITORY, airTotalCount, false));
                        slot.OnClickAirEvent += OnClick_SlotEventAir;
                        itemList.Add(slot);
                        mDetailSlotBarList.Add(slot);
                    }
                    break;
                case DEFINE.GameDefine.eCOMMON_UNIT_TYPE.ARMY:
                    // The army subtitle shows the total number of soldiers, summed over the counts
                    // of every kind the side holds.
                    List<KeyValuePair<int, int>> armyList = NrTSingleton<User>.Instance.GetOrganArmyList(mCurBeginPos);
                    long armyTotalCount = 0;
                    foreach (KeyValuePair<int, int> pair in armyList)
                    {
                        armyTotalCount += pair.Value;
                    }

                    itemList.Add(AddFirstGrid(sAsset.Attack_Subtitle, new GridItem_AtkOrganTitleData(NTextManager.Instance.GetText("UI_TITLE_ARMY"), string.Format("{0}", armyTotalCount))));

                    for (int i = 0; i <= (dataInfo.GroundMax - 1) / 5; i++)
                    {
                        sbyte required = (mCurPhase == ePhase.PHASE_ONCE && mDataInfo.GroundForce == 1) ? (sbyte)1 : (sbyte)0;
                        GridItem_Slot slot = AddFirstGrid<GridItem_Slot>(sAsset.Attack_Slot, new GridItem_ExArmyData(i, dataInfo.GroundMax, required, orgData.GetArmyList(mCurBeginPos), armyList.Count));
                        slot.OnClickArmyEvent += OnClick_SlotEventArmy;
                        itemList.Add(slot);
                        mDetailSlotBarList.Add(slot);
                    }

                    break;
            }
            itemList.Add(AddFirstGrid(sAsset.Attack_Line, new GridItem_EmptyData(50f)));
        }

        return itemList;
    }

    /// <summary>
    /// Builds the second grid. In the summary phase, each unit type with a positive maximum gets a
    /// subtitle, its slot rows and an edit button, with spacer lines between types. In the other
    /// phases it delegates to the candidate list builder for mCurDetailSlotType. All lists indexed
    /// later by SetSlotUI_* and Remove* are cleared here first.
    /// </summary>
    protected virtual List<JCGridItem> GetSecondGridList(OrgData orgData, Datas.OrganizationInfoData dataInfo)
    {
		List<JCGridItem> itemList = new List<JCGridItem>();
        
		mDetail_Info.Clear();
        mSummaryShipSlotList.Clear();
        mSummaryAirSlotList.Clear();
        mSummaryArmySlotList.Clear();

        if (mCurPhase == ePhase.PHASE_SUMMARY)
        {
            if (ShipMax() > 0)
            {
                int shipTotalCount = NrTSingleton<User>.Instance.GetOrganShipList(mCurBeginPos, mDataInfo).Count;
                itemList.Add(AddSecondGrid(sAsset.Attack_Subtitle, new GridItem_AtkOrganTitleData(NTextManager.Instance.GetText("UI_TITLE_WARSHIP"), shipTotalCount.ToString())));

                for (int i = 0; i <= (ShipMax() - 1)/5 ; i++)
                {
                    GridItem_ExShipData data = new GridItem_ExShipData(i,ShipMax(), dataInfo.ShipForce, orgData.GetShipList(mCurBeginPos), shipTotalCount);
                    GridItem_Slot slot = AddSecondGrid<GridItem_Slot>(sAsset.Attack_Slot, data);
                    slot.OnClickShipEvent += OnClick_SlotEventShip;
                    itemList.Add(slot);
                    mSummaryShipSlotList.Add(slot);
                }

                // The edit button binds OnClick_Edit by its name through an NGUI EventDelegate,
                // with the unit type as its one parameter. Renaming that private method breaks the
                // button without a compile error.
                EventDelegate onEditDelegate = new EventDelegate(this, "OnClick_Edit");
                var param = new EventDelegate.Parameter();
                param.value = DEFINE.GameDefine.eCOMMON_UNIT_TYPE.SHIP;
                onEditDelegate.parameters[0] = param;
                GridItem_EditBtn.Data editBtnData = new GridItem_EditBtn.Data(onEditDelegate, NTextManager.Instance.GetText("UNIT_ORGANIZATION_SHIP"));
                itemList.Add(AddSecondGrid(sAsset.Attack_EditBtn, editBtnData));
            }
            
            if(AirMax() > 0)
            {
                itemList.Add(AddSecondGrid(sAsset.Attack_Line, new GridItem_EmptyData(40f)));

                int distance = GetTargetDistance(mTargetX, mTargetY);                                
                // The subtitle count applies the target distance and rally distance, but the
                // disable check below uses the unfiltered list. So range is tested only when the
                // side holds any squadron at all.
                int airTotalCount = NrTSingleton<User>.Instance.GetOrganSquadronList(mCurBeginPos, mDataInfo, distance, organParam.rallyDistance).Count;
                itemList.Add(AddSecondGrid(sAsset.Attack_Subtitle, new GridItem_AtkOrganTitleData(NTextManager.Instance.GetText("UI_TITLE_SQUADRON"), airTotalCount.ToString())));
                
                // When the target is out of strike range from the current side, the air slots are
                // built without click handlers and the edit button is disabled.
                // ATTACK_STRIKE_TERRITORY never disables them.
                bool disable = false;
                List<Squadron> squadronList = NrTSingleton<User>.Instance.GetOrganSquadronList(mCurBeginPos, mDataInfo,0f,0f);
                if (squadronList.Count > 0)
                {
                    if(mDataInfo.Type == Datas.eATTACK_MODE.ATTACK_STRIKE_TERRITORY)
                    {
                        disable = false;
                    }
                    else if(mCurBeginPos == DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER)
                    {
                        disable = !NrTSingleton<User>.Instance.CheckStrikeRangeFromCarrier(new Vector3((float)mTargetX,0f,(float)mTargetY),organParam.rallyDistance);
                    }else
                    {
                        disable = !NrTSingleton<User>.Instance.CheckStrikeRange(new Vector3(mTargetX, 0f, mTargetY), organParam.rallyDistance);
                    }
                }
                for (int i = 0; i <= (AirMax() - 1) / 5; i++)
                {
                    GridItem_Slot slot = AddSecondGrid<GridItem_Slot>(sAsset.Attack_Slot, new GridItem_ExAirData(i, AirMax(), dataInfo.AirForce, orgData.GetSquadronList(mCurBeginPos), mDataInfo.Type == eATTACK_MODE.ATTACK_STRIKE_TERRITORY, airTotalCount, disable));
                    if (!disable)
                    {
                        slot.OnClickAirEvent += OnClick_SlotEventAir;
                    }
                    itemList.Add(slot);
                    mSummaryAirSlotList.Add(slot);
                }

                EventDelegate onEditDelegate = new EventDelegate(this, "OnClick_Edit");
                var param = new EventDelegate.Parameter();
                param.value = DEFINE.GameDefine.eCOMMON_UNIT_TYPE.AIR;
                onEditDelegate.parameters[0] = param;
                GridItem_EditBtn.Data editBtnData = new GridItem_EditBtn.Data(onEditDelegate, NTextManager.Instance.GetText("UNIT_ORGANIZATION_AIRCRAFT"));
                if(disable)
                {
                    editBtnData.enableButton = false;
                }
                
                itemList.Add(AddSecondGrid(sAsset.Attack_EditBtn, editBtnData));
            }

			if(mDataInfo.GroundMax > 0)
			{
                itemList.Add(AddSecondGrid(sAsset.Attack_Line, new GridItem_EmptyData(40f)));

                List<KeyValuePair<int, int>> armyList = NrTSingleton<User>.Instance.GetOrganArmyList(mCurBeginPos);
                long armyTotalCount = 0;
                foreach (KeyValuePair<int, int> pair in armyList)
                {
                    armyTotalCount += pair.Value;
                }

                GridItem_AtkOrganTitle subTitle = AddSecondGrid<GridItem_AtkOrganTitle>(sAsset.Attack_Subtitle, new GridItem_AtkOrganTitleData(NTextManager.Instance.GetText("UI_TITLE_ARMY"), string.Format("{0}", armyTotalCount)));
                itemList.Add(subTitle);

                for (int i = 0; i <= (dataInfo.GroundMax - 1) / 5; i++)
                {
                    GridItem_Slot slot = AddSecondGrid<GridItem_Slot>(sAsset.Attack_Slot, new GridItem_ExArmyData(i,dataInfo.GroundMax,dataInfo.GroundForce,orgData.GetArmyList(mCurBeginPos),armyList.Count));
                    slot.OnClickArmyEvent += OnClick_SlotEventArmy;
                    itemList.Add(slot);
                    mSummaryArmySlotList.Add(slot);
                }

                // The description row compares the chosen army against ArmyMaxCount. It is kept in
                // a field so SetSlotUI_Army can refresh it after each army edit.
                mSummaryArmySubDesc = AddSecondGrid(sAsset.Attack_SlotDesc, new GridItem_AtkOrganSlotDescData("UNIT", mCurBeginPos, orgData.GetArmyList(mCurBeginPos), ArmyMaxCount())) as GridItem_AtkOrganSlotDesc;
                itemList.Add(mSummaryArmySubDesc);

                EventDelegate onEditDelegate = new EventDelegate(this, "OnClick_Edit");
                var param = new EventDelegate.Parameter();
                param.value = DEFINE.GameDefine.eCOMMON_UNIT_TYPE.ARMY;
                onEditDelegate.parameters[0] = param;
                GridItem_EditBtn.Data editBtnData = new GridItem_EditBtn.Data(onEditDelegate, NTextManager.Instance.GetText("UNIT_ORGANIZATION_ARMY"));
                itemList.Add(AddSecondGrid(sAsset.Attack_EditBtn, editBtnData));
			}
			
		}
		else
        {
            switch (mCurDetailSlotType)
            {
                case DEFINE.GameDefine.eCOMMON_UNIT_TYPE.SHIP:
                    itemList = GetSecondGridDetailList_Ship(orgData, dataInfo);
					break;
				case DEFINE.GameDefine.eCOMMON_UNIT_TYPE.AIR:
					itemList = GetSecondGridDetailList_Air(orgData, dataInfo);
					break;
				case DEFINE.GameDefine.eCOMMON_UNIT_TYPE.ARMY:
					itemList = GetSecondGridDetailList_Army(orgData, dataInfo);
					break;
			}
		}

		return itemList;
	}

    /// <summary>
    /// Refreshes the title, the point labels, the battle power and the capacity. The capacity reads
    /// "current/max" for the two FULL_BY_MAX quick types, for example 1200 lodage against a max of
    /// 3000 gives "1200/3000". Other types show only the thousand-separated current capacity.
    /// </summary>
    protected virtual void SetupTitle(OrgData orgData, Datas.OrganizationInfoData mDataInfo)
    {
        Label_Title.text = NTextManager.Instance.GetText(mDataInfo.Title);
        UseItemSetting();
        Label_Power_Num.text = PublicUIMethod.ThousandSeparateString((long)GetBattlePower());

        switch (mDataInfo.QuickType)
        {
            case Datas.eQUICK_SORT_TYPE.FULL_BY_MAX_LODAGE:
                Label_Capacity.text = string.Format("{0}/{1}", GetCapacity(), maxAmountCount);
                break;
            case Datas.eQUICK_SORT_TYPE.FULL_BY_MAX_COST:
                Label_Capacity.text = string.Format("{0}/{1}", GetCapacity(), maxAmountCount);
                break;
            default:
                Label_Capacity.text = PublicUIMethod.ThousandSeparateString(GetCapacity());
                break;
        }
    }

    //resetTime -> 출정이 아닌 상태에서 캡슐 선택등의 상황에는 false값을 보내 출정 시간을 재계산하지 않는다.
    protected virtual void SetupBottom(OrgData orgData, Datas.OrganizationInfoData mDataInfo,bool isResetTime = false)
	{
		// Summary and once show quick choice and the attack button. Detail shows quick choice and
		// OK but hides the attack button, so the player must confirm back to the summary before
		// departing.
		if (mCurPhase == ePhase.PHASE_SUMMARY)
		{
			SetActive(Components.Btn_OK, false);
			SetActive(Components.Btn_QuickChoice, true);
			SetActive(GetAttackComponent(), true);
		}
		else if (mCurPhase == ePhase.PHASE_DETAIL)
		{
			SetActive(Components.Btn_OK, true);
			SetActive(Components.Btn_QuickChoice, true);
			SetActive(GetAttackComponent(), false);
		}
        else //일회용 캡슐이라면. (mCurPhase == ePhase.PHASE_ONCE)
        {
            SetActive(Components.Btn_OK, false);
            SetActive(Components.Btn_QuickChoice, true);
            SetActive(GetAttackComponent(), true);
        }
		
		// The button is only recolored, never disabled. A click still reaches OnClick_Attack,
		// which runs the interactive checks.
		if(CheckAttackable(false))
		{
            Button_Attack.defaultColor = CommonUiColorInfo.Find(Datas.COLOR_INDEX.ATTACK_BTN_ABLE);
            Button_Attack.hover = CommonUiColorInfo.Find(Datas.COLOR_INDEX.ATTACK_BTN_ABLE);
        }
        else
        {
            Button_Attack.defaultColor = CommonUiColorInfo.Find(Datas.COLOR_INDEX.ATTACK_BTN_DISABLE);
            Button_Attack.hover = CommonUiColorInfo.Find(Datas.COLOR_INDEX.ATTACK_BTN_DISABLE);
        }

        // The sailing time is requested from the server only when the caller asks for it. Ship and
        // air edits ask, army edits and the stamina dialog's close do not.
        if(isResetTime)
            ReqSailingTime(mDataInfo.Type);

        SetAutoRepairUI(mDataInfo.ShowAutoRepair);
    }

	/// <summary>
	/// Chooses the help guide index from the attack mode and binds it through the base class. Modes
	/// not listed keep index 1.
	/// </summary>
	private void SetupHelp(Datas.eATTACK_MODE mode)
	{
		int nGuideIdx = 1;

		switch (mode)
		{
			case eATTACK_MODE.ATTACK_STRIKE_TERRITORY:
				nGuideIdx = 2;
				break;
			case eATTACK_MODE.ATTACK_RAID_FACTORY:
			case eATTACK_MODE.ATTACK_RAID_RESOURCE:
			case eATTACK_MODE.ATTACK_R1:
			case eATTACK_MODE.ATTACK_MONSTER:
			case eATTACK_MODE.ATTACK_E1:
			case eATTACK_MODE.ATTACK_NEST:
			case eATTACK_MODE.ATTACK_ESTER_RESOURCE:
			case eATTACK_MODE.ATTACK_DEVASTATION:
            case eATTACK_MODE.ATTACK_R5:

				nGuideIdx = 3;
				break;
			case eATTACK_MODE.ATTACK_STRIKE_RESOURCE:
			case eATTACK_MODE.ATTACK_STRIKE_FACTORY:
			case eATTACK_MODE.ATTACK_STRIKE_MONSTER:
			case eATTACK_MODE.ATTACK_AIRSTRIKE:

				nGuideIdx = 4;
				break;
			case eATTACK_MODE.ATTACK_RAID_SELECTDONE:
				nGuideIdx = 5;
				break;
			case eATTACK_MODE.ATTACK_RAID_ABYSS:
			case eATTACK_MODE.ATTACK_RAID_LEGION:
			case eATTACK_MODE.ATTACK_UNION:
			case eATTACK_MODE.ATTACK_ESTER:
			case eATTACK_MODE.ATTACK_BOSSRAID:
			case eATTACK_MODE.EMPIRE_RAID:

				nGuideIdx = 6;
				break;
		}
		
		base.BindHelp(nGuideIdx);
	}

    /// <summary>
    /// True only for ATTACK_BOSSRAID, ATTACK_AIRSTRIKE, ATTACK_ESTER_RESOURCE and EMPIRE_RAID. It
    /// picks which speed-buff kind SetSailingTime shows.
    /// </summary>
    private bool IsStrike(eATTACK_MODE mode)
    {
        bool isStrike = true;
        switch (mode)
        {
            case eATTACK_MODE.ATTACK_BOSSRAID:
            case Datas.eATTACK_MODE.ATTACK_AIRSTRIKE:
            case Datas.eATTACK_MODE.ATTACK_ESTER_RESOURCE:
            case Datas.eATTACK_MODE.EMPIRE_RAID:
                break;
            default:
                isStrike = false;
                break;
        }
        return isStrike;
    }

    /// <summary>
    /// Maps the attack mode to the buff situations used for the speed-buff text. It starts from the
    /// default condition and adds up to two situations; for example ATTACK_RAID_LEGION adds abyss
    /// and raid. Modes with an empty case or no case keep the default.
    /// </summary>
    private BuffCondition ConvertToCondition(eATTACK_MODE mode)
    {
        BuffCondition condition = BuffCondition.Default;
        switch (mode)
        {
            case eATTACK_MODE.NONE:
                break;
            case eATTACK_MODE.ATTACK_RAID_ABYSS:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_ABYSS);
                break;
            case eATTACK_MODE.ATTACK_STRIKE_RESOURCE:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_SHALLOWS);
                break;
            case eATTACK_MODE.ATTACK_RAID_LEGION:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_ABYSS);
                condition.AddSituation(eBUFF_SITUATION.SITUATION_RAID);
                break;
            case eATTACK_MODE.ATTACK_STRIKE_FACTORY:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_SHALLOWS);
                condition.AddSituation(eBUFF_SITUATION.SITUATION_RAID);
                break;
            case eATTACK_MODE.ATTACK_RAID_FACTORY:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_MOUNTAIN);
                condition.AddSituation(eBUFF_SITUATION.SITUATION_RAID);
                break;
            case eATTACK_MODE.ATTACK_UNION:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_ISLAND);
                break;
            case eATTACK_MODE.ATTACK_ESTER:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_ISLAND);
                condition.AddSituation(eBUFF_SITUATION.SITUATION_RAID);
                break;
            case eATTACK_MODE.ATTACK_RAID_RESOURCE:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_ERA);
                condition.AddSituation(eBUFF_SITUATION.SITUATION_RAID);
                break;
            case eATTACK_MODE.ATTACK_STRIKE_MONSTER:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_MANNED);
                break;
            case eATTACK_MODE.ATTACK_R1:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_ERA);
                break;
            case eATTACK_MODE.ATTACK_RAID_SELECTDONE:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_MOUNTAIN);
                break;
            case eATTACK_MODE.ATTACK_STRIKE_TERRITORY:
                break;
            case eATTACK_MODE.ATTACK_MONSTER:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_MONSTER);
                break;
            case eATTACK_MODE.ATTACK_BOSSRAID:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_ABYSS);
                condition.AddSituation(eBUFF_SITUATION.SITUATION_STRIKE);
                break;
            case eATTACK_MODE.ATTACK_AIRSTRIKE:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_SHALLOWS);
                condition.AddSituation(eBUFF_SITUATION.SITUATION_STRIKE);
                break;
            case eATTACK_MODE.ATTACK_E1:
                break;
            case eATTACK_MODE.ATTACK_NEST:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_MONSTER);
                break;
            case eATTACK_MODE.ATTACK_ESTER_RESOURCE:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_STRIKE);
                break;
            case eATTACK_MODE.ATTACK_DEVASTATION:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_MONSTER);
                break;
            case eATTACK_MODE.EMPIRE_RAID:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_ISLAND);
                condition.AddSituation(eBUFF_SITUATION.SITUATION_STRIKE);
                break;
            case eATTACK_MODE.ATTACK_R5:
                condition.AddSituation(eBUFF_SITUATION.SITUATION_RAID);
                break;
            case eATTACK_MODE.ATTACK:
                break;
            default:
                break;
        }
        return condition;
    }

    /// <summary>
    /// Picks the plain attack button when the mode costs no points and the use-item variant
    /// otherwise. The result decides both which button SetupBottom shows and which UIButton SetUI
    /// caches for recoloring.
    /// </summary>
    protected virtual AttackOrganizationDlg.Components GetAttackComponent()
    {
        if (mDataInfo.UsePoint == Datas.eUSE_ORGAN_POINT.NONE)
            return AttackOrganizationDlg.Components.Btn_Attack;
        else
            return AttackOrganizationDlg.Components.Btn_Attack_UseItem;
    }

    /// <summary>
    /// Only FIELD and CARRIER are handled. Any other value leaves mCurBeginPos and the highlight
    /// objects unchanged.
    /// </summary>
    protected virtual void ChangeBeginPos(DEFINE.GameDefine.eDEPARTURE_SIDE pos)
    {
		switch (pos)
		{
		case DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD:
			mCurBeginPos = pos;
			HQ_Selected.SetActive(true);
			AC_Selected.SetActive(false);
			SetActive(Components.Bg_AC, false);
			SetActive(Components.Bg_HQ, true);
			break;
		case DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER:
			mCurBeginPos = pos;
			HQ_Selected.SetActive(false);
			AC_Selected.SetActive(true);
			SetActive(Components.Bg_AC, true);
			SetActive(Components.Bg_HQ, false);
			break;
		}   
	}

    /// <summary>
    /// The base version only closes. CheckAttackable's sack popup, IsAbleUnitRepair's sail button
    /// and OnClick_Attack all end here, so an override placed here runs after the checks have
    /// passed or been accepted.
    /// </summary>
    protected virtual void OnClick_Sailing()
    {
		Close();
	}

    protected virtual int ShipMax()
    {
        return mDataInfo.ShipMax;
    }

    protected virtual int AirMax()
    {
        return mDataInfo.AirMax;
    }

    /// <summary>
    /// The army cap comes from the territory, not from the organization row, so it is the same for
    /// every attack mode.
    /// </summary>
    protected virtual int ArmyMaxCount()
    {
        return NrTSingleton<Territory>.Instance.GetArmyOrganMaxCount();
    }

    protected virtual Datas.eQUICK_SORT_TYPE QuickSortType()
    {
        return mDataInfo.QuickType;
    }

    //================================================================================ UI 이벤트

    public void OnClick_Return()
	{
		Close();

        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
	}

	/// <summary>
	/// Does nothing unless a forward deployment is active. SetChangeSummaryPhase rebuilds once with
	/// the old side, then ChangeBeginPos switches the side and SetUI rebuilds again. SetUI's side
	/// argument matters only on the very first load, so ChangeBeginPos is what really moves the
	/// selection.
	/// </summary>
	private void OnClick_FromCarrier()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (NrTSingleton<Territory>.Instance.IsForwardDeploying() == false)
            return;

        SetChangeSummaryPhase();
		ChangeBeginPos(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER);
        SetUI(organParam, DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER);
    }

	/// <summary>
	/// Same sequence as OnClick_FromCarrier, but without the deployment check, because the
	/// territory is always a valid origin.
	/// </summary>
	private void OnClick_FromTerritory()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        SetChangeSummaryPhase();
        ChangeBeginPos(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD);
        SetUI(organParam, DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD);
    }

    private void OnClick_AddUserItem()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (mDataInfo.UsePoint == eUSE_ORGAN_POINT.NONE)
            return;

        switch (mDataInfo.UsePoint)
        {
            case eUSE_ORGAN_POINT.STAMINA:
                OpenStaminaDlg();
                break;
            case eUSE_ORGAN_POINT.SACK:
                break;
            case eUSE_ORGAN_POINT.STRIKE_ITEM:
                break;
        }
    }

    //================================================================================ 가지 전개

    void OpenStaminaDlg()
	{
		// Hides this form while the purchase dialog is open and shows it again from the close
		// callback. The callback refreshes the stamina label and the bottom bar without a new
		// sailing-time request.
		PurchaseStaminaDlg dlg = UIFormManager.Instance.OpenUIForm<PurchaseStaminaDlg>("PurchaseStaminaDlg", "UI Root");
		if (dlg)
		{
			Hide();
			dlg._closeFunc += delegate
			{
				Show();
				Label_UseItem.text = string.Format("{0}/{1}", NrTSingleton<User>.Instance.LORD.GetStamina(), NrTSingleton<User>.Instance.LORD.GetMaxStamina());

				SetupBottom(CurOrgData, mDataInfo, false);
			};
		}
	}

    /// <summary>
    /// Decides whether to offer army healing before departure. It returns NONE when the side has no
    /// hospital, when a hospital troop job is running or waiting for its reward, or when the chosen
    /// army already fills ArmyMaxCount, for example 300 of 300, since healed soldiers could not
    /// join. Otherwise patients in that hospital give the departure-army state for the field or for
    /// the carrier.
    /// </summary>
    private BaseGridDlg.ShowState GetArmyRepairCheck()
    {
        BaseGridDlg.ShowState CheckState = BaseGridDlg.ShowState.NONE;
        if (mCurBeginPos == DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD)
        {
            if (NrTSingleton<User>.Instance._Hospital == null)
                return BaseGridDlg.ShowState.NONE;

            DEFINE.GameDefine.eCOMMAND_TYPE workType = DEFINE.GameDefine.eCOMMAND_TYPE.TERR_WORK_HOSPITAL_TROOP;
            if (NrTSingleton<Territory>.Instance.GetWorkRewardStandbyByCommandType((int)workType) != null)
                return BaseGridDlg.ShowState.NONE;

            if (NrTSingleton<Territory>.Instance.GetWorkInfoFromCommandType((byte)workType) != null)
                return BaseGridDlg.ShowState.NONE;


            int iArmyCount = 0;
            int iArmyMax = ArmyMaxCount();

            foreach (var Data in mOrgData.GetArmyList(mCurBeginPos))
            {
                iArmyCount += Data.Value;
            }

            if (iArmyCount >= iArmyMax)
                return BaseGridDlg.ShowState.NONE;

            if (NrTSingleton<User>.Instance._Hospital.HasPatient() == true)
            {
                CheckState = BaseGridDlg.ShowState.DEPARTURE_ARMY;
            }
        }
        else
        {
            var CarrierData = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);

            if (CarrierData == null)
                return BaseGridDlg.ShowState.NONE;
            if (CarrierData.carrierHospital == null)
                return BaseGridDlg.ShowState.NONE;

            DEFINE.GameDefine.eCOMMAND_TYPE workType = DEFINE.GameDefine.eCOMMAND_TYPE.CARRIER_WORK_HOSTITAL_TROOP;
            if (NrTSingleton<Territory>.Instance.GetWorkIDFrom_IDnType(NrTSingleton<User>.Instance.CARRIERID, (byte)workType) != null)
                return BaseGridDlg.ShowState.NONE;

            int iArmyCount = 0;
            int iArmyMax = ArmyMaxCount();

            foreach (var Data in mOrgData.GetArmyList(mCurBeginPos))
            {
                iArmyCount += Data.Value;
            }

            if (iArmyCount >= iArmyMax)
                return BaseGridDlg.ShowState.NONE;

            if (CarrierData.carrierHospital.HasPatient())
            {
                CheckState = BaseGridDlg.ShowState.CARRIER_DEPARTURE_ARMY;
            }
        }

        return CheckState;
    }

    /// <summary>
    /// Returns the repair list to open for the first damaged unit found. Ships are checked before
    /// squadrons. The army is checked last and only when the mode uses ground forces (GroundForce
    /// or GroundMax positive). Units that the user lookup cannot find are skipped.
    /// </summary>
    private BaseGridDlg.ShowState CheckRepairUnit()
    {
        foreach (var Data in mOrgData.GetShipList(mCurBeginPos))
        {
            Ship SearchShip = NrTSingleton<User>.Instance.GetSearchShipInfo(Data.ShipUID);
            if (SearchShip != null)
            {
                if (SearchShip.CheckNeedRepair(Ship.eShipRepairPosType.eTypeAll))
                {
                    return mCurBeginPos == DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD?BaseGridDlg.ShowState.DEPARTURE_SHIP: BaseGridDlg.ShowState.CARRIER_DEPARTURE_SHIP;
                }
            }
        }

        foreach (var Data in mOrgData.GetSquadronList(mCurBeginPos))
        {
            var SearchSquadron = NrTSingleton<User>.Instance.GetSearchSquadronInfo(Data.m_lSquadronID);
            if(SearchSquadron != null)
            {
                if(SearchSquadron.CheckNeedRepair(Squadron.eSquadronRepairType.eTypeAll))
                {
                    return mCurBeginPos == DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD ? BaseGridDlg.ShowState.DEPARTURE_SQUADRON : BaseGridDlg.ShowState.CARRIER_DEPARTURE_SQUADRON;
                }
            }
        }

        if (0 < mDataInfo.GroundForce || 0 < mDataInfo.GroundMax)
        {
            return GetArmyRepairCheck();
        }

        return BaseGridDlg.ShowState.NONE;
    }

    //도크함선 체크하기
    private bool IsTerritoryUnit()
    {
        // Returns true as soon as one selected ship or squadron of the current side is found whose
        // IsBunkerUnit is false. CheckAttackable uses this to trigger the strike-territory
        // tutorial.
        foreach (var Data in mOrgData.GetShipList(mCurBeginPos))
        {
            Ship SearchShip = NrTSingleton<User>.Instance.GetSearchShipInfo(Data.ShipUID);
            if(SearchShip != null)
            {
                if(SearchShip.IsBunkerUnit == false)
                {
                    return true;
                }
            }
        }
        foreach (var Data in mOrgData.GetSquadronList(mCurBeginPos))
        {
            var SearchSquadron = NrTSingleton<User>.Instance.GetSearchSquadronInfo(Data.m_lSquadronID);
            if (SearchSquadron != null)
            {
                if (SearchSquadron.IsBunkerUnit == false)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 출격 버튼 클릭되었을 때
    /// 캡슐사용이 필요하다면 캡슐이 없으면 출격할 수 없음 popup 
    /// 
    /// 출격실행
    /// </summary>
    protected virtual void OnClick_Attack()
    {
        // A failed check completes the current tutorial guide step before returning. The checks
        // may already have opened a popup.
        if (!CheckAttackable(true))
        {
            NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
            return;
        }
        //출격 실행

        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        OnClick_Sailing();
    }

	/// <summary>
	/// Keeps the edits made in the detail phase and rebuilds the summary. The clone in backOrgData
	/// is left as is.
	/// </summary>
	public virtual void OnClick_DetailOK()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        SetChangeSummaryPhase();
	}
	
	/// <summary>
	/// Restores the selection saved when the detail layout was built, then rebuilds the summary.
	/// backOrgData is cleared so a second cancel cannot restore it again.
	/// </summary>
	public virtual void OnClick_DetailCancel()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (backOrgData != null)
        {
            mOrgData = backOrgData;
            backOrgData = null;
        }
        SetChangeSummaryPhase();
	}

    /// <summary>
    /// Public wrapper so code outside the dialog can trigger quick choice.
    /// </summary>
    public void SelectQuickChoice()
    {
        OnClick_QuickChoiceAll();
    }

    /// <summary>
    /// 빠른 편성
    /// 요약 화면에서는 함선, 항공, 육상 슬롯을 모두 다시 채우고
    /// 상세 화면에서는 선택된 종류만 다시 채운다.
    /// </summary>
    protected virtual void OnClick_QuickChoiceAll()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        // Tells the tutorial manager that the quick-choice button was clicked, keyed by the form
        // name set in Open.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, name, Components.Btn_QuickChoice.ToString());

        // Outside the detail phase the whole side is cleared and all three types are refilled. In
        // detail only the open type is cleared and refilled. The flag records whether any added
        // ship or squadron is below full durability.
        bool isNeedRepairUnit = false;
		// 리셋
		if (mCurPhase != ePhase.PHASE_DETAIL)
		{
            CurOrgData.Clear(mCurBeginPos);
            isNeedRepairUnit |= OnClick_QuickChoice(DEFINE.GameDefine.eCOMMON_UNIT_TYPE.SHIP);
            isNeedRepairUnit |= OnClick_QuickChoice(DEFINE.GameDefine.eCOMMON_UNIT_TYPE.AIR);
            isNeedRepairUnit |= OnClick_QuickChoice(DEFINE.GameDefine.eCOMMON_UNIT_TYPE.ARMY);
        }
        else
        {
            CurOrgData.Clear(mCurBeginPos, mCurDetailSlotType);
            isNeedRepairUnit = OnClick_QuickChoice(mCurDetailSlotType);
        }

        // The UI is rebuilt before the popups so the slots already show the new selection. An
        // empty result takes precedence over the low-durability notice.
        SetUI(organParam, mCurBeginPos);

        if (CurOrgData.IsEmpty(mCurBeginPos))
        {
            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
            dlg.Set(NTextManager.Instance.GetText("ERROR_ORGANIZATION_NOT_ENOUGH_UNIT"), "Round_Alarm"
                , UICom_AlarmInfo.ALARM_TYPE.NONE
                , "Atlas_Common"
                , string.Empty
                );
        }
        else if (isNeedRepairUnit)
        {
            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
            dlg.Set(NTextManager.Instance.GetText("ERROR_ORGANIZATION_LOW_DURABILITY"), "Round_Alarm"
                , UICom_AlarmInfo.ALARM_TYPE.NONE
                , "Atlas_Common"
                , string.Empty
                );
        }
    }

    /// <summary>
    /// 낮은 인덱스의 슬롯부터 채운다.
    /// </summary>
    /// <param name="unitType"></param>
    protected virtual bool OnClick_QuickChoice(DEFINE.GameDefine.eCOMMON_UNIT_TYPE unitType)
    {
        // Fills one unit type in candidate-list order and returns whether any added ship or
        // squadron is damaged. For FULL_BY_MAX_LODAGE the budget is tested before each ship, so
        // the total may overshoot. With a max of 1000 and ships of 600 lodage each, the first two
        // are added (0 and then 600 are below 1000) and the third stops the loop at 1200.
        bool isNeedRepairUnit = false;

        switch (unitType)
        {
            case DEFINE.GameDefine.eCOMMON_UNIT_TYPE.SHIP:
                if (0 < ShipMax())
                {
                    long uidListTotalCapacity = 0;

                    List<Ship> uidList = NrTSingleton<User>.Instance.GetOrganShipList(mCurBeginPos, mDataInfo);
                    for (int index = 0; index < ShipMax(); index++)
                    {
                        if (uidList.Count < index + 1)
                            break;
						if( QuickSortType() == eQUICK_SORT_TYPE.FULL_BY_MAX_LODAGE )
						{
							if( maxAmountCount > uidListTotalCapacity)
							{
								uidListTotalCapacity += uidList[index].GetCurMaxLodage();
							}
							else
							{
								break;
							}
						}

                        CurOrgData.AddShip(uidList[index],mCurBeginPos);

                        if (uidList[index].GetCurDuability() < uidList[index].GetMaxDurability())
                        {
                            isNeedRepairUnit = true;
                        }
                    }
                }
                break;
            case DEFINE.GameDefine.eCOMMON_UNIT_TYPE.AIR:
                if (0 < AirMax())
                {
                    // Candidates are fetched without a range filter and each one is tested for
                    // organability at the target distance. The loop index counts list positions,
                    // not added squadrons: with AirMax 3 and the first squadron not organable,
                    // only positions 1 and 2 can still be added.
                    List<Squadron> uidList = NrTSingleton<User>.Instance.GetOrganSquadronList(mCurBeginPos, mDataInfo, 0.0f, 0.0f);
                    int distance = GetTargetDistance(mTargetX,mTargetY);
                    if (mDataInfo.Type == Datas.eATTACK_MODE.ATTACK_AIRSTRIKE && NrTSingleton<User>.Instance.CheckEmpireAirStrikeQuest())
                    {
                        distance = 0;
                    }

                    for (int index = 0; index < AirMax(); index++)
                    {
                        if (uidList.Count < index + 1)
                            break;

                        if ((uidList[index].IsSquadronOrganable(mCurBeginPos,distance,organParam.rallyDistance) != DEFINE.eOrganableState.Organable))
                            continue;
                        
						CurOrgData.AddAir(uidList[index], mCurBeginPos);

                        if (uidList[index].GetCurDurablilty() < uidList[index].GetMaxDurability())
                        {
                            isNeedRepairUnit = true;
                        }
                    }
                }
                break;
            case DEFINE.GameDefine.eCOMMON_UNIT_TYPE.ARMY:
                // Adds the kinds chosen by QuickChoice_Army in order, with at most GroundMax
                // kinds. AddArmy receives ArmyMaxCount as the total cap.
                if (0 < mDataInfo.GroundMax)
                {
					List<KeyValuePair<int, int>> orgArmyList = QuickChoice_Army(mCurBeginPos);
					for (int index = 0; index < mDataInfo.GroundMax; index++)
					{
						if (orgArmyList.Count < index + 1)
							break;

                        int nMax = ArmyMaxCount();
                        CurOrgData.AddArmy(orgArmyList[index].Key, orgArmyList[index].Value, nMax, mCurBeginPos);
					}
                }
                break;
        }

        return isNeedRepairUnit;
    }
	
	/// <summary>
	/// Reached through the edit buttons' EventDelegate. It counts what the side holds of that type
	/// (for army, the sum of soldiers) and shows a "no units" popup instead of entering detail when
	/// the count is 0.
	/// </summary>
	private void OnClick_Edit(DEFINE.GameDefine.eCOMMON_UNIT_TYPE unitType)
	{
		int count = 0;
		switch (unitType)
		{
		case DEFINE.GameDefine.eCOMMON_UNIT_TYPE.SHIP:
            count = NrTSingleton<User>.Instance.GetOrganShipList(mCurBeginPos, mDataInfo).Count;
			break;
		case DEFINE.GameDefine.eCOMMON_UNIT_TYPE.AIR:
            count = NrTSingleton<User>.Instance.GetOrganSquadronList(mCurBeginPos, mDataInfo, 0.0f, 0.0f).Count;
			break;
		case DEFINE.GameDefine.eCOMMON_UNIT_TYPE.ARMY:
            List<KeyValuePair<int, int>> armyList = NrTSingleton<User>.Instance.GetOrganArmyList(mCurBeginPos);
			foreach (KeyValuePair<int, int> pair in armyList)
			{
				count += pair.Value;
			}
			break;
		}
		
		if (count == 0)
		{
			PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
			dlg.Set(NTextManager.Instance.GetText("UI_DEPARTURE_NO_UNIT"), "Round_Alarm"
				, UICom_AlarmInfo.ALARM_TYPE.NONE
				, "Atlas_Common"
				, string.Empty
				);
			return;
		}
		
		SetChangeDetailPhase(unitType);
	}
	
	/// <summary>
	/// A click on an empty slot opens the ship detail editor only if the slot is open. A click on a
	/// filled slot removes that ship from the selection, unchecks its candidate entry and refreshes
	/// the slots, title and bottom.
	/// </summary>
	private void OnClick_SlotEventShip(GridItem_SlotData data, Ship ship, int slotIndex, SlotItem item) // GridItem_ExShipData
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (ship == null) // 빈 슬롯
		{			
			if (item.IsOpen)
			{
				SetChangeDetailPhase(DEFINE.GameDefine.eCOMMON_UNIT_TYPE.SHIP);
			}
			return;
		}
		
		RemoveShip(data as GridItem_ExShipData, ship);
		SetSlotUI_Ship();
		ResetDetailUI(DEFINE.GameDefine.eCOMMON_UNIT_TYPE.SHIP);
	}
	
	/// <summary>
	/// Same rule for squadrons. Slots built with disable set have no handler, so this never runs
	/// for an out-of-range summary bar.
	/// </summary>
	private void OnClick_SlotEventAir(GridItem_SlotData data, Squadron removeSquadron, int slotIndex, SlotItem item) // GridItem_ExAirData
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        GridItem_ExAirData gridItem = data as GridItem_ExAirData;
		if (removeSquadron == null)
		{
            if( item.IsOpen )
			{
				SetChangeDetailPhase(DEFINE.GameDefine.eCOMMON_UNIT_TYPE.AIR);
			}
			return;
		}
		
		RemoveAir(data as GridItem_ExAirData, removeSquadron);
        ResetDetailUI(DEFINE.GameDefine.eCOMMON_UNIT_TYPE.AIR);
	}
	
	/// <summary>
	/// An army pair with key 0 marks an empty slot. Otherwise the whole kind is removed from the
	/// selection, not one soldier.
	/// </summary>
	private void OnClick_SlotEventArmy(GridItem_SlotData data, KeyValuePair<int, int> armyPair, int slotIndex, SlotItem item) // GridItem_ExArmyData
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        GridItem_ExArmyData gridItem = data as GridItem_ExArmyData;
		if( armyPair.Key == 0 )
		{
			if (item.IsOpen)
			{
				SetChangeDetailPhase(DEFINE.GameDefine.eCOMMON_UNIT_TYPE.ARMY);
			}
			return;
		}
        
		RemoveArmy(data as GridItem_ExArmyData, armyPair);
		ResetDetailUI(DEFINE.GameDefine.eCOMMON_UNIT_TYPE.ARMY);
	}
	
	/// <summary>
	/// Toggles one ship candidate. Selecting is refused with a "full" popup once the side holds
	/// ShipMax ships. Unselecting removes the ship only if a detail slot row holds it. The UI then
	/// refreshes and OnClick_DetailEvent runs.
	/// </summary>
	private void OnClick_DetailShip(GridItem_DetailShip gridItem) // GridItem_DetailShipData
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        GridItem_DetailShipData data = gridItem.mData;
		Ship ship = data.Ship;
		bool selected = !data.Selected;
		int uiSelectedCount = CurOrgData.ShipCount(mCurBeginPos);

        if (selected == true && ShipMax() <= uiSelectedCount)
        {
            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
            dlg.Set(NTextManager.Instance.GetText("ERROR_SHIP_ORGANIZATION_FULL"), "Round_Alarm"
                , UICom_AlarmInfo.ALARM_TYPE.NONE
                , "Atlas_Common"
                , string.Empty
                );
            return;

        }

        gridItem.SetActiveDetail(selected);

        if (selected)
		{			
			CurOrgData.AddShip(ship, mCurBeginPos);
		}
		else
		{
			if(0 > uiSelectedCount )
				return;

			if (FindShipSlot(ship))
			{
				RemoveShip(FindShipSlot(ship).mData as GridItem_ExShipData, ship);
			}
		}

        ResetDetailUI(DEFINE.GameDefine.eCOMMON_UNIT_TYPE.SHIP);

        OnClick_DetailEvent();

    }
	
	/// <summary>
	/// Out-of-range squadrons are refused in either direction. The candidate builder never marks
	/// such a squadron as selected, so this only blocks adding it.
	/// </summary>
	private void OnClick_DetailSquadron(GridItem_DetailAir gridItem) // GridItem_DetailAirData
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        GridItem_DetailAirData data = gridItem.mData;
        bool selected = gridItem.mData.selected;
        Squadron squadron = gridItem.mData.squadron;
		int uiSelectedCount = CurOrgData.AirCount(mCurBeginPos);

		if (!data.inRange)
		{
			PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
			dlg.Set(NTextManager.Instance.GetText("UI_MESSAGE_OUT_OF_RANGE"), "Round_Alarm"
				, UICom_AlarmInfo.ALARM_TYPE.NONE
				, "Atlas_Common"
				, string.Empty
				);
			return;
		}
			
        selected = !selected;
        
		// Two caps apply: the AirMax stored with the candidate gives the popup, and the current
		// AirMax() makes a silent return after the check mark has already been set.
		if (selected && data.AirMax <= uiSelectedCount)
		{
			PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
			dlg.Set(NTextManager.Instance.GetText("ERROR_SHIP_ORGANIZATION_FULL"), "Round_Alarm"
				, UICom_AlarmInfo.ALARM_TYPE.NONE
				, "Atlas_Common"
				, string.Empty
				);
			return;
		}

        gridItem.SetActiveDetail(selected);
        
        int airCount = CurOrgData.GetSquadronList(mCurBeginPos).Count;
		if (selected)
		{
			if (AirMax() <= airCount)
			{
				return;
			}

			CurOrgData.AddAir(squadron, mCurBeginPos);
		}
		else
		{
			if(0 > airCount )
				return;

			if (FindAirSlot(squadron))
			{
				RemoveAir(FindAirSlot(squadron).mData as GridItem_ExAirData, squadron);
			}
		}

        ResetDetailUI(DEFINE.GameDefine.eCOMMON_UNIT_TYPE.AIR);

        OnClick_DetailEvent();

    }
	
	/// <summary>
	/// Applies a new count for one army kind. The count is clamped so the kinds together never
	/// exceed ArmyMaxCount: with a max of 300, other kinds holding 250 and 80 requested, 50 is
	/// applied. A "full" popup for an increase at the cap does not stop the update.
	/// </summary>
	private void OnClick_DetailArmy(GridItem_DetailRand gridItem, KeyValuePair<int, int> armyPair, int diffCount) // GridItem_DetailRandData
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        int kind = armyPair.Key;
		int count = armyPair.Value;
		int max = ArmyMaxCount();
		int curCount = CurOrgData.ArmyCount(mCurBeginPos);

		if (diffCount > 0 && max <= curCount)
		{
			PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
			dlg.Set(NTextManager.Instance.GetText("ERROR_SHIP_ORGANIZATION_FULL"), "Round_Alarm"
				, UICom_AlarmInfo.ALARM_TYPE.NONE
				, "Atlas_Common"
				, string.Empty
				);
		}

		int prevMax = 0;
		List<KeyValuePair<int, int>> curArmyList = CurOrgData.GetArmyList(mCurBeginPos);
		curArmyList.ForEach(delegate(KeyValuePair<int, int> keyPair)
		                    {
			if (kind != keyPair.Key)
			{
				prevMax += keyPair.Value;
			}
		});

		if (prevMax + count > max)
		{
			count = max - prevMax;
		}

		int otherCount = CurOrgData.GetArmyList(mCurBeginPos).Count;
		// A positive requested value updates an existing kind or adds a new one while fewer than
		// GroundMax kinds are chosen. Adding past that limit zeroes the count and shows "full". A
		// zero value removes the kind.
		if (armyPair.Value > 0)
		{
			if (CurOrgData.HasArmy(kind, mCurBeginPos))
			{
				CurOrgData.UpdateArmyAfterFit(kind, count, max, mCurBeginPos);
			}
			else
			{
				if (mDataInfo.GroundMax > otherCount)
				{
					CurOrgData.AddArmy(kind, count, max, mCurBeginPos);
				}
				else
				{
					count = 0;
					PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
					dlg.Set(NTextManager.Instance.GetText("ERROR_SHIP_ORGANIZATION_FULL"), "Round_Alarm"
						, UICom_AlarmInfo.ALARM_TYPE.NONE
						, "Atlas_Common"
						, string.Empty
						);
				}
			}
		}
		else
		{
			CurOrgData.RemoveArmy(kind, mCurBeginPos);
		}

		// The item is told the count that was really applied, so its control snaps back when the
		// clamp or the kind limit reduced the request.
		gridItem.DetailUpdate(kind, count);
		ResetDetailUI(DEFINE.GameDefine.eCOMMON_UNIT_TYPE.ARMY);

        OnClick_DetailEvent();
    }

    /// <summary>
    /// Hook called after each ship, squadron or army edit in the detail list. It is empty here so a
    /// subclass can react to selection changes.
    /// </summary>
    protected virtual void OnClick_DetailEvent()
    {

    }

	/// <summary>
	/// Refreshes the slot rows for one type and then the title and bottom bar. Ship and squadron
	/// changes re-request the sailing time; army changes do not.
	/// </summary>
	protected void ResetDetailUI(DEFINE.GameDefine.eCOMMON_UNIT_TYPE unitType)
	{
		bool isTime = false;
		switch (unitType)
		{
			case DEFINE.GameDefine.eCOMMON_UNIT_TYPE.SHIP:
				SetSlotUI_Ship();
				isTime = true;
				break;
			case DEFINE.GameDefine.eCOMMON_UNIT_TYPE.AIR:
				SetSlotUI_Air();
				isTime = true;
				break;
			case DEFINE.GameDefine.eCOMMON_UNIT_TYPE.ARMY:
				SetSlotUI_Army();
				isTime = false;
				break;
		}

        SetupTitle(CurOrgData, mDataInfo);
        SetupBottom(CurOrgData, mDataInfo, isTime);
    }
	
	/// <summary>
	/// Refreshes every ship row, (ShipMax-1)/5+1 of them, from the summary list in SUMMARY and from
	/// the detail bar in the other phases. Each row receives its index and the whole selection,
	/// rebuilt from live ship objects looked up by UID.
	/// </summary>
	protected void SetSlotUI_Ship()
	{
        for (int i = (ShipMax() - 1) / 5, slotIndex = 0; slotIndex < i + 1; slotIndex++)
		{
			GridItem_Slot gridItem = null;
			if (mCurPhase == ePhase.PHASE_SUMMARY)
			{
				gridItem = mSummaryShipSlotList[slotIndex];
			}
			else
			{
				gridItem = mDetailSlotBarList[slotIndex];
			}
			
			if(gridItem == null)
				continue;

            List<Ship> selectShipList = CurOrgData.GetShipList(mCurBeginPos);
            List<Ship> shipList = new List<Ship>();
            for(int index=0;index<selectShipList.Count;++index)
            {
                shipList.Add(NrTSingleton<User>.Instance.GetSearchShipInfo(selectShipList[index].ShipUID));
            }
            gridItem.Set(slotIndex, shipList);
		}
	}
	
	/// <summary>
	/// Same refresh for squadrons. Squadrons whose status is the return state are left out of what
	/// the rows display, though they stay in the selection.
	/// </summary>
	protected void SetSlotUI_Air()
	{
        for (int i = (AirMax() - 1) / 5 + 1, slotIndex = 0; slotIndex < i; slotIndex++) 
		{
			GridItem_Slot gridItem = null;
			if (mCurPhase == ePhase.PHASE_SUMMARY)
			{
				gridItem = mSummaryAirSlotList[slotIndex];
			}
			else
			{
				gridItem = mDetailSlotBarList[slotIndex];
			}
			
			if(gridItem == null)
				continue;

            List<Squadron> selectSquadronList = CurOrgData.GetSquadronList(mCurBeginPos);
            List<Squadron> squadronList = new List<Squadron>();
            for (int index = 0; index < selectSquadronList.Count; ++index)
            {
                if (selectSquadronList[index].m_Status == (int)Squadron.eSTATE.SQUADRON_RETURN)
                    continue;

                squadronList.Add(NrTSingleton<User>.Instance.GetSearchSquadronInfo(selectSquadronList[index].m_lSquadronID));
            }
            gridItem.Set(slotIndex, squadronList, mDataInfo.Type == Datas.eATTACK_MODE.ATTACK_STRIKE_TERRITORY);
        }
    }
	
	/// <summary>
	/// Army rows are reset before SetArmy so slots of removed kinds clear. The summary description
	/// is refreshed afterwards.
	/// </summary>
	protected void SetSlotUI_Army()
	{
        for (int i = (mDataInfo.GroundMax - 1) / 5 + 1, slotIndex = 0; slotIndex < i; slotIndex++)
		{
			GridItem_Slot gridItem = null;
			if (mCurPhase == ePhase.PHASE_SUMMARY)
			{
				gridItem = mSummaryArmySlotList[slotIndex];
			}
			else
			{
				gridItem = mDetailSlotBarList[slotIndex];
			}
			
			if(gridItem == null)
				continue;
			
			gridItem.ResetData(slotIndex,mDataInfo.GroundMax);

			List<KeyValuePair<int, int>> uidList = CurOrgData.GetArmyList(mCurBeginPos);
			gridItem.SetArmy(slotIndex, uidList);

        }

        // The army description is refreshed whenever the summary item exists.
        if (mSummaryArmySubDesc != null)
            mSummaryArmySubDesc.Set(CurOrgData.GetArmyList(mCurBeginPos));
	}
	
	/// <summary>
	/// Returns the first detail row whose ship data holds the given ship, or null. It assumes the
	/// detail bar currently holds ship rows.
	/// </summary>
	private GridItem_Slot FindShipSlot(Ship ship)
	{
		for (int i = 0; i < mDetailSlotBarList.Count; i++)
		{
			GridItem_ExShipData data = mDetailSlotBarList[i].mData as GridItem_ExShipData;
			Ship findShip = data.FindShip(ship);
			
			if (findShip != null)
			{
				return mDetailSlotBarList[i];
			}
		}

		return null;
	}

	private GridItem_Slot FindAirSlot(Squadron squadron)
	{
		for (int i = 0; i < mDetailSlotBarList.Count; i++)
		{
			GridItem_ExAirData data = mDetailSlotBarList[i].mData as GridItem_ExAirData;
			Squadron findAir = data.FindAir(squadron);
			if (findAir != null)
			{
				return mDetailSlotBarList[i];
			}
		}
		return null;
	}

	private GridItem_Slot FindArmySlot(KeyValuePair<int, int> army)
	{
        for (int i = 0; i < mDetailSlotBarList.Count; i++)
        {
            GridItem_ExArmyData data = mDetailSlotBarList[i].mData as GridItem_ExArmyData;
            if (data.FindArmy(army).Key <= 0)
            {
                return mDetailSlotBarList[i];
            }
        }
		
		return null;
	}

    private GridItem_Slot GetDetailSlot(int row, DEFINE.GameDefine.eCOMMON_UNIT_TYPE unitType)
    {
        if (mDetailSlotBarList.Count <= row)
        {
            return null;
        }

        GridItem_Slot slot = mDetailSlotBarList[row];

        return slot;
    }

	/// <summary>
	/// 항모/육상
	/// 보유 병력을 높은 군단부터 정렬하여 빠른 편성용 병력 목록을 만든다.
	/// 한 종류에 배치하는 수는 최대 편성 수의 1/3 이하로 먼저 제한하고, 남는 칸을 다시 채운다.
	/// </summary>
	private List<KeyValuePair<int, int>> QuickChoice_Army(DEFINE.GameDefine.eDEPARTURE_SIDE side)
	{
        // Kinds the side holds with a count of zero are skipped, and the highest kind number is
        // tracked for the tier test below.
        List<KeyValuePair<int, int>> armyModelSortList = new List<KeyValuePair<int, int>>();
        List<KeyValuePair<int, int>> orgArmyList = new List<KeyValuePair<int, int>>();

        int armyRankLimit = Datas.ConstInfo.ArmyAutoOrganizationTierLimit;
        int armyMaxCount = ArmyMaxCount();
        int armyCountLimit = armyMaxCount / 3;
        
        int armyHighestRank = 0;
		List<KeyValuePair<int, int>> userArmyList = NrTSingleton<User>.Instance.GetOrganArmyList(mCurBeginPos);
		foreach (KeyValuePair<int, int> soldier in userArmyList)
		{
            if (soldier.Value > 0)
            {
                armyHighestRank = System.Math.Max(soldier.Key, armyHighestRank);
                armyModelSortList.Add(new KeyValuePair<int, int>(soldier.Key, soldier.Value));
            }
		}
		
		if( armyModelSortList.Count <= 0)
		{
			return armyModelSortList;
		}

		// Sorts by kind in descending order, so the highest kind is first in both passes.
		armyModelSortList.Sort(delegate(KeyValuePair<int, int> emp1, KeyValuePair<int, int> emp2)
		                       {
			// ArmyKind값으로 정렬한다
			if (emp1.Key == emp2.Key)
			{
				return 0;
			}
			else if (emp1.Key > emp2.Key)
			{
				return -1;
			}
			else
			{
				return 1;
			}
		});

		// First pass: a kind at least the tier limit below the highest gets 0, and every other
		// kind gets at most a third of the army cap. With a cap of 300, a tier limit of 2 and held
		// kinds 5:150, 4:50, 3:400, this gives 100, 50 and 0.
		int uiSortedArmyTotalCnt = 0;
        for (int modelIndex = 0; modelIndex < armyModelSortList.Count; modelIndex++)
        {
            if (armyRankLimit <= (armyHighestRank - armyModelSortList[modelIndex].Key))
            {
                orgArmyList.Add(new KeyValuePair<int, int>(armyModelSortList[modelIndex].Key, 0));
            }
            else
            {
                int iFitCount = System.Math.Min(armyModelSortList[modelIndex].Value, armyCountLimit);
                orgArmyList.Add(new KeyValuePair<int, int>(armyModelSortList[modelIndex].Key, iFitCount));
                uiSortedArmyTotalCnt += iFitCount;
            }
        }

		// Second pass: the remaining room is handed out in the same order, to any kind with unused
		// soldiers, including kinds the tier test zeroed. In the example, 150 is left, kind 5 gets
		// 50 more and kind 3 gets 100, ending at 150, 50, 100. Both lists are built in the same
		// order, so index i refers to the same kind in each.
		int leftSlots = armyMaxCount - uiSortedArmyTotalCnt;
		if (leftSlots > 0)
		{
			for (int i = 0; i < armyModelSortList.Count; i++)
			{
				int kind = armyModelSortList[i].Key;
				int validCount = armyModelSortList[i].Value - orgArmyList[i].Value;
				
				if (validCount > 0)
				{
					int addCount = System.Math.Min(validCount, leftSlots);
					orgArmyList[i] = new KeyValuePair<int, int>(kind, addCount + orgArmyList[i].Value);
					leftSlots -= addCount;
				}
			}
		}
		
		// Kinds that still have 0 are dropped, so callers only see kinds with soldiers to add.
		orgArmyList.RemoveAll(x => x.Value <= 0);
		
		return orgArmyList;
	}

    /// <summary>
    /// Callback handed to the repair data so the form rebuilds after units are repaired. It does
    /// nothing before the first SetUI has stored organParam.
    /// </summary>
    public void UpdateUI()
    {
        if (organParam != null)
        {
            SetUI(organParam, mCurBeginPos, true);
        }
    }

	/// <summary>
	/// Rebuilds the whole form for the current phase. Table lookup, attack-button choice and, on
	/// first load only, selection loading, side selection and point icons come first. Then the
	/// carrier button rules are applied, each unit's organability is updated for the target
	/// distance, the phase layout is built, and the bottom bar and help are set.
	/// </summary>
	protected void SetUI(AttackOrganizationData organParam, DEFINE.GameDefine.eDEPARTURE_SIDE side, bool isResetTime = true)
    {
        mTargetX = organParam.x;
        mTargetY = organParam.y;

        this.organParam = organParam;

        if(mDataInfo == null)
        {
            // An attack mode without an organization row closes the form at once.
            mDataInfo = Datas.OrganizationInfo.Find(organParam.AttackMode);
            if (mDataInfo == null)
            {
                Close();
                return;
            }
        }

        Button_Attack = GetControl<UIButton>(GetAttackComponent());        
        eATTACK_MODE mode = organParam.AttackMode;

        //CurOrgData가 불러오기 전 초기상태라면
        if (CurOrgData == null)
        {
            // Loads the last saved selection for this mode's group, trimmed to units the player
            // still has and can send at the distances from the home base and the carrier. Without
            // a save, an empty OrgData for the group is used.
            OrgData loadOrgData = LoadPrevOrganInfo(mDataInfo.GroupPrevAttackInfo, mDataInfo, GetTargetDistanceFromHomeBase(mTargetX, mTargetY), GetTargetDistanceFromCarrier(mTargetX,mTargetY) ,organParam.rallyDistance);
            if (loadOrgData != null)
            {
                CurOrgData = loadOrgData;
            }
            else
            {
                CurOrgData = new OrgData(mDataInfo.GroupPrevAttackInfo);
            }
            Color color = Color.white;

            mCurBeginPos = side;
            ChangeBeginPos(mCurBeginPos);

            if (mDataInfo.UsePoint != eUSE_ORGAN_POINT.NONE)
            {
                Go_UseItem.SetActive(true);
                Sprite_UseItem.spriteName = mDataInfo.UsePointSprite;
                Sprite_Attack_UseItem.spriteName = mDataInfo.UsePointSprite;
                Sprite_NotanAttack_UseItem.spriteName = mDataInfo.UsePointSprite;

                // For strike territory without a free deployment, the attack-button icon shows the
                // forward-stationing ticket if the player has any, and the gold icon otherwise.
                if ((mode == eATTACK_MODE.ATTACK_STRIKE_TERRITORY) && (ForwardDeploy.IsFreeForwardDeploy() == false))
                { 
                    if (0 < ForwardDeploy.GetForwardDeployTicketCount())
                    {
                        Sprite_Attack_UseItem.spriteName = "common_icon_forwardstationing";
                    }
                    else
                    {
                        Sprite_Attack_UseItem.spriteName = "item_Gold_base";
                    }
                }
            }
            else
            {
                Go_UseItem.SetActive(false);
            }
        }

        // 거점 강습 작업 중일 경우 항모 버튼 비노출
        if (mDataInfo.Type == eATTACK_MODE.ATTACK_STRIKE_TERRITORY)
        {
            SetActive(Components.Btn_AC, false);
        }

        // The carrier tab is hidden unless a forward deployment is active and the carrier is not
        // moving, matching the test in OpenUI.
        if (NrTSingleton<Territory>.Instance.IsForwardDeploying() == false || NrTSingleton<Territory>.Instance.IsForwardMoving() == true)
        {
            SetActive(Components.Btn_AC, false);
        }

        // Organability is refreshed before every layout build, since the side or the target
        // distance may have changed.
        CurOrgData.UpdateOrganable(mCurBeginPos, GetTargetDistance(mTargetX,mTargetY), organParam.rallyDistance);
        switch (mCurPhase)
        {
            case ePhase.PHASE_SUMMARY: SetUI_SUMMARY(CurOrgData, mode); break;
            case ePhase.PHASE_DETAIL:  SetUI_DETAIL(CurOrgData, mode);  break;
            case ePhase.PHASE_ONCE:    SetUI_ONCE(CurOrgData, mode);  break;
        }

        SetupBottom(CurOrgData, mDataInfo, isResetTime);

        SetupHelp(mode);
	}
	
	/// <summary>
	/// The first panel gets a clip height of 0, which hides the slot bar, and sits at y = 30 + 250
	/// + 20 = 300. The second grid is rebuilt with the summary sections.
	/// </summary>
	private void SetUI_SUMMARY(OrgData orgData, eATTACK_MODE mode)
	{
		ResetGridList(orgData, mDataInfo);
		SetActive(Components.Tab, true);
		firstPanel.baseClipRegion = new Vector4(0, 0, 800f, 0);
		firstPanel.Update();
		firstPanel.gameObject.transform.localPosition = new Vector3(0f, 30 + 250 + 20, 0f);

        secondPanel.Update();

        secondItemList = GetSecondGridList(orgData, mDataInfo);
        secondGrid.ResetPosition(secondItemList);
        secondScrollView.ResetPosition();
		
		SetupTitle(orgData, mDataInfo);
	}

    /// <summary>
    /// The clip region is sized to the first grid's height and centered at half that height below
    /// the panel origin. For a height of 200 the center is at -100, so the region spans 0 to -200.
    /// The selection is cloned at the end so cancel can undo the edits.
    /// </summary>
    private void SetUI_DETAIL(OrgData orgData, eATTACK_MODE mode)
	{
		ResetGridList(orgData, mDataInfo);
		SetActive(Components.Tab, false);

        firstItemList = GetFirstGridList(orgData, mDataInfo);
		float offsetY = firstGrid.ResetPosition(firstItemList);
		firstScrollView.ResetPosition();
        firstPanel.baseClipRegion = new Vector4(0f, -(offsetY * 0.5f),  800f, offsetY);
		firstPanel.Update();
		firstPanel.gameObject.transform.localPosition = new Vector3(0.0f, 400f, 0.0f);

        secondPanel.Update();

        secondItemList = GetSecondGridList(orgData, mDataInfo);
        secondGrid.ResetPosition(secondItemList);
        secondScrollView.ResetPosition();
		
		SetupTitle(orgData, mDataInfo);
		
		backOrgData = orgData.Clone() as OrgData;
    }

    //출격인원 배치(첫번째 칸) + 상단 배치(두번째칸)
    //실제 출격부대의 슬롯만 전개한다.
    private void SetUI_ONCE(OrgData orgData, eATTACK_MODE mode)
    {
        // Same as the detail build, except the tab is not toggled and the first panel stays at y
        // 300.
        ResetGridList(orgData, mDataInfo);

        firstItemList = GetFirstGridList(orgData, mDataInfo);        
        float offsetY = firstGrid.ResetPosition(firstItemList);
        firstScrollView.ResetPosition();
        firstPanel.baseClipRegion = new Vector4(0f, -(offsetY * 0.5f), 800f, offsetY);
        firstPanel.Update();
        firstPanel.gameObject.transform.localPosition = new Vector3(0f, 30 + 250 + 20, 0f);

        secondPanel.Update();

        secondItemList = GetSecondGridList(orgData, mDataInfo);
        secondGrid.ResetPosition(secondItemList);
        secondScrollView.ResetPosition();

        SetupTitle(orgData, mDataInfo);

        backOrgData = orgData.Clone() as OrgData;
    }

	/// <summary>
	/// Instantiates the prefab under the first grid, activates it and gives it its data. The typed
	/// overloads below return null through the `as` cast if the component is not of type T.
	/// </summary>
	protected JCGridItem AddFirstGrid(GameObject prefab, GridItemData data)
	{
		GameObject itemObject = Instantiate(prefab, firstGrid.transform) as GameObject;
		itemObject.SetActive(true);
		JCGridItem jcItem = itemObject.GetComponent<JCGridItem>();
		jcItem.SetData(data);
		return jcItem;
	}

    protected T AddFirstGrid<T>(GameObject prefab, GridItemData data) where T : JCGridItem
    {
        GameObject itemObject = Instantiate(prefab, firstGrid.transform) as GameObject;
        itemObject.SetActive(true);
        JCGridItem jcItem = itemObject.GetComponent<JCGridItem>();
        jcItem.SetData(data);
        return jcItem as T;
    }

    protected T AddSecondGrid<T>(GameObject prefab, GridItemData data) where T : JCGridItem
    {
        GameObject itemObject = Instantiate(prefab, secondGrid.transform) as GameObject;
        itemObject.SetActive(true);
        JCGridItem jcItem = itemObject.GetComponent<JCGridItem>();
        jcItem.SetData(data);
        return jcItem as T;
    }

    protected JCGridItem AddSecondGrid(GameObject prefab, GridItemData data)
	{
		GameObject itemObject = Instantiate(prefab, secondGrid.transform) as GameObject;
		itemObject.SetActive(true);
		JCGridItem jcItem = itemObject.GetComponent<JCGridItem>();
		jcItem.SetData(data);
		return jcItem;
	}

    /// <summary>
    /// Lists every ship the side can send, sorted by the mode's comparer and quick type. Each is
    /// marked selected when the current selection holds its UID, and each entry's button is hooked
    /// to OnClick_DetailShip.
    /// </summary>
    private List<JCGridItem> GetSecondGridDetailList_Ship(OrgData orgData, Datas.OrganizationInfoData dataInfo)
	{
		List<JCGridItem> itemList = new List<JCGridItem>();
		
		List<Ship> shipList = NrTSingleton<User>.Instance.GetOrganShipList(mCurBeginPos, mDataInfo);
		shipList.Sort(new Ship.ShipComparer(dataInfo.Type,mDataInfo.QuickType));

        for (int unitIndex = 0; unitIndex < shipList.Count; unitIndex++)
		{
			Ship ship = shipList[unitIndex];
			if (ship == null)
				continue;

            if(orgData.FindShip(ship.ShipUID,mCurBeginPos) != null)
            {
                GridItem_DetailShip item = AddSecondGrid<GridItem_DetailShip>(sAsset.Attack_Detail_Ship, new GridItem_DetailShipData(ship, true));
                item.OnSelectButton += OnClick_DetailShip;
                mDetail_Info.Add(item);
                itemList.Add(item);
            }
            else
            {
                GridItem_DetailShip item = AddSecondGrid<GridItem_DetailShip>(sAsset.Attack_Detail_Ship, new GridItem_DetailShipData(ship, false));
                item.OnSelectButton += OnClick_DetailShip;
                mDetail_Info.Add(item);
                itemList.Add(item);
            }
		}
		return itemList;
	}

    /// <summary>
    /// A squadron is in range when its buffed distance limit covers the target distance and, if a
    /// rally distance is set, the rally distance too. For example a limit of 300 with a distance of
    /// 250 and a rally of 320 is out of range. During the empire air-strike quest every squadron
    /// counts as in range.
    /// </summary>
    private List<JCGridItem> GetSecondGridDetailList_Air(OrgData orgData, Datas.OrganizationInfoData dataInfo)
	{
        List<JCGridItem> itemList = new List<JCGridItem>();        

        List<Squadron> squadronList = NrTSingleton<User>.Instance.GetOrganSquadronList(mCurBeginPos, mDataInfo, 0.0f, 0.0f);

		int listIndex = 0;
		foreach (Squadron squadron in squadronList)
		{
            long unitUID = squadron.m_lSquadronID;

            bool inRange = true;
            if (!NrTSingleton<User>.Instance.CheckEmpireAirStrikeQuest())
            {
                int limit = squadron.GetBuffedDistanceLimit();
                inRange = limit >= GetTargetDistance(mTargetX, mTargetY);
                if (inRange && organParam.rallyDistance >0f)
                {
                    inRange = limit >= organParam.rallyDistance;
                }
            }
            
            Squadron data = orgData.FindAirWithIndex(unitUID,mCurBeginPos);
            // A squadron is shown selected only if it is both in the selection and in range. An
            // out-of-range squadron still in the saved selection therefore appears unselected.
            if (data != null && inRange)
            {
                GridItem_DetailAirData detailData = new GridItem_DetailAirData(squadron, true, AirMax(), mDataInfo.AirForce, inRange);
                GridItem_DetailAir item = AddSecondGrid<GridItem_DetailAir>(sAsset.Attack_Detail_Air, detailData);
                item.OnSelectButton += OnClick_DetailSquadron;
                mDetail_Info.Add(item);
                itemList.Add(item);
            }
            else
            {
                GridItem_DetailAir item = AddSecondGrid<GridItem_DetailAir>(sAsset.Attack_Detail_Air, new GridItem_DetailAirData(squadron, false, AirMax(), mDataInfo.AirForce, inRange));
                item.OnSelectButton += OnClick_DetailSquadron;
                mDetail_Info.Add(item);
                itemList.Add(item);
            }

			listIndex++;
		}
        return itemList;
	}

    /// <summary>
    /// Lists every army kind the side holds in reverse of the user list's order, skipping kinds
    /// with no soldiers. The item's maximum is the held count clamped to ArmyMaxCount: 500 held
    /// with a cap of 300 gives 300.
    /// </summary>
    private List<JCGridItem> GetSecondGridDetailList_Army(OrgData orgData, Datas.OrganizationInfoData dataInfo)
	{
        List<JCGridItem> itemList = new List<JCGridItem>();

		List<KeyValuePair<int, int>> userTotalArmyList = NrTSingleton<User>.Instance.GetOrganArmyList(mCurBeginPos);
		userTotalArmyList.Reverse();

		foreach (KeyValuePair<int, int> soldier in userTotalArmyList)
		{			
			int kind = soldier.Key;
			int hasCount = soldier.Value;
			KeyValuePair<int, int> fitCount = orgData.FindArmy(kind, mCurBeginPos);
            if(hasCount <= 0)
            {
                continue;
            }

            int hasNum = fitCount.Value;
			int emp_max = Mathf.Clamp(hasCount, 0, ArmyMaxCount());

            if (fitCount.Value > 0)
            {
                GridItem_DetailRand item = AddSecondGrid<GridItem_DetailRand>(sAsset.Attack_Detail_Army,
                                                                              new GridItem_DetailRandData(mDataInfo, true, kind, hasNum, emp_max, mCurBeginPos, 0));
                item.OnUpdateDetail += OnClick_DetailArmy;
                mDetail_Info.Add(item);
                itemList.Add(item);
            }
            else
            {
                GridItem_DetailRand item = AddSecondGrid<GridItem_DetailRand>(sAsset.Attack_Detail_Army,
                                                                              new GridItem_DetailRandData(mDataInfo, false, kind, hasNum, emp_max, mCurBeginPos, 0));
                item.OnUpdateDetail += OnClick_DetailArmy;
                mDetail_Info.Add(item);
                itemList.Add(item);
            }
		}

		return itemList;
	}

    /// <summary>
    /// Sums the battle power of the selection on the current side. Ships and squadrons are looked
    /// up again by id, and army power uses each kind's class from the army table.
    /// </summary>
    private double GetBattlePower()
    {
        double battlePower = 0.0f;
        foreach (Ship ship in mOrgData.GetShipList(mCurBeginPos))
        {
            var SearchShip = NrTSingleton<User>.Instance.GetSearchShipInfo(ship.ShipUID);
            battlePower += BattleManager.ShipBattlePower(NrTSingleton<User>.Instance.UID, ship.ShipUID, SearchShip.ShipKind, SearchShip);
        }

        foreach (Squadron squadron in mOrgData.GetSquadronList(mCurBeginPos))
        {
            var SearchShip = NrTSingleton<User>.Instance.GetSearchSquadronInfo(squadron.m_lSquadronID);
            battlePower += BattleManager.SquadronBattlePower(NrTSingleton<User>.Instance.UID, SearchShip);
        }

        foreach (KeyValuePair<int, int> pair in mOrgData.GetArmyList(mCurBeginPos))
        {
            int armyClass = Datas.ArmyInfo.Find(pair.Key).ArmyClass;
            battlePower += BattleManager.ArmyBattlePower(NrTSingleton<User>.Instance.UID, pair.Key, pair.Value, armyClass);
        }

        return battlePower;
    }
    
	/// <summary>
	/// Total current maximum lodage of the selected ships. Ships the user lookup cannot find add
	/// nothing.
	/// </summary>
	protected int GetCapacity()
    {
        int capacity = 0;
        foreach (var pair in mOrgData.GetShipList(mCurBeginPos))
        {
            Ship ship = NrTSingleton<User>.Instance.GetSearchShipInfo(pair.ShipUID);
            if (ship == null)
                continue;

            capacity +=  ship.GetCurMaxLodage();
        }
        return capacity;
    }

    /// <summary>
    /// Measures from the home base or from the forward-deployed carrier, depending on the current
    /// side.
    /// </summary>
    private int GetTargetDistance(short targetX, short targetY)
    {
        if (mCurBeginPos == DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD)
        {
            return GetTargetDistanceFromHomeBase(targetX, targetY);
        }else
        {
            return GetTargetDistanceFromCarrier(targetX,targetY);
        }

    }

	/// <summary>
	/// Returns 0 for strike territory and for air strikes during the empire quest, which turns off
	/// range limits. Otherwise it is the map distance in the X-Z plane times 6, truncated to an
	/// int. A base at (0,0) and a target at (3,4) give 5 * 6 = 30.
	/// </summary>
	protected int GetTargetDistanceFromHomeBase(short targetX, short targetY)
	{
        if(mDataInfo.Type == eATTACK_MODE.ATTACK_STRIKE_TERRITORY)
        {
            return 0;
        }
        if(mDataInfo.Type == eATTACK_MODE.ATTACK_AIRSTRIKE && NrTSingleton<User>.Instance.CheckEmpireAirStrikeQuest())
        {
            return 0;
        }
		Vector3 myPos = Vector3.zero;
		myPos.x = NrTSingleton<User>.Instance.GetHomeBaseFieldPosX;
		myPos.z = NrTSingleton<User>.Instance.GetHomeBaseFieldPosY;
		return (int)(Vector3.Distance(myPos, new Vector3(targetX, 0, targetY)) * 6f);
	}

    /// <summary>
    /// Same formula from the forward deployment position, with no zero cases.
    /// </summary>
    protected int GetTargetDistanceFromCarrier(short targetX, short targetY)
    {
        Vector3 myPos = Vector3.zero;
        myPos.x = NrTSingleton<Territory>.Instance.GetForwardDeployFieldPosX();
        myPos.z = NrTSingleton<Territory>.Instance.GetForwardDeployFieldPosY();
        return (int)(Vector3.Distance(myPos, new Vector3(targetX, 0, targetY)) * 6f);
    }

    /// <summary>
    /// Only DETAIL moves back to SUMMARY; ONCE stays ONCE. The form is always rebuilt with a new
    /// sailing-time request.
    /// </summary>
    protected void SetChangeSummaryPhase()
	{
		if (mCurPhase == ePhase.PHASE_DETAIL)
		{
			mCurPhase = ePhase.PHASE_SUMMARY;
		}
		SetUI(organParam, mCurBeginPos, true);
	}

    /// <summary>
    /// Only SUMMARY moves to DETAIL; in ONCE the phase stays and only the edited type changes. The
    /// rebuild skips the sailing-time request.
    /// </summary>
    protected void SetChangeDetailPhase(DEFINE.GameDefine.eCOMMON_UNIT_TYPE slotItem)
	{
		if (mCurPhase == ePhase.PHASE_SUMMARY)
		{
			mCurPhase = ePhase.PHASE_DETAIL;
		}
		mCurDetailSlotType = slotItem;
		SetUI(organParam, mCurBeginPos, false);
	}

    /// <summary>
    /// Forces the once phase for one unit type from any phase and rebuilds with a sailing-time
    /// request.
    /// </summary>
    protected void SetChangeOncePhase(DEFINE.GameDefine.eCOMMON_UNIT_TYPE slotItem)
    {
        mCurPhase = ePhase.PHASE_ONCE;
        mCurDetailSlotType = slotItem;
        SetUI(organParam, mCurBeginPos, true); 
    }

    /// <summary>
    /// Fills the point labels for the mode's cost type. Only stamina shows the plus background and
    /// moves the label to (-50,1,0). For strike items the cost labels read FREE during a free
    /// deployment or needPoint when tickets remain. Without tickets, the attack label shows the
    /// cash cost while the other label keeps needPoint.
    /// </summary>
    private void UseItemSetting()
	{
		Sprite_Plus_Bg.SetActive(false);

        long needPoint = GetNeedItemCount();
        switch (mDataInfo.UsePoint) {
            case eUSE_ORGAN_POINT.STAMINA:
                Sprite_Plus_Bg.SetActive(true);
                Label_UseItem.transform.localPosition = new Vector3(-50, 1, 0);

				Label_UseItem.text = string.Format("{0}/{1}", NrTSingleton<User>.Instance.LORD.GetStamina(), NrTSingleton<User>.Instance.LORD.GetMaxStamina());
                Label_NotanAttack_UseNumber.text = string.Format("{0}", needPoint);
                
				Label_Attack_UseNumber.text = string.Format("{0}", needPoint);
                break;
            case eUSE_ORGAN_POINT.SACK:
				Label_UseItem.text = string.Format("{0}/{1}", NrTSingleton<User>.Instance.LORD.GetSack(), NrTSingleton<User>.Instance.LORD.GetMaxSack());

                Label_NotanAttack_UseNumber.text = string.Format("{0}",needPoint);
                Label_Attack_UseNumber.text = string.Format("{0}", needPoint);
                break;
            case eUSE_ORGAN_POINT.STRIKE_ITEM:
                Label_UseItem.text = string.Format("{0}", ForwardDeploy.GetForwardDeployTicketCount());

                if (ForwardDeploy.IsFreeForwardDeploy())
                {
                    Label_NotanAttack_UseNumber.text = string.Format("{0}", "FREE");
                    Label_Attack_UseNumber.text = string.Format("{0}", "FREE");
                }
                else if (0 < ForwardDeploy.GetForwardDeployTicketCount())
                {
                    Label_NotanAttack_UseNumber.text = string.Format("{0}", needPoint);
                    Label_Attack_UseNumber.text = string.Format("{0}", needPoint);
                }
                else
                {
                    long cashCost = ConstInfo.CarrierAssaultCost;

                    Label_NotanAttack_UseNumber.text = string.Format("{0}", needPoint);
                    Label_Attack_UseNumber.text = string.Format("{0}", cashCost);
                }
                break;

        }
	}

    /// <summary>
    /// Returns the first air candidate of the detail list, or null, so callers outside the dialog
    /// can point at it.
    /// </summary>
    public JCGridItem GetFirstAirItem()
    {
        for (int i = 0; i < mDetail_Info.Count; i++)
        {
            GridItem_DetailAir itemAirDetail = mDetail_Info[i] as GridItem_DetailAir;
            if (itemAirDetail != null)
            {
                return itemAirDetail;
            }
        }
        return null;
    }

    public JCGridItem GetFirstArmyItem()
    {
        for (int i = 0; i < mDetail_Info.Count; i++)
        {
            GridItem_DetailRand itemRandDetail = mDetail_Info[i] as GridItem_DetailRand;
            if (itemRandDetail != null)
            {
                return itemRandDetail;
            }
        }
        return null;
    }
    
	/// <summary>
	/// Removes the ship from the selection of the current side, then unchecks its candidate entry
	/// in the detail list if one is listed.
	/// </summary>
	private void RemoveShip(GridItem_ExShipData slotShipData, Ship ship)
	{
		mOrgData.RemoveShip(ship.ShipUID,mCurBeginPos);
		for (int i = 0; i < mDetail_Info.Count; i++)
		{
            GridItem_DetailShip item = (GridItem_DetailShip)mDetail_Info.Find(x => (x as GridItem_DetailShip).ShipID == ship.ShipUID);
            if(item != null)
            {
                item.SetActiveDetail(false);
                break;
            }
        }
	}
	
	/// <summary>
	/// Same for a squadron, matched by squadron id.
	/// </summary>
	private void RemoveAir(GridItem_ExAirData slotAirData, Squadron air)
	{
        mOrgData.RemoveSquadron(air.m_lSquadronID,mCurBeginPos);
		for (int i = 0; i < mDetail_Info.Count; i++)
		{
            GridItem_DetailAir item = (GridItem_DetailAir)mDetail_Info.Find(x => (x as GridItem_DetailAir).SquadronID == air.m_lSquadronID);
            if(item != null)
            {
                item.SetActiveDetail(false);
                break;
            }
        }
	}
	
	/// <summary>
	/// Removes the whole army kind from the selection and unchecks its candidate entry.
	/// </summary>
	private void RemoveArmy(GridItem_ExArmyData slotArmyData, KeyValuePair<int, int> army)
	{		
		mOrgData.RemoveArmy(army.Key,mCurBeginPos);
		for (int i = 0; i < mDetail_Info.Count; i++)
		{
            GridItem_DetailRand item = (GridItem_DetailRand)mDetail_Info.Find(x => (x as GridItem_DetailRand).ArmyKind == army.Key);
            if(item != null)
            {
                item.SetActiveDetail(false);
                break;
            }
        }
	}

    /// <summary>
    /// Asks the server for organization info on the current ships and squadrons, sending the mode,
    /// the origin position for the current side and the target coordinates. Army units are not part
    /// of this request, which is why army edits skip it.
    /// </summary>
    protected virtual void ReqSailingTime(Datas.eATTACK_MODE mode)
    {
        ePACKET_ID send = ePACKET_ID.GS_GET_ORGANIZATION_INFO_REQ;
        ePACKET_ID recv = ePACKET_ID.GS_GET_ORGANIZATION_INFO_ACK;
        NFlatBufferBuilder.SendBytes<GS_GET_ORGANIZATION_INFO_REQ>(send, recv, delegate()
        {
            short toX = mTargetX;
            short toY = mTargetY;

            List<long> shipIDsList = mOrgData.GetShipIDList(mCurBeginPos);
            List<long> squadronIDsList = mOrgData.GetSquadronIDList(mCurBeginPos);
            var ShipIDx = GS_GET_ORGANIZATION_INFO_REQ.CreateShipIDXVector(NFlatBufferBuilder.FBB, shipIDsList.ToArray());
            var SquadronIDx = GS_GET_ORGANIZATION_INFO_REQ.CreateSquadronIDXVector(NFlatBufferBuilder.FBB, squadronIDsList.ToArray());
            object sendObject_FS_GET_ORGANIZATION_INFO_REQ = GS_GET_ORGANIZATION_INFO_REQ.CreateGS_GET_ORGANIZATION_INFO_REQ(NFlatBufferBuilder.FBB, (int)mode, ShipIDx, SquadronIDx, NrTSingleton<User>.Instance.Field_Pos_X(GameLogic.Field.FieldType.TERRITORY, mCurBeginPos), NrTSingleton<User>.Instance.Field_Pos_Y(GameLogic.Field.FieldType.TERRITORY, mCurBeginPos), toX, toY);
            return sendObject_FS_GET_ORGANIZATION_INFO_REQ;
        }, false);
    }

    private void ResetWarning()
    {
        Warning = false;
    }

    /// <summary>
    /// Set once the strike-territory dock tutorial has been started, so CheckAttackable shows it at
    /// most once while the flag stays true.
    /// </summary>
    protected bool Warning = false;

    #region PrevOrganInfo

    /// <summary>
    /// Prefab set loaded in Open and used by every grid builder.
    /// </summary>
    private SAssetAttackOrgan sAsset;

    /// <summary>
    /// 저장된 이전 편성 정보 중 현재 보유하고 편성 가능한 유닛만 남겨 OrgData를 만든다.
    /// </summary>
    /// <param name="group"></param>
    /// <param name="mDataInfo"></param>
    /// <returns></returns>
    private static OrgData LoadPrevOrganInfo(short group, OrganizationInfoData mDataInfo,float distanceFromBase,float distanceFromCarrier, float rallyDistance)
    {
        // Reads all saved groups and keeps the saved units of this group that the player can still
        // send now. Ships and squadrons are kept in the order of the player's current candidate
        // lists, not the saved order. It returns null when no file exists or the group has no
        // entry.
        Dictionary<short, OrgData> loadData = LoadPrevOrganInfo(mDataInfo.QuickType, mDataInfo.Type);

        if (loadData != null && loadData.ContainsKey(group))
        {
            OrgData orgData = loadData[group];

            List<Ship> territoryShipList = new List<Ship>();
            List<Squadron> territorySquadronList = new List<Squadron>();
            List<KeyValuePair<int, int>> territoryArmyList = new List<KeyValuePair<int, int>>();
            
            List<Ship> carrierShipList = new List<Ship>();
            List<Squadron> carrierSquadronList = new List<Squadron>();
            List<KeyValuePair<int, int>> carrierArmyList = new List<KeyValuePair<int, int>>();

            List<Ship> userTeritory   = NrTSingleton<User>.Instance.GetOrganShipList(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD, mDataInfo);
            List<Ship> orgTerritoryShipList   = orgData.GetShipList(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD);
            for (int index = 0; index < userTeritory.Count; index++)
            {
                Ship org = orgTerritoryShipList.Find(x => x.ShipUID == userTeritory[index].ShipUID); //기록된 함선 uid를 UnitList에서 정보를 뽑아온다.
                if (org != null && org.ShipUID > 0)
                {
                    territoryShipList.Add(org);
                }
            }

            List<Ship> userCarrierShips = NrTSingleton<User>.Instance.GetOrganShipList(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER, mDataInfo);
            List<Ship> orgCarrierShipList = orgData.GetShipList(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER);
            for (int index = 0; index < userCarrierShips.Count; index++)
            {
                Ship org = orgCarrierShipList.Find(x => x.ShipUID == userCarrierShips[index].ShipUID); //기록된 함선 uid를 UnitList에서 정보를 뽑아온다.
                if (org != null && org.ShipUID > 0)
                {
                    carrierShipList.Add(org);
                }
            }

            // Squadrons are filtered with the distance from their own origin, so a saved squadron
            // now out of range for the target is dropped on load.
            List<Squadron> userTeritorySquadron = NrTSingleton<User>.Instance.GetOrganSquadronList(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD, mDataInfo,distanceFromBase,rallyDistance);
            List<Squadron> orgTerritorySquadronList = orgData.GetSquadronList(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD);
            foreach (Squadron squadron in userTeritorySquadron)
            {
                Squadron org = orgTerritorySquadronList.Find(x => x.m_lSquadronID == squadron.m_lSquadronID);
                if (org != null && org.m_lSquadronID > 0)
                {
                    territorySquadronList.Add(org);
                }
            }

            List<Squadron> userCarrierSquadron = NrTSingleton<User>.Instance.GetOrganSquadronList(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER, mDataInfo, distanceFromCarrier,rallyDistance);
            List<Squadron> orgCarrierSquadronList = orgData.GetSquadronList(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER);
            foreach (Squadron squadron in userCarrierSquadron)
            {
                Squadron org = orgCarrierSquadronList.Find(x => x.m_lSquadronID == squadron.m_lSquadronID);
                if (org != null && org.m_lSquadronID > 0)
                {
                    carrierSquadronList.Add(org);
                }
            }

            List<KeyValuePair<int, int>> userTerritoryArmyList = NrTSingleton<User>.Instance.GetOrganArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD);
            List<KeyValuePair<int, int>> orgTerritoryArmyList = orgData.GetArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD);
            for (int orgArmyIndex = 0;orgArmyIndex < orgTerritoryArmyList.Count; orgArmyIndex++)
            {
                //군번
                short kind = (short)orgTerritoryArmyList[orgArmyIndex].Key;

                //존재하는 군인인지 체크, 
                KeyValuePair<int, int> userTerritoryArmy = userTerritoryArmyList.Find(x => x.Key == orgTerritoryArmyList[orgArmyIndex].Key);
                // List.Find returns a default pair with key 0 when nothing matches, so key 0 means
                // the player no longer holds that kind. Held kinds keep the saved count clamped to
                // what is held: 200 saved with 120 held gives 120.
                if (userTerritoryArmy.Key != 0)
                {
                    int count = Mathf.Clamp(orgTerritoryArmyList[orgArmyIndex].Value, 0, userTerritoryArmy.Value);
                    if (count > 0)
                    {
                        territoryArmyList.Add(new KeyValuePair<int, int>(kind, count));
                    }
                }
            }

            List<KeyValuePair<int, int>> userCarrierAramyList = NrTSingleton<User>.Instance.GetOrganArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER);
            List<KeyValuePair<int, int>> orgCarrierArmyList = orgData.GetArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER);
            for (int orgArmyIndex = 0; orgArmyIndex < orgCarrierArmyList.Count; orgArmyIndex++)
            {
                int kind = orgCarrierArmyList[orgArmyIndex].Key;

                //존재하는 군인인지 체크, 군번!(kind)이 보유한 부대중에 존재하는지 탐색해본다.
                KeyValuePair<int, int> userCarrierArmy = userCarrierAramyList.Find(x => x.Key == orgCarrierArmyList[orgArmyIndex].Key);
                if (userCarrierArmy.Key != 0)
                {
                    int count = Mathf.Clamp(orgCarrierArmyList[orgArmyIndex].Value, 0, userCarrierArmy.Value);
                    if (count > 0)
                    {
                        carrierArmyList.Add(new KeyValuePair<int, int>(kind, count));
                    }
                }
            }

            OrgData createOrgData = new OrgData(group,territoryShipList, territorySquadronList, territoryArmyList
                , carrierShipList, carrierSquadronList, carrierArmyList);

            return createOrgData;
        }
        return null;
    }

    /// <summary>
    /// 저장된 이전 출격 편성 정보를 읽는다.
    /// Dic
    ///  - key : 편성 그룹
    ///  - value : 거점/항모 별 함선, 항공, 육상 정보 OrgData
    /// </summary>
    /// <param name="quickType"></param>
    /// <returns></returns>
    private static Dictionary<short, OrgData> LoadPrevOrganInfo(eQUICK_SORT_TYPE quickType, eATTACK_MODE attackType)
    {
        // Reads the whole save file as one FlatBuffers root and turns each entry into an OrgData
        // keyed by its group type. Unit ids are resolved to the player's current units, and ids
        // with no match are dropped. When two entries share a type, the first one is kept.
        string destPath = Path.Combine(Application.persistentDataPath, "UserPreDeparture.bytes");
        // The packet object is returned to its pool when the using block ends, including on the
        // early return for a missing file.
        using (PacketPool<PrevOrganInfos> pack = new PacketPool<PrevOrganInfos>())
        {
            Dictionary<short, OrgData> dataDic = new Dictionary<short, OrgData>();

            if (!File.Exists(destPath))
            {
                return null;
            }

            byte[] bytes = File.ReadAllBytes(destPath);
            ByteBuffer bb = new ByteBuffer(bytes);

            PrevOrganInfos root = PrevOrganInfos.GetRootAsPrevOrganInfos(bb, pack.NewPacket());
            for (int i = 0; i < root.DatasLength; i++)
            {
                List<Ship> shipList = new List<Ship>();

                List<Squadron> squadronList = new List<Squadron>();

                List<KeyValuePair<int, int>> armyList = new List<KeyValuePair<int, int>>();


                List<Ship> shipList2 = new List<Ship>();
                List<Squadron> squadronList2 = new List<Squadron>();
                List<KeyValuePair<int, int>> armyList2 = new List<KeyValuePair<int, int>>();

                PrevOrganInfo data = root.GetDatas(i);
                short type = data.Type;
                for (int j = 0; j < data.Territory.ShipIDsLength; j++)
                {
                    long unit_uid = data.Territory.GetShipIDs(j);

                    Ship ship = new Ship();
                    // In strike-territory mode the territory ships are resolved through the search
                    // lookup, the same lookup used for carrier ships below, instead of
                    // GetShipInfo.
                    if(attackType == eATTACK_MODE.ATTACK_STRIKE_TERRITORY)
                    {
                        //잠수함을 두번 돌릴수 있으므로 도크유닛을 검색해 받아옴,다만, 도크에 들어간 유닛은 화면에 등록되지 않음
                        ship = NrTSingleton<User>.Instance.GetSearchShipInfo(unit_uid);
                    }
                    else
                    {
                        ship = NrTSingleton<User>.Instance.GetShipInfo(unit_uid);
                    }

                    if (ship == null)
                        continue;
                    shipList.Add(ship);
                }

                for (int j = 0; j < data.Territory.MSquadronIDsLength; j++)
                {
                    long unit_uid = data.Territory.GetMSquadronIDs(j);

                    Squadron airCraft = new Squadron();
                    if (attackType == eATTACK_MODE.ATTACK_STRIKE_TERRITORY)
                    {
                        airCraft = NrTSingleton<User>.Instance.GetSearchSquadronInfo(unit_uid);
                    }
                    else
                    {
                        airCraft = NrTSingleton<User>.Instance.GetSquadron(unit_uid);
                    }
                    if (airCraft == null)
                        continue;
                    squadronList.Add(airCraft);
                }

                // Army entries are copied as stored, without checking holdings. The filtering
                // overload later clamps them to what is held.
                for (int j = 0; j < data.Territory.MArmysLength; j++)
                {
                    IntPair armyValue = data.Territory.GetMArmys(j);
                    armyList.Add(new KeyValuePair<int, int>(armyValue.Key, armyValue.Value));
                }

                for (int j = 0; j < data.Carrier.ShipIDsLength; j++)
                {
                    long unit_uid = data.Carrier.GetShipIDs(j);

                    Ship ship = NrTSingleton<User>.Instance.GetSearchShipInfo(unit_uid);
                    if (ship == null)
                        continue;

                    shipList2.Add(ship);
                }

                for (int j = 0; j < data.Carrier.MSquadronIDsLength; j++)
                {
                    long unit_uid = data.Carrier.GetMSquadronIDs(j);

                    Squadron airCraft = NrTSingleton<User>.Instance.GetSearchSquadronInfo(unit_uid);
                    if (airCraft == null)
                        continue;
                    squadronList2.Add(airCraft);
                }

                for (int j = 0; j < data.Carrier.MArmysLength; j++)
                {
                    IntPair armyValue = data.Carrier.GetMArmys(j);
                    armyList2.Add(new KeyValuePair<int, int>(armyValue.Key, armyValue.Value));
                }

                OrgData orgData = new OrgData(data.Type, shipList, squadronList, armyList
                    , shipList2, squadronList2, armyList2);

                if (!dataDic.ContainsKey(data.Type))
                {
                    dataDic.Add(data.Type, orgData);
                }
            }
            return dataDic;
        }
    }

    /// <summary>
    /// Returns the first candidate of any type, or null when the detail list is empty, for tutorial
    /// pointers.
    /// </summary>
    public JCGridItem GetFirstShipItem()
    {
        if (mDetail_Info.Count <= 0)
            return null;

        return mDetail_Info[0];
    }

    /// <summary>
    /// True when the selection for the current side returns an entry with a positive ship UID.
    /// </summary>
    public bool AlreadySelectedItem(long lShipID)
    {
        var selectShip = CurOrgData.FindShip(lShipID,mCurBeginPos);
        if (selectShip.ShipUID > 0)
            return true;
        
        return false;
    }

    public bool AlreadySelectedArmyItem(int kind)
    {      
        return CurOrgData.HasArmy(kind,mCurBeginPos);
    }

    /// <summary>
    /// Tutorial helper that reads the second-grid item at fixed position 1 and returns the object
    /// of its first slot. An item of another kind at that position yields null.
    /// </summary>
    public GameObject GetFirstShipSlot()
    {
        GridItem_Slot item = secondItemList[1] as GridItem_Slot;

        if (item == null)
        {
            return null;
        }

        return item.GetSlotsItemObject(0);
    }

    /// <summary>
    /// Same as GetFirstShipSlot, but for the item at fixed position 4.
    /// </summary>
    public GameObject GetFirstAirportSlot()
    {
        GridItem_Slot item = secondItemList[4] as GridItem_Slot;
        if (item == null)
        {
            return null;
        }
        return item.GetSlotsItemObject(0);
    }

	/// <summary>
	/// Same as GetFirstShipSlot, but for the item at fixed position 7.
	/// </summary>
	public GameObject GetFirstArmySlot()
	{
		GridItem_Slot item = secondItemList[7] as GridItem_Slot;
        if (item == null)
        {
            return null;
        }
        return item.GetSlotsItemObject(0);
    }

    /// <summary>
    /// Checks whether the first slot of the item at position 4 shows an aircraft. It is false when
    /// that item is not a slot row or the slot is not an air slot.
    /// </summary>
    public bool CheckFirstAirportSlotIsNotEmpty()
    {
        GridItem_Slot item = secondItemList[4] as GridItem_Slot;
        if (item == null)
        {
            return false;
        }

        AirSlotItem slotItem = item.GetSlotsItem(0) as AirSlotItem;
        if (slotItem == null)
        {
            return false;
        }

        return slotItem.air.activeSelf;  //비행기객체 켜져잇는지 확인
    }
    /// <summary>
    /// Same test on the item at position 7 for an army slot.
    /// </summary>
    public bool CheckFirstArmySlotIsNotEmpty()
    {
        GridItem_Slot item = secondItemList[7] as GridItem_Slot;
        if (item == null)
        {
            return false;
        }

        ArmySlotItem slotItem = item.GetSlotsItem(0) as ArmySlotItem;
        if (slotItem == null)
        {
            return false;
        }

        return slotItem.listArmy.activeSelf;  //육군슬롯객체 켜져잇는지 확인
    }
    /// <summary>
    /// Same test on the item at position 1 for a ship slot.
    /// </summary>
    public bool CheckFirstShipSlotHaveShip()
    {
        GridItem_Slot item = secondItemList[1] as GridItem_Slot;
        if (item == null)
        {
            return false;
        }

        ShipSlotItem slotItem = item.GetSlotsItem(0) as ShipSlotItem;
        if (slotItem == null)
        {
            return false;
        }

        return slotItem.listShip.activeSelf;  //함선객체 켜져잇는지 확인
    }

    //튜토리얼 출격용
    /// <summary>
    /// 출격버튼 오브젝트 리턴
    /// </summary>
    /// <returns></returns>
    public GameObject GetChangeSummaryButton()
    {
        return GetGameObject(Components.Btn_OK);
    }

    /// <summary>
    /// The auto-repair row is hidden when the table value is 0. Otherwise the check mark shows only
    /// when the user's saved flag equals 1.
    /// </summary>
    private void SetAutoRepairUI(sbyte isShowAutoRepair)
    {
        if (isShowAutoRepair == 0)
        {
            SetActive(Components.Repair_Select, false);
        }
        else
        {
            SetActive(Components.Repair_Select, true);
            byte checkBoxFlag = NrTSingleton<User>.Instance.IsAutoRepair();
            if (checkBoxFlag == 1)
            {
                SetActive(Components.Sprite_RepairSelect_Check, true);
            }
            else
            {
                SetActive(Components.Sprite_RepairSelect_Check, false);
            }
        }
    }

    /// <summary>
    /// Toggles the saved flag between 0 and 1, updates the check mark and stores the new value. The
    /// departure requests read this flag when they are sent.
    /// </summary>
    private void OnClick_AutoRepair()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        byte checkBoxFlag = NrTSingleton<User>.Instance.IsAutoRepair();
        checkBoxFlag = checkBoxFlag == 0 ? (byte)1 : (byte)0;
        if (checkBoxFlag == 1)
        {
            SetActive(Components.Sprite_RepairSelect_Check, true);
        }
        else
        {
            SetActive(Components.Sprite_RepairSelect_Check, false);
        }

        NrTSingleton<User>.Instance.SaveAutoRepair(checkBoxFlag);
    }

    /// <summary>
    /// 해당 출격모드의 저장된 편성 정보를 거점/항모 모두 비워 파일에 다시 기록한다.
    /// </summary>
    public void ClearPrevOrganInfo(Datas.eATTACK_MODE attackMode)
    {
        // Empties both sides of this mode's group in the save file. It also stores the looked-up
        // row in mDataInfo, so later calls on this form use that row. It returns without writing
        // when the mode has no organization row.
        string destPath = Path.Combine(Application.persistentDataPath, "UserPreDeparture.bytes");

        mDataInfo = Datas.OrganizationInfo.Find(attackMode);
        if (mDataInfo == null)
        {
            return;
        }

        // Resolved ship and squadron lists come from the player's current units, so saved ids that
        // no longer resolve are dropped when the file is written back.
        OrgData emptyOrgData = new OrgData(mDataInfo.GroupPrevAttackInfo);
        Dictionary<short, OrgData> dataList = LoadPrevOrganInfo(mDataInfo.QuickType, mDataInfo.Type);
        if (dataList != null && dataList.ContainsKey(mDataInfo.GroupPrevAttackInfo))
        {
            dataList[mDataInfo.GroupPrevAttackInfo].SetData(emptyOrgData, DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD);
            dataList[mDataInfo.GroupPrevAttackInfo].SetData(emptyOrgData, DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER);
        }
        else
        {
            // When the file is missing or lacks this group, a fresh dictionary with only the empty
            // group replaces the loaded one. The rewritten file then holds only this group.
            dataList = new Dictionary<short, OrgData>();
            dataList.Add(mDataInfo.GroupPrevAttackInfo, emptyOrgData);
        }

        // Every vector and child table is built before the table that holds it, as FlatBuffers
        // requires, and the builder grows from its initial size of 1.
        FlatBufferBuilder fbb = new FlatBufferBuilder(1);

        Offset<PrevOrganInfo>[] offset = new Offset<PrevOrganInfo>[dataList.Count];
        int offsetIndex = 0;
        foreach (KeyValuePair<short, OrgData> pair in dataList)
        {
            Offset<UnitInfo>[] dataSlot = new Offset<UnitInfo>[2];

            short type = pair.Key;
            OrgData orgData = pair.Value;

            //TERR
            List<long> territoryShipIDsList = new List<long>();
            foreach (Ship ship in orgData.GetShipList(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD))
            {
                territoryShipIDsList.Add(ship.ShipUID);
            }
            var territoryShipIDs = UnitInfo.CreateShipIDsVector(fbb, territoryShipIDsList.ToArray());

            List<long> territoryMSquadronIdsList = new List<long>();
            foreach (Squadron squadron in orgData.GetSquadronList(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD))
            {
                territoryMSquadronIdsList.Add(squadron.m_lSquadronID);
            }
            var territoryMSquadronIDs = UnitInfo.CreateMSquadronIDsVector(fbb, territoryMSquadronIdsList.ToArray());

            // FlatBuffers writes vectors from the back, so pairs added in this forward loop appear
            // in reverse loop order in the stored army vector.
            UnitInfo.StartMArmysVector(fbb, orgData.GetArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD).Count);
            foreach (KeyValuePair<int, int> army in orgData.GetArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD))
            {
                IntPair.CreateIntPair(fbb, army.Key, army.Value);
            }
            var territoryMArmys = fbb.EndVector();

            dataSlot[0] = UnitInfo.CreateUnitInfo(fbb, territoryShipIDs, territoryMSquadronIDs, territoryMArmys);

            //CARR
            List<long> carrierShipIDsList = new List<long>();
            foreach (Ship ship in orgData.GetShipList(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER))
            {
                carrierShipIDsList.Add(ship.ShipUID);
            }
            var carrierShipIDs = UnitInfo.CreateShipIDsVector(fbb, carrierShipIDsList.ToArray());

            List<long> carrierMSquadronIdsList = new List<long>();
            foreach (Squadron squadron in orgData.GetSquadronList(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER))
            {
                carrierMSquadronIdsList.Add(squadron.m_lSquadronID);
            }
            var carrierMSquadronIDs = UnitInfo.CreateMSquadronIDsVector(fbb, carrierMSquadronIdsList.ToArray());

            UnitInfo.StartMArmysVector(fbb, orgData.GetArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER).Count);
            foreach (KeyValuePair<int, int> army in orgData.GetArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER))
            {
                IntPair.CreateIntPair(fbb, army.Key, army.Value);
            }
            var carrierMArmys = fbb.EndVector();

            dataSlot[1] = UnitInfo.CreateUnitInfo(fbb, carrierShipIDs, carrierMSquadronIDs, carrierMArmys);

            offset[offsetIndex] = PrevOrganInfo.CreatePrevOrganInfo(fbb, type, dataSlot[0], dataSlot[1]);
            offsetIndex++;
        }

        var root = PrevOrganInfos.CreatePrevOrganInfos(fbb, PrevOrganInfos.CreateDatasVector(fbb, offset));
        fbb.Finish(root.Value);

        var packet = fbb.DataBuffer;

        // Writes only the finished bytes and replaces the whole file, so every group kept in
        // dataList must be written in this pass.
        File.WriteAllBytes(destPath, fbb.SizedByteArray());
    }

    /// <summary>
    /// 현재 편성 정보를 출격 그룹별로 로컬 파일에 저장한다.
    /// PrevOrganInfos
    ///  =Datas[]
    ///   = PrevOrganInfo
    ///    =Type
    ///    =Territory
    ///     =ShipIDs[]
    ///     =MSquadronIDs[]
    ///     =MArmys[]
    ///    =Carrier
    ///     =ShipIDs[]
    ///     =MSquadronIDs[]
    ///     =MArmys[]
    /// </summary>
    protected void SavePrevOrganInfo()
    {
        // Saves the current selection of the current side into its group, keeping the other side's
        // saved units from the file. The departure methods call it before closing. As in
        // ClearPrevOrganInfo, if the group is not in the file, the file is rewritten holding only
        // this group.
        string destPath = Path.Combine(Application.persistentDataPath, "UserPreDeparture.bytes");

        DEFINE.GameDefine.eDEPARTURE_SIDE curPos = mCurBeginPos;
        Dictionary<short, OrgData> dataList = LoadPrevOrganInfo(mDataInfo.QuickType, mDataInfo.Type);
        if (dataList != null && dataList.ContainsKey(this.mDataInfo.GroupPrevAttackInfo))
        {
            // SetData merges only the side the player departed from. The other side's saved units
            // stay as they were loaded.
            dataList[this.mDataInfo.GroupPrevAttackInfo].SetData(this.CurOrgData, curPos);
        }
        else
        {
            dataList = new Dictionary<short, OrgData>();
            dataList.Add(this.mDataInfo.GroupPrevAttackInfo, this.CurOrgData);
        }

		FlatBufferBuilder fbb = new FlatBufferBuilder(1);

        Offset<PrevOrganInfo>[] offset = new Offset<PrevOrganInfo>[dataList.Count];
        int offsetIndex = 0;
        foreach (KeyValuePair<short, OrgData> pair in dataList)
        {
            Offset<UnitInfo>[] dataSlot = new Offset<UnitInfo>[2];

            short type = pair.Key;
            OrgData orgData = pair.Value;

            //TERR
            List<long> territoryShipIDsList = new List<long>();
            for (int i = 0; i < orgData.GetShipList(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD).Count; i++)
            {
                territoryShipIDsList.Add(orgData.GetShipList(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD)[i].ShipUID);
            }

            var territoryShipIDs = UnitInfo.CreateShipIDsVector(fbb, territoryShipIDsList.ToArray());

            List<long> territoryMSquadronIdsList = new List<long>();
            for (int i = 0; i < orgData.GetSquadronList(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD).Count; i++)
            {
                territoryMSquadronIdsList.Add(orgData.GetSquadronList(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD)[i].m_lSquadronID);
            }

            var territoryMSquadronIDs = UnitInfo.CreateMSquadronIDsVector(fbb, territoryMSquadronIdsList.ToArray());


            // The army pairs are added between StartMArmysVector and EndVector. FlatBuffers writes
            // from the back, so the stored order is the reverse of this loop.
            UnitInfo.StartMArmysVector(fbb, orgData.GetArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD).Count);
            for (int i = 0; i < orgData.GetArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD).Count; i++)
            {
                IntPair.CreateIntPair(fbb, orgData.GetArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD)[i].Key, orgData.GetArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.FIELD)[i].Value);
            }

            var territoryMArmys = fbb.EndVector();

            dataSlot[0] = UnitInfo.CreateUnitInfo(fbb, territoryShipIDs, territoryMSquadronIDs, territoryMArmys);

            //CARR
            List<long> carrierShipIDsList = new List<long>();
            for (int i = 0; i < orgData.GetShipList(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER).Count; i++)
            {
                carrierShipIDsList.Add(orgData.GetShipList(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER)[i].ShipUID);
            }

            var carrierShipIDs = UnitInfo.CreateShipIDsVector(fbb, carrierShipIDsList.ToArray());

            List<long> carrierMSquadronIdsList = new List<long>();
            for (int i = 0; i < orgData.GetSquadronList(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER).Count; i++)
            {
                carrierMSquadronIdsList.Add(orgData.GetSquadronList(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER)[i].m_lSquadronID);
            }

            var carrierMSquadronIDs = UnitInfo.CreateMSquadronIDsVector(fbb, carrierMSquadronIdsList.ToArray());


            UnitInfo.StartMArmysVector(fbb, orgData.GetArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER).Count);
            for (int i = 0; i < orgData.GetArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER).Count; i++)
            {
                IntPair.CreateIntPair(fbb, orgData.GetArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER)[i].Key, orgData.GetArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER)[i].Value);
            }

            var carrierMArmys = fbb.EndVector();

            dataSlot[1] = UnitInfo.CreateUnitInfo(fbb, carrierShipIDs, carrierMSquadronIDs, carrierMArmys);

            offset[offsetIndex] = PrevOrganInfo.CreatePrevOrganInfo(fbb, type, dataSlot[0], dataSlot[1]);
            offsetIndex++;
        }

		var root = PrevOrganInfos.CreatePrevOrganInfos(fbb, PrevOrganInfos.CreateDatasVector(fbb, offset));
		fbb.Finish(root.Value);

		var packet = fbb.DataBuffer;

		// The write replaces the whole file. The next LoadPrevOrganInfo, in SetUI or here, reads
		// this version.
		File.WriteAllBytes(destPath, fbb.SizedByteArray());
    }

    #endregion PrevOrganInfo

} 
