using System.Collections.Generic;
using UnityEngine;

using static DEFINE.GameDefine;

namespace Datas
{
	public class BuffInfo
	{
		/// <summary>
		/// Value range of one buff level: quantity is the minimum, range is max minus min, and
		/// rangeSnap is the step used across that range.
		/// </summary>
		public struct LVDATA
		{
			public double quantity;
			public double range;
			public int rangeSnap;

			public LVDATA(double q, double r, int g)
			{
				this.quantity = q;
				this.range = r;
				this.rangeSnap = g;
			}

			/// <summary>
			/// 수치나 범위가 있는지 확인한다.
			/// </summary>
			/// <returns>수치 또는 범위의 값이 0이 아니면 true, 둘 다 0이라면 false.</returns>
			public bool IsValid()
			{
				// A level with both minimum and range at zero counts as empty; GetMinimumQuantity
				// skips such levels.
				return this.quantity != 0 || this.range != 0;
			}
		}

		private static bool isLoaded = false;
		private static List<BuffInfoData> datas = new List<BuffInfoData>();

		/// <summary>
		/// Compositing BufProperty.
		/// Client only
		/// </summary>
		public static Dictionary<int, GameLogic.BuffEx.BuffProperty> Properties = new Dictionary<int, GameLogic.BuffEx.BuffProperty>();

		public static void Load()
		{
			var handle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/BuffInfo.bytes");
			var byteBuffer = new FlatBuffers.ByteBuffer(handle.bytes);
			var loaded = BuffInfoDatas.GetRootAsBuffInfoDatas(byteBuffer);
			for (var i = 0; i < loaded.BuffInfosLength; i++)
			{
				var item = loaded.GetBuffInfos(i);
				datas.Add(item);
			}

			isLoaded = true;
		}

		/// <summary>
		/// 지정된 uid 의 버프 데이타 정보를 검색하여 리턴한다.
		/// Client only
		/// </summary>
		/// <param name="uid"></param>
		/// <returns></returns>
		public static BuffInfoData Find(int uid)
		{
			if(false == isLoaded)
			{
				Load();
			}

			for (int i = 0; i < Length; ++i)
			{
				BuffInfoData q = Get(i);
				if (q.Uid == uid) { return q; }
			}

			return null;
		}

		/// <summary>
		/// Client only
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public static BuffInfoData Get(int index)
		{
			if(false == isLoaded)
			{
				Load();
			}

			if (index >= Length)
			{
				return null;
			}

			return datas[index];
		}

		/// <summary>
		/// Client only
		/// </summary>
		/// <param name="uid"></param>
		/// <returns></returns>
		public static StatDefineData GetStatDefineData(int uid)
		{
			// ClientStatDefine takes precedence when positive; otherwise the first stat kind is
			// used, and null comes back when the buff is unknown or has neither.
			StatDefineData k_data = null;

			BuffInfoData buf_data = BuffInfo.Find(uid);
			if(buf_data != null)
			{
				if (buf_data.ClientStatDefine > 0)
				{
					k_data = StatDefine.Find(buf_data.ClientStatDefine);
				}
				else if (buf_data.StatKindLength > 0)
				{
					k_data = StatDefine.Find(buf_data.GetStatKind(0));
				}
			}

			return k_data;
		}

		public static int Length
		{
			get
			{
				if(false == isLoaded)
				{
					Load();
				}

				return datas.Count;
			}
		}

		/// <summary>
		/// Returns the data type of the first buff whose stat kinds include kind; a kind no buff
		/// lists falls back to VALUE.
		/// </summary>
		public static DATA_TYPE GetStatDataType(int kind)
		{
			if(false == isLoaded)
			{
				Load();
			}

			for(int i = 0; i < Length; ++i)
			{
				var q = Get(i);

				for (int j = 0; j < q.StatKindLength; ++j)
				{
					if (q.GetStatKind(j) == kind) { return q.StatDataType; }
				}
			}

			return DATA_TYPE.VALUE;
		}

