/*
 * Builds and draws one barracks unit-tier cell. BarrackGridItemInfo works out, when it is
 * constructed, whether a unit tier can be hired and whether the tier just below it can be hired.
 * It uses the barracks level data and the skill-tree node named by each unit's unlock condition.
 * BarrackGridItem receives that info as the second element of the grid data array and sets the
 * tier sprite, class icon and tier label. When hiring is not allowed, it grays the cell and shows
 * the lock with the required building level.
 */
using UnityEngine;
public class BarrackGridItemInfo : InfinityGridItemInfo
{
	public Datas.ArmyInfoData unitElem;
	public string Instruction = string.Empty;
    public bool CanHire = false;
    public bool CanPrevTierHire = false;
    public TerritoryBuildingController buildingController = null;

    public BarrackGridItemInfo(Datas.ArmyInfoData info)
	{
		unitElem = info;
		Instruction = unitElem.Instruction;

        if (buildingController == null)
        {
            // A barracks controller must be found here, because its BuildingData is read straight
            // away. Value0 of its current level row is then compared with unit kinds below.
            buildingController = TerritoryController.Instance.GetBuildingController_ByKind((int)eTERRITORY_DEVELOP_OBJECT.eTDO_BARRACK);
        }

        Datas.BuildingInfoData buildingNowInfo = Datas.BuildingInfo.Find(buildingController.BuildingData.kind, buildingController.BuildingData.Level);
        // The unlock condition pairs a skill-tree sheet number (Key), passed to GetNode, with a
        // required node level (Value).
        int sheetNumber = info.UnlockCondition.Key;
        int Achievelevel = info.UnlockCondition.Value;
        RSNode skillTree = User.Instance._rsSkillTree.GetNode(sheetNumber);
        // There are three cases. With a node, both the building value and the node level must be
        // met. A positive sheet number with no node locks the unit. A sheet number of zero or less
        // means only the building check applies. Example: Value0 3 and Kind 4 gives false whatever
        // the node level is.
        if (skillTree != null)
        {
            CanHire = buildingNowInfo.Value0 >= info.Kind && (skillTree.STOCK._level >= Achievelevel);
        }
        else if (sheetNumber > 0)
        {
            CanHire = false;
        }
        else
        {
            CanHire = buildingNowInfo.Value0 >= info.Kind;
        }

        // 이전 티어 사용 가능 체크
        int canHireTierKind = info.Kind - 1;
        // The tier below is Kind - 1, clamped to 1, so kind 1 checks itself again and kind 5
        // checks kind 4. The check uses that lower tier's own unlock condition.
        if (canHireTierKind <= 0)
            canHireTierKind = 1;

        Datas.ArmyInfoData prevArmyInfo = Datas.ArmyInfo.Find(canHireTierKind);

        sheetNumber = prevArmyInfo.UnlockCondition.Key;
        Achievelevel = prevArmyInfo.UnlockCondition.Value;
        skillTree = User.Instance._rsSkillTree.GetNode(sheetNumber);
        if (skillTree != null)
        {
            CanPrevTierHire = (buildingNowInfo.Value0 >= canHireTierKind) && (skillTree.STOCK._level >= Achievelevel);
        }
        else if (sheetNumber > 0)
        {
            CanPrevTierHire = false;
        }
        else
        {
            CanPrevTierHire = buildingNowInfo.Value0 >= canHireTierKind;
        }
    }
}

public class BarrackGridItem : InfinityGridItem
{
    public enum Components
    {
        Fx_Sprite_Glow,

        Sprite_Item,
        Label_Lock_lv_num,
        Sprite_UnitType,
        Label_Tier,
        Sprite_Grade,
        Lock,

    }

    BarrackGridItemInfo info;
	/// <summary>
	/// Neutral tint applied to the grade sprite at bind time.
	/// </summary>
	private UnityEngine.Color32 baseColor = new UnityEngine.Color32(110,103,99,255);
	private UISprite armyGrade;
	public override void BindControls()
	{
		base.BindControls();
		
		BindControl<Components>();
		armyGrade = GetControl<UISprite>(Components.Sprite_Grade);
		armyGrade.color = baseColor;

    }

	protected override void BindEvents()
	{
		base.BindEvents ();
	}

	public override void SetGridData (object[] obj)
	{
		base.SetGridData (obj);
		// A missing or mistyped element makes info null and skips all drawing below.
		info = obj [1] as BarrackGridItemInfo;
		if (info != null) {
			if (GetControl<UISprite> (Components.Sprite_Item)) {
				// Kind is zero-padded to three digits, so kind 7 selects sprite Tier_007.
				string rscName = string.Format("Tier_{0}", info.unitElem.Kind.ToString ("d3"));
				SetSprite (Components.Sprite_Item, string.Format (rscName));
			}
			if (info.CanHire)
				SetTierGray (false);
            else
                SetTierGray (true);

            MainBarrackDlg dlg = UIFormManager.Instance.GetUIForm<MainBarrackDlg>(typeof(MainBarrackDlg).Name);
            if (dlg == null)
                SetActive(Components.Lock, false);
            
            if (info.CanHire)
                SetTierGray(false);
            else
                SetTierGray(true);
            // A locked cell shows the BuildBuildingLevel from the unit's army table row on the
            // lock label.
            if (!info.CanHire)
            {
                Datas.ArmyInfoData armyinfo = Datas.ArmyInfo.Find(info.unitElem.Kind);

                SetText(Components.Label_Lock_lv_num, armyinfo.BuildBuildingLevel.ToString());
                SetActive(Components.Lock, true);
            }
            else
                SetActive(Components.Lock, false);

            SetSprite(Components.Sprite_UnitType, PublicUIMethod.GetArmyTypeString_Common((DEFINE.GameDefine.eUNIT_CLASS_TYPE)info.unitElem.ArmyClass));
            SetText (Components.Label_Tier, PublicUIMethod.GetTierString(info.unitElem.Kind).ToString());

        }
        
	}

	public BarrackGridItemInfo GetInfo()
	{
		return info;
	}

	public void SetGlow(bool pState)
	{
		if (GetControl<UISprite> (Components.Fx_Sprite_Glow)) {
			GetControl<UISprite> (Components.Fx_Sprite_Glow).enabled = pState;
		}
	}

	/// <summary>
	/// Grays or restores the item sprite, the grade sprite when bound, and any UISprite on this
	/// object itself.
	/// </summary>
	private void SetTierGray(bool enable)
	{
		GetControl<UISprite> (Components.Sprite_Item).gray = enable;
	    if (armyGrade != null)
	    {
            armyGrade.gray = enable;
        }

        UISprite sprite = this.GetComponent<UISprite>();
        if (sprite != null)
            sprite.gray = enable;
    }
}
