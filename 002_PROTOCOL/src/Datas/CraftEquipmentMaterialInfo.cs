using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;

namespace Datas
{
	/// <summary>
	/// Static lookup table over the crafting material rows, loaded once on first use.
	/// </summary>
	public class CraftEquipmentMaterialInfo
	{
		private static bool isLoaded = false;
		static List<CraftEquipmentMaterialInfoData> datas = new List<CraftEquipmentMaterialInfoData> ();

		public CraftEquipmentMaterialInfo ()
		{
		}

		public static void Load() {
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/CraftEquipmentMaterialInfo.bytes");
			var byteBuffer = new ByteBuffer(asset.bytes);
			var clazz = CraftEquipmentMaterialInfoDatas.GetRootAsCraftEquipmentMaterialInfoDatas(byteBuffer);

			for (int i = 0; i < clazz.CraftEquipmentMaterialInfosLength; ++i) {
				var element = clazz.GetCraftEquipmentMaterialInfos (i);
				datas.Add (element);
			}
			isLoaded = true;
		}

		public static CraftEquipmentMaterialInfoData Find(int kind) {
			if (!isLoaded)
				Load ();

			for(int i=0; i<CraftEquipmentMaterialInfo.Length; ++i)
			{
				CraftEquipmentMaterialInfoData info = CraftEquipmentMaterialInfo.Get (i);
				if (info.Kind == kind)
					return info;
			}
			return null;
		}

		public static CraftEquipmentMaterialInfoData Get(int index) {
			if (!isLoaded)
				Load ();

			if (index >= datas.Count)
				return null;

			return datas [index];
		}

		public static int Length
		{
			get { 
				if (!isLoaded)
					Load ();
				
				return datas.Count;
			}
		}

		/// <summary>
		/// 아이템 종류 (무기, 방어구, 가방)로 얻기
		/// </summary>
		public static List<CraftEquipmentMaterialInfoData> GetAllByType(byte type)
		{
			var ret = new List<CraftEquipmentMaterialInfoData> ();

			if (!isLoaded)
				Load ();

			for (int i = 0; i < CraftEquipmentMaterialInfo.Length; ++i)
			{
				var info = CraftEquipmentMaterialInfo.Get (i);
				if (info.EquipmentSlot == type)
					ret.Add(info);
			}
			return ret;
		}

		/// <summary>
		/// 조합법이 같은 템인지 비교 (변경된 템 포함)
		///
		/// 1000 = 레어무기 A -> 1추가조합 1001 = 레어무기 B -> 2추가조합 1002 = 레어무기 C
		/// 1004 = 유니크무기 A -> 1추가조합 1005 = 유니크무기 B -> 2추가조합 1006 = 유니크무기 C
		///
		/// IsSmae(1001, 1002) 하면 
		/// B부터 탐색 -> (2추가조합) 1002 = B -> (1추가조합) 1001 = A -> (기초) 1000 = 레어무기 A
		/// 탐색하는 i의 값이 B까지 넘어가지 않았으므로, 1002에 있는 기초 값 1000을 기준으로 다시 탐색
		/// 1000을 가지고 돌리는데,1000이 찾은 i값(1000)이 되었으므로 1002와 같으므로 True
		/// </summary>
		public static bool IsSameBuffMaterial(int basekind, int comparekind)
		{
			if (basekind == 0 || comparekind == 0 )
				return false;

			// buffkind는 위 예시의 1001이라고 생각하면됨.
			int findKind = basekind;
			// Walks backwards, following rows whose NextCombineItemKind points at the current
			// kind, so it climbs from a combined item toward its base in a single reverse pass.
			for (int i = CraftEquipmentMaterialInfo.Length - 1; i >= 0; --i)
			{
				var info = CraftEquipmentMaterialInfo.Get (i);
				if (info.NextCombineItemKind == findKind) 
				{
					// 찾은 kind값을 nextCombineKind로 덮고
					findKind = info.Kind;
					
					// 비교한 값이 찾은 조합법이세트의 kind값에 존재하는 지 탐색
					if (comparekind == findKind)
						return true;
				}
			}

			// 위 탐색 안끝났으면

			// 픽한 아이템의 조합템이 존재할 경우		
			int findItemKind = 0;

			// The second pass starts from basekind itself and follows NextCombineItemKind forward;
			// a zero link ends the chain with false.
			var baseitem = CraftEquipmentMaterialInfo.Find (basekind);
			
			if(baseitem != null)
				findItemKind = baseitem.Kind;

			// 예시 : 선택한 1001 을 조합법으로 가지고 있는 1000이 있음.
			if (findItemKind > 0) 
			{
				findKind = findItemKind;

                // 이부분이 다시 체크
                for (int i = 0; i < CraftEquipmentMaterialInfo.Length; ++i)
				{
					var info = CraftEquipmentMaterialInfo.Get (i);
					
					if (info.Kind == findKind) 
					{
						if (comparekind == findKind)
							return true;

						findKind = info.NextCombineItemKind;
						
						if (findKind == 0)
							return false;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// 무기 등급 확인
		/// </summary>
		public static int Grade(int itemKind)
		{
			if (!isLoaded)
				Load ();
			
			for(int i=0; i<CraftEquipmentMaterialInfo.Length; ++i)
			{
				CraftEquipmentMaterialInfoData info = CraftEquipmentMaterialInfo.Get (i);
				
				if (info.AppearanceKind == itemKind) 
				{
					if (info.Kind < 1000) 
						return 1;

					if (info.Kind < 2000) 
						return 2;
								
					return 3;
				}
			}

			// Falls back to grade 1 when no row has this appearance.
			return 1;
		}
	}
}

public static class CraftEquipmentMaterialInfoDataExtensions
{
	/// <summary>
	/// BuffInfo 데이터 얻어오기
	/// </summary>
	public static Datas.BuffInfoData GetBuffInfo(this Datas.CraftEquipmentMaterialInfoData data, int slot)
	{
		// The slot is 1-based: valid values run from 1 to UidSlotLength, and anything outside that
		// range returns null.
		if (data.UidSlotLength < slot || slot <= 0)
			return null;

		int buffKind = data.GetUidSlot (slot - 1);
		return Datas.BuffInfo.Find (buffKind);
	}

	/// <summary>
	/// There is no null check here, so an out-of-range slot or an unknown buff throws instead of
	/// returning a value.
	/// </summary>
	public static void GetMinBuffValueAndUnit(this Datas.CraftEquipmentMaterialInfoData data, int slot, ref double value, ref string unit)
	{
		var buffData = data.GetBuffInfo (slot);
		var stat = Datas.StatDefine.Find (buffData.GetStatKind (0));
		var min = stat.GetPrintedValue (buffData.GetMinimumQuantity (), buffData.TargetType);

		// 퍼센트 % 계산
		if (buffData.IsPercentage ()) {
			// Percentage buffs are stored scaled by 100, so a printed value of 1250 comes out as
			// 12.5 with unit "%".
			value = min / 100d;
			unit = "%";
		} else {
			value = min;
			unit = "";
		}
	}
}