		/// <summary>
		/// 스텟 버프의 종류에 따른 퍼센트 체크 함수
		/// </summary>
		public static bool IsPercent(int kind)
		{
			return (GetStatDataType(kind) == DATA_TYPE.PERCENT);
		}

		/// <summary>
		/// 스텟 버프의 종류에 따른 BP 체크 함수
		/// </summary>
		public static bool IsBPValue(int kind)
		{
			return (GetStatDataType(kind) == DATA_TYPE.BPVALUE);
		}
	}
}

public static class BuffInfoDataExtensions
{
	/// <summary>
	/// A custom comparer is used so enum keys hash through their int value.
	/// </summary>
	private static Dictionary<Datas.OWNER, DEFINE.GameDefine.eBUFF_OWNER_TYPE> contentsTypes =
		new Dictionary<Datas.OWNER, DEFINE.GameDefine.eBUFF_OWNER_TYPE>(new EnumOwnerComparer())
		{
			{ Datas.OWNER.LORD_SKILL_PASSIVE, DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_LORD_SKILL_PASSIVE },
			{ Datas.OWNER.RESEARCH, DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_RESEARCH },
			{ Datas.OWNER.BUILDING, DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_BUILDING },
			{ Datas.OWNER.CARRIER_ANCHOR, DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_CARRIER_ANCHOR },
			{ Datas.OWNER.ITEM_EQUIPMENT, DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_ITEM_EQUIPMENT },
			{ Datas.OWNER.ITEM_INVENTORY, DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_ITEM_PERIOD_CONSUMABLE },
			{ Datas.OWNER.SHIP_UPGRADE, DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_SHIP_UPGRADE },
			{ Datas.OWNER.TREASURE_SKILL_ACTIVE, DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_TREASURE_SKILL_ACTIVE },
			{ Datas.OWNER.GUILD_RESEARCH, DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_GUILD_RESEARCH },
			{ Datas.OWNER.GUILD_TERRITORY, DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_GUILD_TERRITORY },
			{ Datas.OWNER.GUILD_SKILL_ACTIVE, DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_GUILD_SKILL_ACTIVE },
			{ Datas.OWNER.CITY, DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_CITY },
			{ Datas.OWNER.VIP, DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_VIP},
			{ Datas.OWNER.STANDING_ORDERS, DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_SUBSCRIBER},
			{ Datas.OWNER.EQUIPMENT_ENCHANT, DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_EQUIPMENT_ENCHANT},
			{ Datas.OWNER.MASTER, DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_MASTER},
			{ Datas.OWNER.SYSTEM, DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_SYSTEM_CHEAT},
			{ Datas.OWNER.SHIP_DECOMMISSION, DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_SHIP_DECOMMISSION},
		};
	public static bool IsPercentage(this Datas.BuffInfoData data)
	{
		return data.StatDataType == Datas.DATA_TYPE.PERCENT;
	}

	/// <summary>
	/// Bp 타입 버프인지 확인 하는 함수 (공격력 수치)
	/// </summary>
	/// <param name="data"></param>
	/// <returns></returns>
	public static bool IsBPValue(this Datas.BuffInfoData data)
	{
		return data.StatDataType == Datas.DATA_TYPE.BPVALUE;
	}

	public static GameLogic.BuffEx.BuffProperty GetBuffProperty(this Datas.BuffInfoData data)
	{
		GameLogic.BuffEx.BuffProperty prop = null;
		// The cached property is returned as is, so changes to data after the first call are not
		// reflected.
		if (Datas.BuffInfo.Properties.TryGetValue(data.Uid, out prop) == true)
		{
			return prop;
		}

		prop = new GameLogic.BuffEx.BuffProperty(data.Uid,
			data.TargetType,
			data.SituationType,
			data.StatKindLength,
			data.GetStatKind);
		Datas.BuffInfo.Properties.Add(data.Uid, prop);

		return prop;
	}
	/// <summary>
	/// BuffKind가 여러 종류인지 확인함.
	/// </summary>
	/// <param name="data"></param>
	/// <returns></returns>
	public static bool IsMultiKind(this Datas.BuffInfoData data)
	{
		return data.StatKindLength > 1;
	}

