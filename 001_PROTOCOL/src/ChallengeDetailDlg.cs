/*
 * A dialog that previews a legend emperor's army and rewards before a challenge. OpenWith stores
 * the emperor kind and then opens. Open reads that kind to fill the lord portrait, name, up to ten
 * ship slots, up to five unit slots, battle power and the reward grid, then enables Confirm by
 * readiness. Confirm either moves to the field of an active summon of the same emperor or requests
 * a new summon. Close empties the grid and resets the kind to 0, so Open needs the kind set first.
 */
using System.Collections.Generic;
using UnityEngine;
using Datas;
using ScrollGrid;
using ValtaNix;
using Vector3 = UnityEngine.Vector3;

public class ChallengeDetailDlg : UIForm
{

    public enum Components
    {
        Button_Exit,
        Button_Confirm,
        Sprite_Lord,
        Label_Lord_Name,
        Label_Ship_Power_01,
        GridItem,
        Sprite_Ship_Portrait_01_Ten,
        Sprite_Ship_Portrait_02_Ten,
        Sprite_Ship_Portrait_03_Ten,
        Sprite_Ship_Portrait_04_Ten,
        Sprite_Ship_Portrait_05_Ten,
        Sprite_Ship_Portrait_06_Ten,
        Sprite_Ship_Portrait_07_Ten,
        Sprite_Ship_Portrait_08_Ten,
        Sprite_Ship_Portrait_09_Ten,
        Sprite_Ship_Portrait_10_Ten,
        Sprite_Ship_Tier_01_Ten,
        Sprite_Ship_Tier_02_Ten,
        Sprite_Ship_Tier_03_Ten,
        Sprite_Ship_Tier_04_Ten,
        Sprite_Ship_Tier_05_Ten,
        Sprite_Ship_Tier_06_Ten,
        Sprite_Ship_Tier_07_Ten,
        Sprite_Ship_Tier_08_Ten,
        Sprite_Ship_Tier_09_Ten,
        Sprite_Ship_Tier_10_Ten,
        Sprite_Ship_TierBack_01_Ten,
        Sprite_Ship_TierBack_02_Ten,
        Sprite_Ship_TierBack_03_Ten,
        Sprite_Ship_TierBack_04_Ten,
        Sprite_Ship_TierBack_05_Ten,
        Sprite_Ship_TierBack_06_Ten,
        Sprite_Ship_TierBack_07_Ten,
        Sprite_Ship_TierBack_08_Ten,
        Sprite_Ship_TierBack_09_Ten,
        Sprite_Ship_TierBack_10_Ten,
        Sprite_Soldier_01_Five,
        Sprite_Soldier_02_Five,
        Sprite_Soldier_03_Five,
        Sprite_Soldier_04_Five,
        Sprite_Soldier_05_Five,
        Sprite_Soldier_Tier_01_Five,
        Sprite_Soldier_Tier_02_Five,
        Sprite_Soldier_Tier_03_Five,
        Sprite_Soldier_Tier_04_Five,
        Sprite_Soldier_Tier_05_Five,
        Label_Medical_History_01_Five,
        Label_Medical_History_02_Five,
        Label_Medical_History_03_Five,
        Label_Medical_History_04_Five,
        Label_Medical_History_05_Five,
        Soldier_Item_01_Five,
        Soldier_Item_02_Five,
        Soldier_Item_03_Five,
        Soldier_Item_04_Five,
        Soldier_Item_05_Five
    }

	/// <summary>
	/// Set by OpenWith and reset to 0 on Close. Open called directly uses whatever value remains.
	/// </summary>
	int _emperorKind;

	private InfinityGrid _grid;

	public ChallengeDetailDlg()
	{
	}

    public override void BindUIControls()
	{
		base.BindUIControls();

		this.BindControl<ChallengeDetailDlg.Components>();

		// The grid is built here during binding, while Init adds nothing.
		InitGrid();
	}


