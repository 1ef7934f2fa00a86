/*
 * Lazily loads the item table from a FlatBuffers asset and indexes it three ways in one pass: a
 * list in file order, a dictionary by Kind, and a list of KEY-type rows. Find(kind) uses the
 * dictionary and GetKeyItem searches only the key rows. The other lookups scan the full list in
 * file order and return the first match, the last match or every match, depending on the method.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Datas
{
	public class ItemInfo
	{
		/// <summary>
		/// Kinds below this are values (resources, units, ships) rather than items: the packets'
		/// item kinds under 1000 are shown as values and never stored in the inventory.
		/// </summary>
		public const int ITEM_VALUES__NUM = 1000;

		public static void Load()
		{
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/ItemInfo.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
			ItemInfoDatas rootDatas = ItemInfoDatas.GetRootAsItemInfoDatas(bb);
			for (int i = 0; i < rootDatas.ItemInfosLength; ++i)
			{
				ItemInfoData data = rootDatas.GetItemInfos(i);
				datas.Add(data);

				// Kind must be unique: a repeat throws and aborts Load before isLoaded is set,
				// though the repeated row has already been appended to datas.
				if (dataDic.ContainsKey(data.Kind))
				{
					throw new System.Exception("common_item_info Duplicate key " + data.Kind);
				}
				dataDic.Add(data.Kind, data);

				// 월정액 패키지 이벤트의 키아이템이 간헐적으로 표시 안되는 문제 수정을 위해 별도로 추가함
				if (data.Type == (int)DEFINE.GameDefine.eITEM_TYPE.KEY)
				{
					keyDatas.Add(data);
				}
			}
			isLoaded = true;
		}

		public static ItemInfoData Find(int kind)
		{
			if (isLoaded == false)
				Load();
			if (dataDic.ContainsKey(kind))
			{
				return dataDic[kind];
			}

			return null;
		}

		/// <summary>
		/// Linear scan for the row of the template kind's thousand (31000 weapons, 32000 cannons) whose
		/// Value7, the tier, is the one asked.
		/// </summary>
		public static ItemInfoData Find(int kind, int tier)
		{
			if (isLoaded == false)
				Load();
			for (int i = 0; i < Length; ++i)
			{
				ItemInfoData data = ItemInfo.Get(i);
				// Integer division groups kinds by thousand. For kind 31042 and tier 3, any row
				// with Kind from 31000 to 31999 and Value7 equal to 3 matches, and the first one
				// in file order wins.
				if (data != null && data.Kind / 1000 == kind / 1000 && data.Value7 == tier)
					return data;
			}
			return null;
		}

		/// <summary>
		/// Needs an exact Kind match plus Value1 equal to the resource type's integer value, and
		/// returns the first such row or null.
		/// </summary>
		public static ItemInfoData Find(int kind, DEFINE.GameDefine.eRESOURCE_TYPE resourceType)
		{
			if (isLoaded == false)
				Load();
			for (int i = 0; i < Length; ++i)
			{
				ItemInfoData data = ItemInfo.Get(i);
				if (data != null && data.Kind == kind && data.Value1 == (int)resourceType)
					return data;
			}
			return null;
		}

		public static ItemInfoData Get(int index)
		{
			if (isLoaded == false)
				Load();
			if (index >= Length)
				return null;
			return datas[index];
		}

		public static int Length
		{
			get
			{
				if (isLoaded == false)
					Load();
				return datas.Count;
			}
		}

		/// <summary>
		/// Returns the first craft-material row whose Value1 equals the material kind, or null
		/// when none does.
		/// </summary>
		public static ItemInfoData GetFromCraftMaterialKind(int materialKind)
		{
			if (isLoaded == false)
				Load();

			for(int i = 0; i < datas.Count; ++i)
			{
				ItemInfoData data = datas[i];
				if(data.Type == (int)DEFINE.GameDefine.eITEM_TYPE.EQUIP_CRAFT_MATERIAL && data.Value1 == materialKind)
				{
					return data;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the first TICKET-type row whose Value1 equals the ticket type, or null when no
		/// ticket row has it.
		/// </summary>
		public static ItemInfoData GetFromItemTicketType(DEFINE.GameDefine.eTICKET_TYPE type)
		{
			if (isLoaded == false)
				Load();

			for (int i = 0; i < datas.Count; ++i)
			{
				ItemInfoData data = datas[i];
				if (data.Type == (int)DEFINE.GameDefine.eITEM_TYPE.TICKET && data.Value1 == (int)type)
				{
					return data;
				}
			}

			return null;
		}

		
		/// <summary>
		/// Every row is checked, and the Kind of the last match in file order is kept, not the one
		/// with the largest Value2. For rows with Value2 of 10, 30 and 20 and a value of 25, the
		/// third row's Kind is returned. The result is 0 when nothing matches.
		/// </summary>
		public static int GetItemByAddingTypeAndLimitValue(int AddingType, int value)
		{
			if (isLoaded == false)
				Load();

			int kind = 0;

			for(int i = 0; i < datas.Count; ++i)
			{
				ItemInfoData data = datas[i];
				if(data.AddingType == AddingType && data.Value2 <= value)
				{
					kind = data.Kind;
				}
			}

			return kind;
		}

		/// <summary>
		/// Searches only keyDatas, the KEY-type rows gathered in Load, and returns the first whose
		/// UseType equals the requested type, or null.
		/// </summary>
		public static ItemInfoData GetKeyItem(DEFINE.GameDefine.eKEYITEM_TYPE type)
		{
			if (isLoaded == false)
				Load();
			return keyDatas.Find(x => {
					if (x.UseType == (int)type)
					{
						return true;
					} 
					return false; 
					}
				);
		}
		/// <summary>
		/// Builds a new list on every call, holding in file order each row that matches both Type
		/// and UseType. The list is empty rather than null when none match.
		/// </summary>
		public static System.Collections.Generic.List<ItemInfoData> GetItemList(DEFINE.GameDefine.eITEM_TYPE type, DEFINE.GameDefine.eITEM_USE_TYPE useType)
		{
			System.Collections.Generic.List<ItemInfoData> rt = new System.Collections.Generic.List<ItemInfoData>();
			if (isLoaded == false)
				Load();
			for (int i = 0; i < datas.Count; ++i)
			{
				ItemInfoData data = datas[i];
				if (data.UseType == (int)useType  && data.Type == (int)type )
				{
					rt.Add(data);
				}
			}
			return rt;
		}

		/// <summary>
		/// Works like the two-filter overload, but Value1 must also equal the resource type.
		/// </summary>
		public static System.Collections.Generic.List<ItemInfoData> GetItemList(DEFINE.GameDefine.eITEM_TYPE type, DEFINE.GameDefine.eITEM_USE_TYPE useType, DEFINE.GameDefine.eRESOURCE_TYPE value1)
		{
			System.Collections.Generic.List<ItemInfoData> rt = new System.Collections.Generic.List<ItemInfoData>();
			if (isLoaded == false)
				Load();
			for (int i = 0; i < datas.Count; ++i)
			{
				ItemInfoData data = datas[i];
				if (data.UseType == (int)useType && data.Type == (int)type && data.Value1 == (int)value1)
				{
					rt.Add(data);
				}
			}
			return rt;
		}

		private static bool isLoaded = false;
		private static System.Collections.Generic.List<ItemInfoData> datas = new System.Collections.Generic.List<ItemInfoData>();
		private static System.Collections.Generic.List<ItemInfoData> keyDatas = new System.Collections.Generic.List<ItemInfoData>();
		private static System.Collections.Generic.Dictionary<int, ItemInfoData> dataDic = new System.Collections.Generic.Dictionary<int, ItemInfoData>();
	}
}