	/// <summary>
	/// 버프 값의 레벨 개수를 반환한다.
	/// </summary>
	/// <param name="data"></param>
	/// <returns></returns>
	public static int GetLevelDataCount(this Datas.BuffInfoData data)
	{
		return data.LevelLength;
	}

	/// <summary>
	/// 버프 레벨에 존재하는 값을 리턴한다.
	/// </summary>
	/// <param name="data"></param>
	/// <param name="buffLevel">버프의 레벨 (1 레벨부터 시작)</param>
	/// <returns></returns>
	public static Datas.BuffInfo.LVDATA GetLevelData(this Datas.BuffInfoData data, int buffLevel)
	{
		Datas.BuffInfo.LVDATA output = new Datas.BuffInfo.LVDATA();

		if (false == IsExistLevel(data, buffLevel))
		{
			return output;
		}

		// 배열의 인덱스는 1부터
		buffLevel--;

		Datas.LevelData levelData = data.GetLevel(buffLevel);

		output.quantity = levelData.Min;
		// E.g. Min 10, Max 30 gives quantity 10 and range 20.
		output.range = levelData.Max - levelData.Min;

		if (output.range == 0)
		{
			output.rangeSnap = 0;
		}
		else if (levelData.Step != 0)
		{
			output.rangeSnap = levelData.Step;
		}
		else if (data.StatDataType == Datas.DATA_TYPE.PERCENT)
		{
			output.rangeSnap = 100;
		}
		else
		{
			output.rangeSnap = 1;
		}

		return output;
	}

	/// <summary>
	/// 해당 레벨이 버프 정보에 존재하는지 확인한다.
	/// </summary>
	/// <param name="data"></param>
	/// <param name="buffLevel">버프의 레벨 (1 레벨부터 시작)</param>
	/// <returns>해당 레벨이 버프 정보에 존재하고 있는지 Bool로 반환한다.</returns>
	public static bool IsExistLevel(this Datas.BuffInfoData data, int buffLevel)
	{
		// 배열의 인덱스는 1부터
		return (0 >= buffLevel || buffLevel > data.LevelLength) == false;
	}

	/// <summary>
	/// 버프 레벨에 속한 버프의 수치를 계산한다.
	/// 만약 퍼센트로 계산된다면 10 이라는 최저 퍼센트가 0.1로 리턴될것이다.
	/// </summary>
	/// <param name="data"></param>
	/// <param name="buffLevel">버프의 레벨 (1 레벨부터 시작)</param>
	/// <returns></returns>
	public static double MakeQuantity(this Datas.BuffInfoData data, int buffLevel, bool convertPctToRate = false)
	{
		if(false == IsExistLevel(data, buffLevel))
		{
			return 0;
		}

		// BP values are always scaled by 1/10000; percents are scaled only when convertPctToRate
		// is set, e.g. 1500 becomes 0.15. Without it the raw minimum is returned.
		return GetLevelData(data, buffLevel).quantity * ((IsPercentage(data) && convertPctToRate) || IsBPValue(data) ? (1.0 / 10000.0f) : 1);
	}

	public static GameLogic.BuffEx.BuffUnit MakeBuffUnit(this Datas.BuffInfoData data, int buffLevel)
	{
		double pct = 0;
		double value = 0;

		// Percent buffs carry their quantity in pct and every other type in value, the other one
		// staying 0.
		if(IsPercentage(data))
		{
			pct = MakeQuantity(data, buffLevel);
		}
		else
		{
			value = MakeQuantity(data, buffLevel);
		}

		// Only the first stat kind is used; buffs with several kinds need MakeBuffUnits. Kind 0
		// stands for a buff with none.
		var kind = data.StatKindLength > 0 ? data.GetStatKind(0) : 0;

		var newBuf = new GameLogic.BuffEx.BuffUnit(
				data.GetBuffProperty(),
				null,
				kind,
				pct,
				value);

		return newBuf;
	}

