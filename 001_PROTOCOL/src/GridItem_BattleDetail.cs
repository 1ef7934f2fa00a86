/*
 * Shows one ship row in a battle detail list. GridItem_BattleDetailInfo pairs a SHIP_INFO with an
 * enemy flag and can build one from a JsonShip. SetGridData clears any tracked clones, stores the
 * info, and fills ship name, current/spec durability, a fixed "-" damage and the tier text and
 * sprite from the ship table. BindControls hides the Unit_Info template.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.GAME;

#region : 인피니티 그리드(1줄짜리) 인포 클래스
public class GridItem_BattleDetailInfo : InfinityGridItemInfo
{
	public PROTOCOL.COMMON.SHIP_INFO shipInfo
	{
		get;
		private set;
	}

	public bool isEnemy;

	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="shipInfo">전함 정보</param>
	/// <param name="isEnemy">적군 여부</param>
	public GridItem_BattleDetailInfo(PROTOCOL.COMMON.SHIP_INFO shipInfo, bool isEnemy)
	{
		this.shipInfo = shipInfo;
		this.isEnemy = isEnemy;
	}

	public GridItem_BattleDetailInfo(JsonBattle.JsonShip ship, bool isEnemy)
	{
		// Only UID, kind and durability are copied from the JSON ship; the other SHIP_INFO fields
		// keep their defaults.
		shipInfo = new PROTOCOL.COMMON.SHIP_INFO();
		shipInfo.shipUID = ship.UID;
		shipInfo.ShipKind = ship.Kind;
		shipInfo.ShipDuarbility = ship.Durability;
		this.isEnemy = isEnemy;
	}
}
#endregion

/// <summary>
/// GridItem Class
/// </summary>
public class GridItem_BattleDetail : InfinityGridItem
{
	public enum Components
	{
		Unit_Info = 0,
		Label_ShipName,
		Label_Damage,		//실전 보정대미지
		Label_Wear,
		Label_Tier,
		Label_Tier_1_DI,
		Label_Alive,
		Label_Kill,
		Label_Death,
		Label_Injury,
		Sprite_Unit,
		Sprite_BlackWindow,
		Sprite_ShipTier_1_DI,
	}

	private GameObject _unitInfo;

	private GridItem_BattleDetailInfo _info = null;
	private Transform _parent = null;
	private int _originalHeight;

	private List<GameObject> cloneList = new List<GameObject>();

	public GridItem_BattleDetail()
	{
	}

	public override void BindControls()
	{
		base.BindControls();

		this.BindControl<Components>();

		_unitInfo = GetGameObject(Components.Unit_Info);
		_parent = _unitInfo.transform.parent;
		_unitInfo.SetActive(false);

		_originalHeight = GetControl<UISprite>(Components.Sprite_BlackWindow).height;

	}

	protected override void BindEvents()
	{
		base.BindEvents();

	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		// Clones are cleared before the null check, so even invalid data leaves no clones from the
		// row's previous use.
		ClearCloneList();

		_info = obj[1] as GridItem_BattleDetailInfo;
		if (null == _info)
			return;

		SetExtensionWindow(true, 0);

		if (_info.shipInfo != null)
		{
			SetShipInfo(_info.shipInfo);
		}
	}

	public void OnDestroy()
	{
		ClearCloneList();
	}

	private void SetShipInfo(PROTOCOL.COMMON.SHIP_INFO shipInfo)
	{
		Datas.ShipInfoData shipInfoData = Datas.ShipInfo.Find(shipInfo.ShipKind);
		// An unknown ship kind returns with the labels unchanged.
		if (shipInfoData == null)
			return;

		SetText(Components.Label_ShipName, NTextManager.Instance.GetText(shipInfoData.Name));
		SetText(Components.Label_Wear, string.Format("{0} / {1}", shipInfo.ShipDuarbility, shipInfoData.SpecDurability));
		SetText(Components.Label_Damage, "-");		//항상 -

		// Kinds above 100 are reduced by 100 for the tier lookup only, e.g. 105 gives 5 and 42
		// stays 42. The name lookup above uses the full kind.
		var shipKind = shipInfo.ShipKind > 100 ? shipInfo.ShipKind - 100 : shipInfo.ShipKind;
		SetText(Components.Label_Tier_1_DI, PublicUIMethod.GetTierString(shipKind));
		SetSprite(Components.Sprite_ShipTier_1_DI, PublicUIMethod.GetShipSpriteName(shipKind));
	}

	private void ClearCloneList()
	{
		for (int i = 0; i < cloneList.Count; ++i)
		{
			// DestroyImmediate removes each clone at once rather than at the end of the frame,
			// before the list is emptied.
			DestroyImmediate(cloneList[i]);
		}
		cloneList.Clear();
	}
}
