/*
 * Extension methods that interpret the generic columns of an ItemInfoData row (Type, UseType, Kind
 * and the numbered Value fields) according to item type. They decide acceleration time, package
 * and treasure classification, icon atlas, tier and volume text. They also decide whether the
 * inventory shows single-use and multi-use buttons. Each method reads only the row and its
 * arguments, with no shared state.
 */
using System;
using UnityEngine;
using DEFINE;

public static class ItemInfoDataExtensions
{
	/// <summary>
	/// Returns a negative number of seconds for accelerator items whose use type is listed, taken
	/// from Value1 (Value1 300 gives -300); every other type or use type returns 0.
	/// </summary>
	public static float GetAccelSecond(this Datas.ItemInfoData info)
	{
		float second = 0f;
		switch ((GameDefine.eITEM_TYPE)info.Type)
		{
		case GameDefine.eITEM_TYPE.ITEM_TYPE_RESOURCE:
			{
				second = 0;
				break;
			}
		case GameDefine.eITEM_TYPE.ITEM_TYPE_ACCELATOR:
			{
				switch ((GameDefine.eITEM_USE_TYPE)info.UseType)
				{
				case GameDefine.eITEM_USE_TYPE.RESOURCE_VALUE:
				case GameDefine.eITEM_USE_TYPE.RESOURCE_PACKAGE:
				case GameDefine.eITEM_USE_TYPE.CASH_SHOP_PACKAGE:
				case GameDefine.eITEM_USE_TYPE.RESOURCE_ITEM:
				case GameDefine.eITEM_USE_TYPE.NEED_KEY_PACKAGE_ITEM:
				case GameDefine.eITEM_USE_TYPE.GUILD_JOIN_ITEM:
				case GameDefine.eITEM_USE_TYPE.NEED_KEY_RESOURCE_PACKAGE_ITEM:
				case GameDefine.eITEM_USE_TYPE.RESOURCE_PACKAGE_IN_ONE_ITEM:
				case GameDefine.eITEM_USE_TYPE.RESOURCE_PACKAGE_ITEM:
				case GameDefine.eITEM_USE_TYPE.ACCELATOR_MISSILEFACTORY:
				case GameDefine.eITEM_USE_TYPE.NEED_KEY_RESOURCE_PACKAGE_ITEM_IN_ONE_ITEM:
				case GameDefine.eITEM_USE_TYPE.ACCELATOR_SHIP_REPAIR:
				case GameDefine.eITEM_USE_TYPE.ACCELATOR_SQUADRON_REPAIR:
				case GameDefine.eITEM_USE_TYPE.ACCELATOR_CARRIER_UPGRADE:
					{
						second = -info.Value1;
						break;
					}
				default:
					break;
				}
				break;
			}
		case GameDefine.eITEM_TYPE.ITEM_TYPE_BUFF:
			{
				second = 0;
				break;
			}
		case GameDefine.eITEM_TYPE.ITEM_TYPE_TICKET:
			{
				second = 0;
				break;
			}
		default:
			break;
		}

		return second;
	}

	public static bool IsArmadaPackage(this Datas.ItemInfoData itemInfo)
	{
		// && binds tighter than ||, so this is true for a package item whose UseType is any of the
		// three armada package kinds.
		return itemInfo.Type == (int)GameDefine.eITEM_TYPE.ITEM_TYPE_PACKAGE
			&& itemInfo.UseType == (int)GameDefine.eITEM_USE_TYPE.ARMADA_PKG
			|| itemInfo.Type == (int)GameDefine.eITEM_TYPE.ITEM_TYPE_PACKAGE
			&& itemInfo.UseType == (int)GameDefine.eITEM_USE_TYPE.O_ARMADA_PKG
			|| itemInfo.Type == (int)GameDefine.eITEM_TYPE.ITEM_TYPE_PACKAGE
			&& itemInfo.UseType == (int)GameDefine.eITEM_USE_TYPE.UNIQUE_ARMADA_PKG;
	}

	public static string GetAtlasName_DelegationShop(this Datas.ItemInfoData info)
	{
		// Static material items use the fixed material atlas; every other item uses its own
		// IconAtlas column.
		if (info.Type == (int)GameDefine.eITEM_TYPE.ITEM_TYPE_MATERIAL
			&& info.UseType == (int)GameDefine.eITEM_USE_TYPE.STATIC_MATERIAL)
		{
			return "Atlas_Icon_Material";
		}

		return info.IconAtlas;
	}

