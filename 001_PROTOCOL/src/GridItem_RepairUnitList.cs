/*
 * Shows one slot in the batch repair acceleration dialog. GridItem_RepairUnitInfo holds the slot
 * type, index, done flag, times and work record, and is subclassed per unit kind. The row shows an
 * empty layout or an open one. For open slots, the parent BatchAccelerationDlg's repair type
 * chooses the ship or squadron layout, which is filled with the icon, class and tier or grade and
 * level, remaining time and bunker marker. Update refreshes the countdown every frame and asks the
 * parent to refresh its list once the time runs out.
 */
using System.Collections;
using UnityEngine;

public class GridItem_RepairUnitInfo : InfinityGridItemInfo
	{
		public enum GridItem_Type
		{
			eTypeEmpty,
			eTypeOpen,
			eTypeMax
		}

		public int m_ItemIndex;

		public bool m_DoneCheck;

		public long m_AccTime;

		/// <summary>
		/// Filled from the work's COMPLETETIME by the subclasses' SetData.
		/// </summary>
		public long m_CompleteRemainTime;

		public GridItem_RepairUnitInfo.GridItem_Type m_Type;

		public PROTOCOL.COMMON.WORK_INFO m_WorkInfo = new PROTOCOL.COMMON.WORK_INFO();
	}

	public class GridItem_RepairUnitList : InfinityGridItem
	{
		public enum Components
		{
			Slot_Unit_info,
			Slot_Unit_Empty,
			Slot_Unit_Image,
			Ship,
			Slot_Ship_Label_Tier,
			Slot_Ship_Sprite_Kind,
			Squadron,
			Slot_Air_Label_Grade,
			Slot_Air_Label_Level,
			Slot_Air_Sprite_Kind,
			Slot_Unit_Gauge,
			Slot_Sprite_Gauge,
			Slot_Label_Gauge,
			Slot_Unit_Check,
			Slot_Bunker
		}

		/// <summary>
		/// Looked up once in BindEvents. SetGridData, SetGridItemShip, SetGridItemSquadron and
		/// Update read it without a null check.
		/// </summary>
		private BatchAccelerationDlg parentDlg;

		public UIProgressBar _progTimeLeft;

		private GridItem_RepairUnitInfo _rootInfo;

		protected GameObject _effect;

		private Color32 _grayColor = new Color32(190, 190, 190, byte.MaxValue);

		public GridItem_RepairUnitInfo GetInfo => _rootInfo;

		public override void BindControls()
		{
			base.BindControls();
			BindControl<GridItem_RepairUnitList.Components>();
		}

		/// <summary>
		/// Caches the parent dialog and the gauge's progress bar only when they are still unset.
		/// Later calls keep the first values found.
		/// </summary>
		protected override void BindEvents()
		{
			base.BindEvents();
			if (parentDlg == null)
			{
				parentDlg = UIFormManager.Instance.GetUIForm<BatchAccelerationDlg>("BatchAccelerationDlg", "UI Root");
			}
			if (_progTimeLeft == null)
			{
				_progTimeLeft = GetControl<UIProgressBar>(GridItem_RepairUnitList.Components.Slot_Unit_Gauge);
			}
		}

		public override void SetGridData(params object[] obj)
		{
			base.SetGridData(obj);
			_rootInfo = (obj[1] as GridItem_RepairUnitInfo);
			if (_rootInfo != null)
			{
				SetGridData();
			}
		}

		public void SetGridData()
		{
			// eTypeEmpty shows only the empty slot. eTypeOpen shows the info slot and picks its
			// layout. eTypeMax matches no case and leaves the row unchanged.
			switch (GetInfo.m_Type)
			{
			case GridItem_RepairUnitInfo.GridItem_Type.eTypeEmpty:
				SetActive(GridItem_RepairUnitList.Components.Slot_Unit_info, is_visible: false);
				SetActive(GridItem_RepairUnitList.Components.Slot_Unit_Empty, is_visible: true);
				break;
			case GridItem_RepairUnitInfo.GridItem_Type.eTypeOpen:
				SetActive(GridItem_RepairUnitList.Components.Slot_Unit_info, is_visible: true);
				SetActive(GridItem_RepairUnitList.Components.Slot_Unit_Empty, is_visible: false);
				// The layout depends on the parent dialog's repair type, not on the info's class.
				// The ship path casts the info to the Ship subclass and the squadron path to the
				// Squadron subclass.
				switch (parentDlg._unitRepairType)
				{
				case BatchAccelerationDlg.AccRepair.Acc_Repair_Ship:
					SetActive(GridItem_RepairUnitList.Components.Ship, is_visible: true);
					SetActive(GridItem_RepairUnitList.Components.Squadron, is_visible: false);
					SetGridItemShip();
					break;
				case BatchAccelerationDlg.AccRepair.Acc_Repair_Squadron:
					SetActive(GridItem_RepairUnitList.Components.Ship, is_visible: false);
					SetActive(GridItem_RepairUnitList.Components.Squadron, is_visible: true);
					SetGridItemSquadron();
					break;
				}
				break;
			}
		}

		/// <summary>
		/// The ratio is clamped to 0..1. For example, 30 and 60 give 0.5. At 1 the slot is marked
		/// done and the check mark appears. Below 1 both are cleared, so a slot can become undone
		/// again.
		/// </summary>
		public void RepairTimeGageUpdate(long CompleteNeedTime, long CompleteRemainTime)
		{
			float progress = CompleteNeedTime / (float)CompleteRemainTime;
			if (progress > 1f)
			{
				progress = 1f;
			}
			else if (progress <= 0f)
			{
				progress = 0f;
			}
			_progTimeLeft.Set(progress);
			GetInfo.m_DoneCheck = ((!(progress >= 1f)) ? false : true);
			SetActive(GridItem_RepairUnitList.Components.Slot_Unit_Check, (!(progress >= 1f)) ? false : true);
		}

		private void SetGridItemShip()
		{
			// If the info is not the Ship subclass, the cast gives null and the next line throws.
			GridItem_RepairUnitInfo_Ship gridItem_RepairUnitInfo_Ship = GetInfo as GridItem_RepairUnitInfo_Ship;
			Ship ship = gridItem_RepairUnitInfo_Ship.m_Ship;
			if (ship == null)
			{
				return;
			}
			Datas.ShipInfoData shipInfoData = Datas.ShipInfo.Find(ship.ShipKind);
			if (shipInfoData != null)
			{
				SetSprite(GridItem_RepairUnitList.Components.Slot_Unit_Image, shipInfoData.Icon, false);
				DEFINE.GameDefine.eSHIP_CLASS_TYPE eSHIP_CLASS_TYPE = ship.GetClass();
				SetSprite(GridItem_RepairUnitList.Components.Slot_Ship_Sprite_Kind, PublicUIMethod.GetShipTypeString(eSHIP_CLASS_TYPE), false);
				SetText(GridItem_RepairUnitList.Components.Slot_Ship_Label_Tier, PublicUIMethod.GetTierString(ship.ShipKind).ToString());
			}
			long remainSeconds = PublicMethod.leftUTCDueDay(gridItem_RepairUnitInfo_Ship.m_WorkInfo.COMPLETETIME);
			SetText(GridItem_RepairUnitList.Components.Slot_Label_Gauge, $"{PublicMethod.TimeToString(remainSeconds)}");
			SetActive(GridItem_RepairUnitList.Components.Slot_Bunker, ship.IsBunkerUnit ? true : false);
		}

		private void SetGridItemSquadron()
		{
			GridItem_RepairUnitInfo_Squadron gridItem_RepairUnitInfo_Squadron = GetInfo as GridItem_RepairUnitInfo_Squadron;
			Squadron squadron = gridItem_RepairUnitInfo_Squadron.m_Squadron;
			if (squadron == null)
			{
				return;
			}
			Datas.AircraftInfoData aircraftInfoData = Datas.AircraftInfo.Find(squadron.m_iAircraftKind, squadron.m_sSquadronLevel);
			if (aircraftInfoData != null)
			{
				// The icon name is "Aircraft_" plus the kind padded to three digits, so kind 7
				// gives Aircraft_007.
				string name = "Aircraft_" + aircraftInfoData.Kind.ToString("d3");
				SetSprite(GridItem_RepairUnitList.Components.Slot_Unit_Image, $"{name}", false);
				// The crowd control icon is set only for kinds above 0. Otherwise the sprite keeps
				// its previous value.
				int key = Datas.CrowdControlInfo.Find(squadron.m_CrowdIndex).Kind;
				if (key > 0)
				{
					SetSprite(GridItem_RepairUnitList.Components.Slot_Air_Sprite_Kind, Datas.CrowdControlUiInfo.Find(key).Icon, false);
				}
				SetText(GridItem_RepairUnitList.Components.Slot_Air_Label_Grade, PublicUIMethod.GetAircraftRankSpriteName(aircraftInfoData.Grade));
				string levelText = string.Empty;
				// Both branches produce the same level text. Only the colour differs: white
				// normally, and (1, 0.84, 0) when m_bMaxLevel is set.
				Color color = new Color(1f, 1f, 1f);
				if (gridItem_RepairUnitInfo_Squadron.m_bMaxLevel)
				{
					levelText = $"{string.Format(ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_INFO_LEVEL"), squadron.m_sSquadronLevel)}";
					color = new Color(1f, 0.84f, 0f);
				}
				else
				{
					levelText = $"{string.Format(ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_INFO_LEVEL"), squadron.m_sSquadronLevel)}";
				}
				SetText(GridItem_RepairUnitList.Components.Slot_Air_Label_Level, $"{levelText}");
				SetTextColor(GridItem_RepairUnitList.Components.Slot_Air_Label_Level, color);
				SetText(GridItem_RepairUnitList.Components.Slot_Air_Label_Grade, PublicUIMethod.GetSquadronGradeStringKey(aircraftInfoData.Grade));
				SetTextColor(GridItem_RepairUnitList.Components.Slot_Air_Label_Grade, PublicUIMethod.GetColor(aircraftInfoData.GradeColor));
			}
			long remainSeconds = PublicMethod.leftUTCDueDay(gridItem_RepairUnitInfo_Squadron.m_WorkInfo.COMPLETETIME);
			SetText(GridItem_RepairUnitList.Components.Slot_Label_Gauge, $"{PublicMethod.TimeToString(remainSeconds)}");
			SetActive(GridItem_RepairUnitList.Components.Slot_Bunker, squadron.IsBunkerUnit ? true : false);
		}

		/// <summary>
		/// Adds a button outline effect under the given parent at most once. If the row is
		/// inactive, it waits one frame and continues. It stops when there is no parent or an
		/// effect already exists. After a 0.1 second wait it checks _effect again, because another
		/// run may have created it during the wait.
		/// </summary>
		private IEnumerator CoAttacthBtnEffect(GameObject effectParentObject)
		{
			if (!base.gameObject.activeInHierarchy)
			{
				yield return null;
			}
			if (effectParentObject == null)
			{
				yield break;
			}
			if (_effect != null)
			{
				yield break;
			}
			yield return YieldInstructionCache.WaitForSeconds(0.1f);
			if (_effect == null)
			{
				_effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.NGUI_Common_ButtonOutline_Deal, effectParentObject, true, LayerMask.NameToLayer("C4"));
				_effect.transform.localEulerAngles = Vector3.zero;
			}
		}

		public void Update()
		{
			// Only open slots with a work record tick. While time remains, the label shows it. At
			// zero or below, the parent is asked every frame to refresh using the work's IDX.
			if (GetInfo != null && GetInfo.m_WorkInfo != null && GetInfo.m_Type == GridItem_RepairUnitInfo.GridItem_Type.eTypeOpen)
			{
				long remainSeconds = PublicMethod.leftUTCDueDay(GetInfo.m_WorkInfo.COMPLETETIME);
				if (remainSeconds > 0)
				{
					SetText(GridItem_RepairUnitList.Components.Slot_Label_Gauge, $"{PublicMethod.TimeToString(remainSeconds)}");
				}
				else
				{
					parentDlg.RefreshRepairList(GetInfo.m_WorkInfo.IDX);
				}
			}
		}
	}