	public static void MakeBuffUnits(this Datas.BuffInfoData data, int buffLevel, ref GameLogic.BuffEx.BuffRef.BUFFS dest)
	{
		if(null == dest) { return; }

		// dest is cleared first, so it ends up holding exactly one unit per stat kind, all with
		// the same pct or value.
		dest.Clear();

		double pct = 0;
		double value = 0;

		if (IsPercentage(data))
		{
			pct = MakeQuantity(data, buffLevel);
		}
		else
		{
			value = MakeQuantity(data, buffLevel);
		}

		for (int i = 0; i < data.StatKindLength; ++i)
		{
			dest.Add(new GameLogic.BuffEx.BuffUnit(
				data.GetBuffProperty(),
				null,
				data.GetStatKind(i),
				pct,
				value));
		}
	}

	/// <summary>
	/// 값이 있는 가장 낮은 레벨의 버프의 수치를 계산한다.
	/// 만약 퍼센트로 계산된다면 10 이라는 최저 퍼센트가 0.1로 리턴될것이다.
	/// </summary>
	/// <param name="data"></param>
	/// <returns></returns>
	public static double GetMinimumQuantity(this Datas.BuffInfoData data)
	{
		double value = 0;

		// Levels are scanned from 1 upward and the first non-empty one wins; 0 is returned when
		// every level is empty.
		for(int i = 0; i < data.LevelLength; ++i)
		{
			var buf_level = i + 1;

			var a = GetLevelData(data, buf_level);

			if (a.IsValid())
			{
				value = MakeQuantity(data, buf_level);
				break;
			}
		}

		return value;
	}

	/// <summary>
	/// 버프 레벨에 속한 버프의 수치를 계산한다.
	/// 만약 퍼센트로 계산된다면 10 이라는 최저 퍼센트가 0.1로 리턴될것이다.
	/// </summary>
	/// <param name="data"></param>
	/// <param name="buffLevel">버프의 레벨 (1 레벨부터 시작)</param>
	/// <returns></returns>
	public static double MakeQuantityMax(this Datas.BuffInfoData data, int buffLevel, bool convertPctToRate = false)
	{
		if (false == IsExistLevel(data, buffLevel))
		{
			return 0;
		}

		var q = GetLevelData(data, buffLevel);

		// Upper end of the level's range, i.e. Max, scaled the same way as MakeQuantity.
		return (q.quantity + q.range) * ((IsPercentage(data) && convertPctToRate) || IsBPValue(data) ? (1.0 / 10000.0f) : 1);
	}

	public static int GetOwnerType(this Datas.BuffInfoData data, Datas.OWNER ownertype)
	{
		DEFINE.GameDefine.eBUFF_OWNER_TYPE contentsType = DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUFF_OWNER_NONE;

		// An owner without a mapping keeps BUFF_OWNER_NONE, because TryGetValue sets the default
		// when the key is missing.
		contentsTypes.TryGetValue(ownertype, out contentsType);

		return (int)contentsType;
	}

	public static bool HasStatKind(this Datas.BuffInfoData data, int kind)
	{
		for (int i = 0; i < data.StatKindLength; ++i)
		{
			if (data.GetStatKind(i) == kind) { return true; }
		}

		return false;
	}

	private class EnumOwnerComparer : IEqualityComparer<Datas.OWNER>
	{
		public bool Equals(Datas.OWNER x, Datas.OWNER y)
		{
			return x == y;
		}
		public int GetHashCode(Datas.OWNER obj)
		{
			return ((int)obj).GetHashCode();
		}
	}
}