	#region Item 정보 확장 [3/19/2013]

	/// <summary>
	/// 아이템 티어?(어느 어기 아이템인지) 구하기 [3/19/2013]
	/// </summary>
	public static int GetItemTier( this Datas.ItemInfoData info )
	{
		// A non-positive Value7 is reported as tier 0.
		if (info.Value7 > 0)
		{
			return info.Value7;
		}
		
		return 0;
	}
	
	/// <summary>
	/// 아이템 부피 구하기 [3/19/2013]
	/// </summary>
	public static string GetItemVolumnText( this Datas.ItemInfoData info )
	{
		// Maps a null Volume to the empty string.
		if (string.IsNullOrEmpty(info.Volume))
			return string.Empty;
	
		return info.Volume;
	}

	/// <summary>
	/// 인벤에서 이거 참조해서 사용 가능한 버튼 뿌림 CanUser, CanMultiUser 다른거임 조심 [3/19/2013]
	/// </summary>
	public static bool CanUseInInventory( this Datas.ItemInfoData info)
	{
		bool bCanUse = false;

		// Item types with no case, such as packages and materials, leave the result false.
		switch((GameDefine.eITEM_TYPE)info.Type)
		{
		case GameDefine.eITEM_TYPE.ITEM_TYPE_RESOURCE:
			bCanUse = true;
			break;

		case GameDefine.eITEM_TYPE.ITEM_TYPE_ACCELATOR:
			bCanUse = false;
			break;

		case GameDefine.eITEM_TYPE.ITEM_TYPE_BUFF:
			bCanUse = true;
			break;

		case GameDefine.eITEM_TYPE.ITEM_TYPE_TICKET:
			// UseType 0 enables, 1 disables, and any other value leaves false before the overrides
			// below.
			if (info.UseType == 0)
			{
				bCanUse = true;
			}
			else if (info.UseType == 1)				
			{
				bCanUse = false;
			}

			// Kind is compared with eITEM_TYPE values here; a match enables use regardless of
			// UseType.
			if (info.Kind == (int)GameDefine.eITEM_TYPE.ITEM_AUTO_OPEN ||
				info.Kind == (int)GameDefine.eITEM_TYPE.MAIL_OPEN_ALL)
			{
				bCanUse = true;
			}

			// Value1 holds the ticket type; the two listed ticket types also enable use,
			// overriding any earlier false.
			switch ((GameDefine.eTICKET_TYPE)info.Value1)
			{
			case GameDefine.eTICKET_TYPE.TICKET_LEGEND_EMPEROR_CHALLENGE_STAMP:
			case GameDefine.eTICKET_TYPE.TICKET_TERRITORY_GUILD_MOVE :
				bCanUse = true;
				break;
			default:
				break;
			}
			break;

		case GameDefine.eITEM_TYPE.ITEM_TYPE_EQUIPMENT_UNIQUE:
			bCanUse = true;
			break;

		case GameDefine.eITEM_TYPE.ITEM_TYPE_EQUIPMENT:
			bCanUse = true;
			break;

		case GameDefine.eITEM_TYPE.ITEM_TYPE_POINT:
			// Point items are usable except when Value1 names the coupon point kind.
			if (info.Value1 == (int)GameDefine.ePOINT_KIND.POINT_COUPON)
				bCanUse = false;
			else
				bCanUse = true;
			break;

		case GameDefine.eITEM_TYPE.ITEM_TYPE_TREASUREITEM:
			bCanUse = true;
			break;

		case GameDefine.eITEM_TYPE.ITEM_TYPE_SELFCONSUMABLE:
			bCanUse = true;
			break;

		case GameDefine.eITEM_TYPE.ITEM_TYPE_COMBINATION:		// 조합템
		case GameDefine.eITEM_TYPE.ITEM_COMBINE:
			bCanUse = true;
			break;
			
		case GameDefine.eITEM_TYPE.ITEM_TYPE_UNIT:		// 병사
			bCanUse = true;
			break;
		}

		return bCanUse;
	}