	public override void BindUIEvents()
	{
		base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_Confirm, Click_Confirm);
		this.BindEvent<UIButton>(Components.Button_Exit, Click_Exit);
	}

	public override void Init()
	{
		base.Init();
	}

	public override void Open()
	{
		base.Open();

		UpdateArmy();
		UpdateButton();
	}

	public override void Close()
	{
		base.Close();

		ClearGrid();

		_emperorKind = 0;
	}

	public void OpenWith(int emperorKind)
	{
		_emperorKind = emperorKind;

		Open();
	}

	#region UI Click Event
	private void Click_Confirm()
	{
        //이미 해당 제왕군과 싸우러 갔고 아직 시간이 남았으면 출격지로 이동
        if (LegendEmperorInfo.MonsterKindToEmperorKind(NrTSingleton<Territory>.Instance.GetSummoningEmperorKind()) == _emperorKind && NrTSingleton<Territory>.Instance.GetRemainSummonTime() > 0)
        {
            // Reached only when the running summon is this emperor and time remains. The field
            // work's end cell X and Y become the X and Z of the move target, with Y at 0.
            FieldWorkInfo emperorField = NrTSingleton<Territory>.Instance.GetEmperorFieldWork();

            NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(emperorField.end_cell_X, 0, emperorField.end_cell_Y));
        }
        else
        {
            // Taken for a different emperor, or once the summon time has run out.
            NrTSingleton<User>.Instance.SummonLegendEmperor(_emperorKind);
        }
	}

	private void Click_Exit()
	{
		Close();
	}
	#endregion

	#region UI Update Method

	// 제왕군을 갱신한다.
	private void UpdateArmy()
	{
		var emperor = LegendEmperorInfo.Find(_emperorKind);

		// If either lookup fails, the method returns and every widget keeps its previous content;
		// nothing is hidden or cleared.
		if (emperor == null)
		{
			return;
		}

		var army = LegendEmperorInfo.GetArmy(_emperorKind);

		if (army == null)
		{
			return;
		}

		UpdateLordImage(emperor.Icon);
		UpdateLordName(emperor);
		UpdateShip(emperor, army);
		UpdateUnit(emperor, army);
		UpdateBattlePower(army.BattlePower);
		UpdateRewardItem(emperor);
	}

	// 버튼을 갱신한다.
	private void UpdateButton()
	{
        //도전 준비가 되지 않았으면 버튼 비활성화
        EnableButton(Components.Button_Confirm, !NrTSingleton<User>.Instance.NotReadyToChallenge(_emperorKind));
    }

	/// <summary>
	/// 버튼 활성화를 변경한다.
	/// </summary>
	/// <param name="com">Com.</param>
	/// <param name="enable">If set to <c>true</c> enable.</param>
	private void EnableButton(Components com, bool enable)
	{
		// The sprite is grayed when disabled. If the control lookup returns null, only the gray
		// state changes.
		SetSpriteGray(com, !enable);
		var btn = GetControl<UIButton>(com);

		if (btn != null)
		{
			btn.enabled = enable;
		}
	}

	/// <summary>
	/// 제왕 이름을 갱신한다.
	/// </summary>
	/// <param name="info">Info.</param>
	private void UpdateLordName(LegendEmperorInfoData info)
	{
        SetText(Components.Label_Lord_Name, NTextManager.Instance.GetText(info.Name));
    }

	/// <summary>
	/// 제왕 이미지를 갱신한다.
	/// </summary>
	/// <param name="index">Index.</param>
	private void UpdateLordImage(int index)
	{
		SetSprite(Components.Sprite_Lord, UserProfile.Common.GetSmallImageName2(index));
	}

	/// <summary>
	/// 우측 배 리스트를 갱신한다.
	/// </summary>
	/// <param name="info">Info.</param>
	/// <param name="army">Army.</param>
	private void UpdateShip(LegendEmperorInfoData info, LegendEmperorArmy army)
	{
		for (var i = 0; i < army.Ships.Count; i++)
		{
			var ship = army.Ships[i];
			// The slot is shown before the data lookup, so a ship kind without ShipInfo data keeps
			// whatever sprites the slot already had.
			EnableShip(i, true);
			var data = ShipInfo.Find(ship.Kind);

			if (data != null)
			{
				UpdateShip(i, data.ModelIndex);
			}
		}

		// 배 수가 10개보다 작으면 나머지 칸을 숨긴다.
		for (var i = army.Ships.Count; i < 10; i++)
		{
			EnableShip(i, false);
		}
	}

	/// <summary>
	/// 좌측 유닛 리스트를 갱신한다.
	/// </summary>
	/// <param name="info">Info.</param>
	/// <param name="army">Army.</param>
	private void UpdateUnit(LegendEmperorInfoData info, LegendEmperorArmy army)
	{
		// Totals are keyed by unit kind. An empty or null result returns without hiding any of the
		// five slots.
		var dic = army.GetTotalUnit();

		if (dic == null || dic.Count == 0)
		{
			return;
		}

		var index = 0;
		var dicEnum = dic.GetEnumerator();

		while (dicEnum.MoveNext())
		{
			EnableUnit(index, true);
			// Key % 100 is passed as the tier; for example, key 1203 gives 3 for both the unit and
			// tier sprites.
			UpdateUnit(index++, dicEnum.Current.Key % 100, dicEnum.Current.Value);
		}

		for (var i = index; i < 5; i++)
		{
			EnableUnit(i, false);
		}
	}

	/// <summary>
	/// 보상 아이템을 갱신한다.
	/// </summary>
	/// <param name="info">Info.</param>
	private void UpdateRewardItem(LegendEmperorInfoData info)
	{
        // A cleared emperor shows RewardPackage02; otherwise RewardPackage01 is shown.
        if (NrTSingleton<User>.Instance.AlreadyClearEmperor(info.Kind))
        {
            UpdateGrid(info, true);
        }
		else
        {
            UpdateGrid(info);
        }
    }

	/// <summary>
	/// 총 전투력을 표시한다.
	/// </summary>
	/// <param name="battlepower">Battlepower.</param>
	private void UpdateBattlePower(long battlepower)
	{
        SetText(Components.Label_Ship_Power_01, PublicUIMethod.ThousandSeparateString( battlepower));
    }

	/// <summary>
	/// 배 리스트를 표시/숨김 가능하게 한다.
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="enable">If set to <c>true</c> enable.</param>
	private void EnableShip(int index, bool enable)
	{
		// Slot members are consecutive in Components, so adding the index to the _01_ member
		// selects the slot; index 3 gives Sprite_Ship_Portrait_04_Ten. Valid indexes are 0 to 9.
		SetActive(Components.Sprite_Ship_Portrait_01_Ten + index, enable);
		SetActive(Components.Sprite_Ship_Tier_01_Ten + index, enable);
		SetActive(Components.Sprite_Ship_TierBack_01_Ten + index, enable);
	}

	/// <summary>
	/// 배 리스트를 갱신한다.
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="tier">Tier.</param>
	private void UpdateShip(int index, int tier)
	{
		// The one value, a ship's ModelIndex, picks both the portrait and the tier sprite.
		SetSprite(Components.Sprite_Ship_Portrait_01_Ten + index, PublicUIMethod.GetShipSpriteName(tier));
		SetSprite(Components.Sprite_Ship_Tier_01_Ten + index, PublicUIMethod.GetTierSpriteName(tier));
	}

	/// <summary>
	/// 유닛 리스트를 표시/숨김 가능하게 한다.
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="enable">If set to <c>true</c> enable.</param>
	private void EnableUnit(int index, bool enable)
	{
		// Only the parent Soldier_Item object is toggled, which shows or hides that slot's sprites
		// and label as a group.
		SetActive(Components.Soldier_Item_01_Five + index, enable);
	}

	/// <summary>
	/// 유닛 리스트를 갱신한다.
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="tier">Tier.</param>
	/// <param name="count">Count.</param>
	private void UpdateUnit(int index, int tier, int count)
	{
		SetSprite(Components.Sprite_Soldier_01_Five + index, PublicUIMethod.GetUnitSpriteName(tier));
		SetSprite(Components.Sprite_Soldier_Tier_01_Five + index, PublicUIMethod.GetTierSpriteName(tier));
        // Indexes 0 to 4 map onto the _01_ to _05_ unit members in the same way as the ship slots.
        SetText(Components.Label_Medical_History_01_Five + index, PublicUIMethod.ThousandSeparateString(count));
	}
		
	#endregion

	/// <summary>
	/// 그리드를 초기화한다.
	/// </summary>
	private void InitGrid()
	{
		_grid = GetControl<InfinityGrid>(Components.GridItem);

		if (_grid == null)
		{
			return;
		}
			
		// The template is renamed, given the reward component and deactivated before Init, so grid
		// rows are built from that prepared item.
		_grid._serializeInfo.item.name = "GridItem_RewardItem";
		_grid._serializeInfo.item.AddComponent<GridItem_RewardItem>();
		_grid._serializeInfo.item.SetActive(false);

		_grid.Init(new List<object>(), _grid._serializeInfo.item);
	}

	/// <summary>
	/// 그리드를 제거한다.
	/// </summary>
	private void ClearGrid()
	{
		_grid.Clear();
	}

	/// <summary>
	/// 그리드를 갱신한다.
	/// </summary>
	/// <param name="info">Info.</param>
	private void UpdateGrid(LegendEmperorInfoData info, bool isAlreadyClearEmperor = false)
	{
		// Clearing comes first, so null info leaves an empty grid rather than stale rewards.
		ClearGrid();

		if (info == null)
		{
			return;
		}

		var rewardItems = new List<object>();
        if (isAlreadyClearEmperor)
        {
            for (int i = 0; i < info.RewardPackage02Length; ++i)
            {
                rewardItems.Add(new GridItem_ReawrdItemInfo(info.GetRewardPackage02(i).Key, info.GetRewardPackage02(i).Value));
            }
        }
        else
        {
            for (int i = 0; i < info.RewardPackage01Length; ++i)
            {
                rewardItems.Add(new GridItem_ReawrdItemInfo(info.GetRewardPackage01(i).Key, info.GetRewardPackage01(i).Value));
            }
        }

        _grid.InsertRange(0, rewardItems);
		// Centers on the middle reward; with 5 rewards, 5 / 2 gives index 2.
		_grid.JumpOnTarget(rewardItems.Count / 2, true, true);
	}

}
