/*
 * Holds and renders one row of a carrier detail list. GridItem_CarrierDetailInfo stores either a
 * stat row or a buff row. SetInfo fills a stat row and picks a localized stat name from the enum
 * value, while SetBuffInfo takes caller-supplied buff text and an icon. GridItem_CarrierDetail
 * receives that info through SetGridData(object[]), formats the value text by row kind, and shows
 * an icon for buff rows or a durability gauge. It then attaches a help tooltip looked up by the
 * row index.
 */
using System;
using UnityEngine;
using Datas;
using DEFINE;
using PROTOCOL;

public class GridItem_CarrierDetailInfo : InfinityGridItemInfo
{
    public string specName = string.Empty;
    public string specDecs = string.Empty;
    public string curCarrierSpec = string.Empty;
    public string addCarrierSpec = string.Empty;
    public string buffIconName = string.Empty;
    public int Index;
    public double specValue;
    public float gridFillAmount;
    public bool IsAdd;
    public bool IsField;

    /// <summary>
    /// Row kinds are keyed by the integer Index: the three buff slots are 0 to 2 and stats start at
    /// 3, an offset the tooltip lookup in SetGridData relies on.
    /// </summary>
    public enum GridItem_DetailList
    {
        eBUFFKIND_1 = 0,//eBUFFKIND_1
        eBUFFKIND_2, //eBUFFKIND_2
        eBUFFKIND_3, //eBUFFKIND_3
        eDURABILITY = 3,
        eREPAIR_CAPACITY,
        eSQUADRON_CAPACITY,
        eSHIP_CAPACITY,
        eARMY_CAPACITY,
        eAIRCRAFT_RANGE,
        eINTERCEPT_MISSILE,
        eSHIP_ARMOUR,
        eSPEED,
    }

    /// <summary>
    /// Only stat values from eDURABILITY through eSPEED set specName and Index; a ListNum of 0 to 2
    /// or outside the enum leaves both as they were, while the value strings, fill amount and flags
    /// are always overwritten.
    /// </summary>
    public void SetInfo(int ListNum, string curSpec, string addSpec, bool isField, bool isAdd = false, float fillAmount = 0.0f )
    {
        switch ((GridItem_DetailList)ListNum)
        {
            case GridItem_DetailList.eDURABILITY:
                specName = ValtaNix.NTextManager.Instance.GetText("UI_CARRIER_DURABILITY");
                Index = ListNum;
                break;
            case GridItem_DetailList.eREPAIR_CAPACITY:
                specName = ValtaNix.NTextManager.Instance.GetText("UI_CARRIER_SHIP_REPAIR_CAPACITY");
                Index = ListNum;
                break;
            case GridItem_DetailList.eSQUADRON_CAPACITY:
                specName = ValtaNix.NTextManager.Instance.GetText("UI_CARRIER_SQUADRON_CAPACITY");
                Index = ListNum;
                break;
            case GridItem_DetailList.eSHIP_CAPACITY:
                specName = ValtaNix.NTextManager.Instance.GetText("UI_CARRIER_SHIP_CAPACITY");
                Index = ListNum;
                break;
            case GridItem_DetailList.eARMY_CAPACITY:
                specName = ValtaNix.NTextManager.Instance.GetText("UI_CARRIER_ARMY_CAPACITY");
                Index = ListNum;
                break;
            case GridItem_DetailList.eAIRCRAFT_RANGE:
                specName = ValtaNix.NTextManager.Instance.GetText("UI_CARRIER_AIRCRAFT_RANGE");
                Index = ListNum;
                break;
            case GridItem_DetailList.eINTERCEPT_MISSILE:
                specName = ValtaNix.NTextManager.Instance.GetText("UI_CARRIER_RATIO_INTERCEPT_MISSILE");
                Index = ListNum;
                break;
            case GridItem_DetailList.eSHIP_ARMOUR:
                specName = ValtaNix.NTextManager.Instance.GetText("UI_CARRIER_SHIP_ARMOUR");
                Index = ListNum;
                break;
            case GridItem_DetailList.eSPEED:
                specName = ValtaNix.NTextManager.Instance.GetText("UI_CARRIER_SHIP_SPEED");
                Index = ListNum;
                break;
            default:
                break;
        }

        curCarrierSpec = curSpec;
        addCarrierSpec = addSpec;
        gridFillAmount = fillAmount;
        IsField = isField;
        IsAdd = isAdd;
    }

    /// <summary>
    /// Fills a buff row; IsAdd, gridFillAmount and specValue keep whatever they held before, and
    /// ListNum is stored as is, so only 0 to 2 reaches the buff branch in SetGridData.
    /// </summary>
    public void SetBuffInfo(int ListNum, string iconName, string buffName, string buffDecs, string szValue, string value)
    {
        Index = ListNum;
        specName = buffName;
        specDecs = buffDecs;
        buffIconName = iconName;

        curCarrierSpec = szValue;
        addCarrierSpec = value;

        IsField = false;
    }
}

public class GridItem_CarrierDetail : InfinityGridItem
{
    public enum Components
    {
        Info_List01,
        Label_KindInfo01,
        Label_Contetns01,
        Sprite_SkillIcon01, 
        ProgressBar,       
        Sprite_ProgressBar
    }
    #region GridItem Parameter
    private GridItem_CarrierDetailInfo info;
    #endregion

    /// <summary>코드 초기화</summary>
    #region Initialize
    public GridItem_CarrierDetail()
        : base()
    {
    }