	/// <summary>
	/// 인벤에서 이거 참조해서 사용 가능한 버튼 뿌림 CanUser, CanMultiUser 다른거임 조심 [MULTI USE 사용 여부 결정]
	/// </summary>
	public static bool CanMultiUseInInventory( this Datas.ItemInfoData info)
	{
		bool bCanUse = false;

		// Types without a case, including unique equipment and self-consumable items, cannot be
		// multi-used.
		switch((GameDefine.eITEM_TYPE)info.Type)
		{
		case GameDefine.eITEM_TYPE.ITEM_TYPE_RESOURCE:
			bCanUse = true;
			break;

		case GameDefine.eITEM_TYPE.ITEM_TYPE_ACCELATOR:
			bCanUse = false;
			break;

		case GameDefine.eITEM_TYPE.ITEM_TYPE_BUFF:
			// Buffs allow multi-use only for the count-pack use type.
			if (info.UseType == (int)GameDefine.eBUFF_USE_TYPE.BUFF_COUNT_PAK)
			{
				bCanUse = true;
			}
			else
			{
				bCanUse = false;
			}
			break;

		case GameDefine.eITEM_TYPE.ITEM_TYPE_TICKET:
			if (info.Kind == (int)GameDefine.eITEM_TYPE.ITEM_AUTO_OPEN ||
				info.Kind == (int)GameDefine.eITEM_TYPE.MAIL_OPEN_ALL)
			{
				bCanUse = true;
			}
			else
			{
				bCanUse = false;
			}

			// The hero ranking reward ticket is checked last, so it enables multi-use whatever the
			// Kind.
			if (info.Value1 == (int)GameDefine.eTICKET_TYPE.TICKET_HERO_RANKING_REWARD)
				bCanUse = true;
			break;

		case GameDefine.eITEM_TYPE.ITEM_TYPE_EQUIPMENT:
			bCanUse = false;
			break;

		case GameDefine.eITEM_TYPE.ITEM_TYPE_POINT:
			bCanUse = true;
			break;

		case GameDefine.eITEM_TYPE.ITEM_TYPE_TREASUREITEM:
			// 기본적으로 Multi-Use를 지원하며 적합하지 않을시 Treasure Item에서 체크
			bCanUse = true;
			break;
		}

		return bCanUse;
	}

	/// <summary>
	/// 선박 라이센스 체크 [3/19/2013]
	/// </summary>
	public static bool IsStrikeLicense( this Datas.ItemInfoData info )
	{
		// 선박 보급꾸러미 [3/19/2013]
		return (info.Type == 4 &&
				info.UseType == 1 &&
				info.Value1 == 13);
	}

	/// <summary>
	/// Itemtype 6에서 Treasure Kind 체크 [3/19/2013]
	/// </summary>
	public static int GetTreasureSetKind( this Datas.ItemInfoData info )
	{
		// Non-treasure items report 0; treasure items report UseType as the set kind.
		if (info.Type != (int)GameDefine.eITEM_TYPE.ITEM_TYPE_TREASUREITEM)
			return 0;

		return info.UseType;
	}

	/// <summary>
	/// 7900번 아이템은 무조건 하나 가지고 있어야 하는지 여부[일일충전, 주간충전]	
	/// </summary>
	public static bool IsDefaultOneInventory(this Datas.ItemInfoData info)
	{
		//일단 아이템 종류를 판별하지 말고 default one 판별하도로 한다
		return info.CountMinimum > 0;
	}

	/// <summary>
	/// 협동 아이템 여부[신규 지원 Item Type] [2013-04-11]
	/// </summary>
	public static bool IsSelfConsumable(this Datas.ItemInfoData info, int currentcount)
	{
		// Example: Value1 3 with currentcount 3 gives true, and with currentcount 2 gives false.
		return info.Type == (int)GameDefine.eITEM_TYPE.ITEM_TYPE_SELFCONSUMABLE && info.Value1 <= currentcount;
	}

	public static bool IsPackageItem(this Datas.ItemInfoData info)
	{
		// Only packages with the RESOURCE_PACKAGE_ITEM use type count.
		return info.Type == (int)GameDefine.eITEM_TYPE.ITEM_TYPE_PACKAGE && info.UseType == (int)GameDefine.eITEM_USE_TYPE.RESOURCE_PACKAGE_ITEM;
	}
	#endregion   
}
