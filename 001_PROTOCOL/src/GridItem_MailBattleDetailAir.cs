/*
 * Fills one battle-report row of up to four squadron slots from a slice of a squadron list.
 * BindControls runs first: it looks up each slot's controls by enum offset and groups them into
 * SlotItems. OnData then maps slot i to squadron minIndex + i. It hides slots past the end of the
 * list and fills the rest with portrait, grade, crowd-control icon and level from table lookups.
 * Recon rows show the level and aircraft count instead of healthy and downed counts, and diffLevel
 * decides whether the level is revealed. UID returns the id stored with the data.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Datas;
using ValtaNix;

/// <summary>
/// GridItem_MailBattleDetailAir 에서 사용하는 UI 리스트
/// </summary>
public class GridItem_MailBattleDetailAir : GridItem_MailBattleDetailBase
{
	/// <summary>
	/// 바인딩 할 객체들
	/// </summary>
	private enum Components
	{
		/// <summary>
		/// Each group holds four consecutive values, one per slot, so BindControls reaches slot i
		/// as the group's _01 member plus i. Reordering or inserting members inside a group breaks
		/// that mapping.
		/// </summary>
		AirCraft_Leaf_01 = 0,
		AirCraft_Leaf_02,
		AirCraft_Leaf_03,
		AirCraft_Leaf_04,

		Leaf_Destroyed_01,
		Leaf_Destroyed_02,
		Leaf_Destroyed_03,
		Leaf_Destroyed_04,

		Leaf_Medical_History_01,
		Leaf_Medical_History_02,
		Leaf_Medical_History_03,
		Leaf_Medical_History_04,

		Label_Medical_History_01,
		Label_Medical_History_02,
		Label_Medical_History_03,
		Label_Medical_History_04,

		Leaf_Injury_01,
		Leaf_Injury_02,
		Leaf_Injury_03,
		Leaf_Injury_04,

		Label_Injury_01,
		Label_Injury_02,
		Label_Injury_03,
		Label_Injury_04,

		Label_Portraits_Level_01,
		Label_Portraits_Level_02,
		Label_Portraits_Level_03,
		Label_Portraits_Level_04,

		Label_Portraits_Grade_01,
		Label_Portraits_Grade_02,
		Label_Portraits_Grade_03,
		Label_Portraits_Grade_04,

		Label_Sinking_Sinking_01,
		Label_Sinking_Sinking_02,
		Label_Sinking_Sinking_03,
		Label_Sinking_Sinking_04,

		Label_Destroyed_01,
		Label_Destroyed_02,
		Label_Destroyed_03,
		Label_Destroyed_04,

		Sprite_Portraits_Kind_01,
		Sprite_Portraits_Kind_02,
		Sprite_Portraits_Kind_03,
		Sprite_Portraits_Kind_04,

		Sprite_Portraits_Port_01,
		Sprite_Portraits_Port_02,
		Sprite_Portraits_Port_03,
		Sprite_Portraits_Port_04,
	}

	/// <summary>
	/// 넘어오는 데이터 셋
	/// </summary>
	internal class GridData : GridItemData
	{
		/// <summary>
		/// Full squadron list; the row shows only the entries from minIndex up to, but not
		/// including, maxIndex.
		/// </summary>
		public List<JsonBattle.JsonSquadron> Squadrons;
		public long UID;
		public int minIndex;
		public int maxIndex;
		/// <summary>
		/// Chooses the recon layout in OnData; diffLevel is read only in that layout, where a value
		/// of 1 or less reveals the aircraft level.
		/// </summary>
		public bool IsRecon;
		public int diffLevel;

		public GridData(long uid, List<JsonBattle.JsonSquadron> squadrons, int minIndex, int maxIndex, bool IsRecon, int diffLevel)
		{
			this.UID = uid;
			this.Squadrons = squadrons;
			this.minIndex = minIndex;
			this.maxIndex = maxIndex;
			this.IsRecon = IsRecon;
			this.diffLevel = diffLevel;
		}
	}

	/// <summary>
	/// Controls of one slot, grouped so OnData can fill a whole slot through a single array index.
	/// </summary>
	public class SlotItem
	{
		public GameObject AirCraft_Leaf;

		public GameObject Leaf_Destroyed;

		public UILabel Label_Medical_History;
		public UISprite Sprite_Medical_History;

		public UILabel Label_Injury;
		public UISprite Sprite_Injury;

		public UILabel Label_Portraits_Level;

		public UILabel Label_Portraits_Grade;

		public UILabel Label_Destroy;

		public UISprite Sprite_Portraits_Kind;
		public UISprite Sprite_Portraits_Port;

		public SlotItem(GameObject airCraft_Leaf,
		GameObject leaf_Destroyed,
		UILabel label_Medical_History,
		UISprite sprite_Medical_History,
		UILabel label_Injury,
		UISprite sprite_Injury,
		UILabel label_Portraits_Level,
		UILabel label_Portraits_Grade,
		UILabel label_Destroy,
		UISprite sprite_Portraits_Kind,
		UISprite sprite_Portraits_Port)
		{
			this.AirCraft_Leaf = airCraft_Leaf;
			this.Leaf_Destroyed = leaf_Destroyed;
			this.Label_Medical_History = label_Medical_History;
			this.Sprite_Medical_History = sprite_Medical_History;
			this.Label_Injury = label_Injury;
			this.Sprite_Injury = sprite_Injury;
			this.Label_Portraits_Level = label_Portraits_Level;
			this.Label_Portraits_Grade = label_Portraits_Grade;
			this.Label_Destroy = label_Destroy;
			this.Sprite_Portraits_Kind = sprite_Portraits_Kind;
			this.Sprite_Portraits_Port = sprite_Portraits_Port;
		}
	}
	// 선언부
	private GridData mData;																// 출력에 필요한 데이터 셋
	/// <summary>
	/// Four entries filled by BindControls; OnData indexes them by the offset from minIndex, so
	/// maxIndex minus minIndex must not exceed four.
	/// </summary>
	public SlotItem[] SlotItems = new SlotItem[4];						// 유닛 아이콘

	public override void BindControls()
	{
		base.BindControls();									// BindControls 는 이 위치에서 처리

		// 자동 바인딩
		BindControl<Components>();
		// 보병프로필 클래스에 그룹화 하여 바인딩
		for (int i = 0; i < 4; ++i)
		{
			// The Leaf_Medical_History and Leaf_Injury members are bound as sprites for the sprite
			// fields, while the matching Label members fill the label fields.
			this.SlotItems[i] = new SlotItem(
			GetGameObject(Components.AirCraft_Leaf_01 + i),
			GetGameObject(Components.Leaf_Destroyed_01 + i),
			GetControl<UILabel>(Components.Label_Medical_History_01 + i),
			GetControl<UISprite>(Components.Leaf_Medical_History_01 + i),
			GetControl<UILabel>(Components.Label_Injury_01 + i),
			GetControl<UISprite>(Components.Leaf_Injury_01 + i),
			GetControl<UILabel>(Components.Label_Portraits_Level_01 + i),
			GetControl<UILabel>(Components.Label_Portraits_Grade_01 + i),
			GetControl<UILabel>(Components.Label_Destroyed_01 + i),
			GetControl<UISprite>(Components.Sprite_Portraits_Kind_01 + i),
			GetControl<UISprite>(Components.Sprite_Portraits_Port_01 + i));
		}

		GridHeight = 190f;  // ※ 높이
	}

	public override long UID()
	{
		return mData.UID;
	}

	protected override void OnData(GridItemData data)
	{
		base.OnData(data);

		// The data must be this class's GridData; any other type leaves mData null and the loop
		// below throws.
		mData = data as GridData;

		// Slot i shows squadron minIndex + i. For example, minIndex 4, maxIndex 8 and six
		// squadrons fill slots 0 and 1 with squadrons 4 and 5 and hide slots 2 and 3.
		for (int i = 0; mData.minIndex + i < mData.maxIndex; i++)
		{
			int index = mData.minIndex + i;

			// 슬롯 숨김
			if (mData.Squadrons.Count <= index)
			{
				this.SlotItems[i].AirCraft_Leaf.SetActive(false);
			}

			// 슬롯칸에 넣어줌
			else
			{
				var slot = this.SlotItems[i];
				var squadron = mData.Squadrons[index];
				this.SlotItems[i].AirCraft_Leaf.SetActive(true);

				// Port sprite, grade text, grade colour and level all come from the table entry
				// for the first aircraft's kind and level.
				var aircraftData = AircraftInfo.Find(squadron.Aircrafts[0].Kind, (short)squadron.Aircrafts[0].Level);

				slot.Sprite_Portraits_Port.spriteName = aircraftData.Icon;
				slot.Label_Portraits_Grade.text = PublicUIMethod.GetSquadronGradeStringKey(aircraftData.Grade);
				slot.Label_Portraits_Grade.color = PublicUIMethod.GetColorAircraftGrade(aircraftData.Grade);

				// Only the first crowd-control entry is shown; a null or empty list hides the
				// icon.
				if (squadron.CCList != null && squadron.CCList.Count > 0)
				{
					var ccData = CrowdControlUiInfo.Find(squadron.CCList[0].CrowdKind);
					slot.Sprite_Portraits_Kind.enabled = true;
					slot.Sprite_Portraits_Kind.spriteName = ccData.Icon;
				}
				else
				{
					slot.Sprite_Portraits_Kind.enabled = false;
				}

				slot.Label_Portraits_Level.text = PublicUIMethod.GetLevelString(aircraftData.Level);

				if (!mData.IsRecon)
				{
					// 비정찰 라벨
					int healthy = 0;
					int injuried = 0;
					// Any aircraft with durability above zero counts as healthy and the rest as
					// downed, so durabilities 5, 0 and 3 give 2 and 1.
					for (int y = 0; y < squadron.Aircrafts.Count; y++)
					{
						if (squadron.Aircrafts[y].Durability > 0)
							healthy++;
						else
							injuried++;
					}

					slot.Label_Medical_History.text = PublicUIMethod.ThousandSeparateString(healthy);
					slot.Label_Injury.text = PublicUIMethod.ThousandSeparateString(injuried);

					// 전멸
					if (healthy < 1)
					{
						// With no healthy aircraft the destroyed overlay is shown with its
						// localized status text.
						slot.Leaf_Destroyed.SetActive(true);
						slot.Label_Destroy.text = NTextManager.Instance.GetText("UI_MAIL_COMBAT_AIRCRAFT_STATUS_DIE");
					}
				}
				else
				{
					// 정찰 라벨
					slot.Sprite_Medical_History.spriteName = "Lv_icon";
					slot.Sprite_Injury.spriteName = "icon_flight";
					if (squadron.Aircrafts.Count > 0)
					{
						// A diffLevel of 1 or less reveals the first aircraft's level; higher
						// values show a question mark.
						if(mData.diffLevel <= 1)
						{
							slot.Label_Medical_History.text = PublicUIMethod.ThousandSeparateString(squadron.Aircrafts[0].Level);
						}
						else
						{
							slot.Label_Medical_History.text = "?";
						}

						// The count is shown against a fixed four, so three aircraft read "3 / 4".
						slot.Label_Injury.text = PublicUIMethod.ThousandSeparateString(squadron.Aircrafts.Count) + " / 4";
					}
					else
					{
						// A squadron with no aircraft shows a dash in both labels.
						slot.Label_Medical_History.text = " -";
						slot.Label_Injury.text = " -";
					}
				}
			}
		}
	}
}