    public GridItem_CarrierDetailInfo Info
    {
        get { return info; }
    }

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
    }

    /// <summary>
    /// obj[1] must be a GridItem_CarrierDetailInfo; any other element leaves info null and the row
    /// is not redrawn.
    /// </summary>
    public override void SetGridData(object[] obj)
    {
        //GridItem Values
        base.SetGridData(obj);
        info = obj[1] as GridItem_CarrierDetailInfo;

        if (info == null)
            return;

        SetGridData();
    }
    #endregion

    /// <summary>
    /// Redraws the row from info, so it needs a prior successful SetGridData(object[]) call or info
    /// is null.
    /// </summary>
    public void SetGridData()
    {
        //Reset
        SetActive(Components.Info_List01, false);
        SetActive(Components.Sprite_SkillIcon01, false);

        SetActive(Components.Info_List01, true);
        SetActive(Components.ProgressBar, false);
        SetText(Components.Label_KindInfo01, info.specName);

        string curText = string.Empty;
        string tipsubTitle = string.Empty;
        string tipDecsTitle = string.Empty;

        switch ((GridItem_CarrierDetailInfo.GridItem_DetailList)info.Index)
        {
            case GridItem_CarrierDetailInfo.GridItem_DetailList.eBUFFKIND_1:
            case GridItem_CarrierDetailInfo.GridItem_DetailList.eBUFFKIND_2:
            case GridItem_CarrierDetailInfo.GridItem_DetailList.eBUFFKIND_3:
                {
                    tipsubTitle = info.specName;
                    tipDecsTitle = info.specDecs;

                    SetActive(Components.Sprite_SkillIcon01, true);
                    SetSprite(Components.Sprite_SkillIcon01, info.buffIconName, false);

                    // A bonus string appends "(+bonus)" inside a colour tag, so "120" and "15"
                    // give 120 followed by a tinted (+15).
                    if (!string.IsNullOrEmpty(Info.addCarrierSpec))
                    {
                        curText = string.Format("{0}[A5E945](+{1})[-]", Info.curCarrierSpec, Info.addCarrierSpec);
                    }
                    else
                    {
                        curText = string.Format("{0}", Info.curCarrierSpec);
                    }
                }
                break;
            case GridItem_CarrierDetailInfo.GridItem_DetailList.eDURABILITY:
                {
                    // A gauge appears only for a positive fill amount; above 0.1 it uses
                    // COLOR_0009, at or below it COLOR_0008, so 0.08 takes the second colour.
                    if (info.gridFillAmount > 0.0f)
                    {
                        SetActive(Components.ProgressBar, true);
                        GetControl<UIProgressBar>(Components.ProgressBar).value = info.gridFillAmount;
                        if (info.gridFillAmount > 0.1f)
                        {
                            SetSpriteColor(Components.Sprite_ProgressBar, CommonUiColorInfo.Find(COLOR_INDEX.COLOR_0009), false);
                        }
                        else
                        {
                            SetSpriteColor(Components.Sprite_ProgressBar, CommonUiColorInfo.Find(COLOR_INDEX.COLOR_0008), false);
                        }

                        if (!string.IsNullOrEmpty(Info.addCarrierSpec))
                        {                            
                            // Here the add string is the second value after a slash, not a bonus,
                            // so "800" and "900" give "800 / 900"; both strings must hold integers
                            // or Parse and ToInt32 throw.
                            curText = GridDetailInfo.MakeStringDetail(System.Int64.Parse(Info.curCarrierSpec), System.Convert.ToInt32(Info.addCarrierSpec));
                        }
                        else
                        {
                            curText = string.Format("{0}", Info.curCarrierSpec);
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(Info.addCarrierSpec))
                        {
                            curText = string.Format("{0}[A5E945](+{1})[-]", Info.curCarrierSpec, Info.addCarrierSpec);
                        }
                        else
                        {
                            curText = string.Format("{0}", Info.curCarrierSpec);
                        }
                    }                   
                }
                break;
            default:
                {
                    if (!string.IsNullOrEmpty(Info.addCarrierSpec))
                    {
                        // Field rows reverse the order into "add / cur", so add "5" and cur "10"
                        // read "5 / 10"; other rows show cur with a tinted (+add).
                        if (Info.IsField)
                        {
                            curText = string.Format("{0} / {1}", Info.addCarrierSpec, Info.curCarrierSpec);
                        }
                        else
                        {
                            curText = string.Format("{0}[A5E945](+{1})[-]", Info.curCarrierSpec, Info.addCarrierSpec); ;
                        }
                    }
                    else
                    {
                        curText = string.Format("{0}", Info.curCarrierSpec);
                    }
                }//default
                break;
        }//switch

        SetText(Components.Label_Contetns01, curText);

		// Tooltip entries for this dialog; stat rows map to entries by Index minus 3, while buff
		// rows keep their own name and description as tooltip text.
		var tooltips = Datas.HelpTooltipInfo.FindTooltip("CarrierDetailDlg", "CarrierDetailDlg", 2);

        //tooltip
        int tipIndex = info.Index;
        // For example, eSPEED (11) reads entry 8; if the list is shorter, the titles stay empty
        // and the check below also skips the tooltip.
        if (tipIndex >= 3)
        {
            tipIndex -= 3;

			if (tooltips.Count > tipIndex)
			{
				tipsubTitle  = tooltips[tipIndex].Title;
				tipDecsTitle = tooltips[tipIndex].Desc;
			}
        }

		// Buff rows (0 to 2) get their tooltip only if the list has more entries than their index,
		// even though the list contents are not used for them.
		if (tooltips.Count > tipIndex)
		{
			SetTooltip(GetControl<UILabel>(Components.Label_KindInfo01), tipsubTitle, tipDecsTitle, eHelpPivot.LEFT);
		}
	}

    public void OnEnable()
    {

    }

    public void OnDisable()
    {

    }
}
