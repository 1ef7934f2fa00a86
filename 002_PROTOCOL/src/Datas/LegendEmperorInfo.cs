/*
 * Holds the legend emperor table and the armies received for emperors. LegendEmperorArmy,
 * EmperorShip and EmperorUnit copy a FlatBuffers army message into plain lists of ships and unit
 * counts, and GetTotalUnit merges those counts by unit kind. LegendEmperorInfo lazily loads the
 * static table and indexes it by Group and Kind at load time. It keeps a separate kind-to-army
 * dictionary that is filled only through Add, which never triggers a load. Period helpers map
 * emperor kinds, monster kinds and groups onto each other by scanning the table.
 */
using System.Collections.Generic;


using FlatBuffers;

using Datas;

namespace Datas
{
	public class LegendEmperorArmy
	{
		public int Kind = 0;
		public long BattlePower;
		public List<EmperorShip> Ships = new List<EmperorShip>();
		public List<EmperorUnit> TerritoryUnits = new List<EmperorUnit>();        // 제국 공성 및 진영별 유닛

		/// <summary>
		/// Copies the message eagerly: null ship or unit entries are skipped, and each ship's units
		/// are copied by EmperorShip.
		/// </summary>
		public LegendEmperorArmy(PROTOCOL.FLATBUFFERS.LEGEND_EMPEROR_ARMY army)
		{
			this.Kind = army.EmperorKind;

			for (int index = 0; index < army.ShipsLength; index++)
			{
				PROTOCOL.FLATBUFFERS.SIMPLE_SHIP ship = army.GetShips(index);
				if (ship != null)
					Ships.Add(new EmperorShip(ship));
			}

			for (int index = 0; index < army.UnitsLength; index++)
			{
				PROTOCOL.FLATBUFFERS.UNIT unit = army.GetUnits(index);
				if (unit != null)
					TerritoryUnits.Add(new EmperorUnit(unit));
			}

			this.BattlePower = army.BattlePower;
		}

		/// <summary>
		/// Sums Count per unit Kind over every ship's units and then the territory units, keyed in
		/// ascending kind order; e.g. a ship unit of kind 3 ×10 plus a territory unit of kind 3 ×5
		/// gives {3: 15}. An army with no units yields an empty dictionary.
		/// </summary>
		public SortedDictionary<int, int> GetTotalUnit()
		{
			SortedDictionary<int, int> dic = new SortedDictionary<int, int>();

			if (this.Ships != null && this.Ships.Count > 0)
			{
				for (int index = 0; index < this.Ships.Count; index++)
				{
					List<EmperorUnit>  unitList = this.Ships[index].Units;
					if (unitList == null || unitList.Count == 0)
						continue;

					for (int i = 0; i < unitList.Count; i++)
					{
						var unit = unitList[i];
						if (unit == null)
							continue;

						if (dic.ContainsKey(unit.Kind))
						{
							dic[unit.Kind] += unit.Count;
						}
						else
						{
							dic.Add(unit.Kind, unit.Count);
						}
					}
				}
			}

			if (this.TerritoryUnits != null && this.TerritoryUnits.Count > 0)
			{
				for (int i = 0; i < this.TerritoryUnits.Count; i++)
				{
					var unit = this.TerritoryUnits[i];
					if (unit == null)
						continue;

					if (dic.ContainsKey(unit.Kind))
					{
						dic[unit.Kind] += unit.Count;
					}
					else
					{
						dic.Add(unit.Kind, unit.Count);
					}
				}
			}

			return dic;
		}
	}


	public class EmperorShip
	{
		public int Kind = 0;
		public List<EmperorUnit> Units = new List<EmperorUnit>();

		public EmperorShip(PROTOCOL.FLATBUFFERS.SIMPLE_SHIP ship)
		{
			this.Kind = ship.Kind;

			for (int index = 0; index < ship.UnitsLength; index++)
			{
				PROTOCOL.FLATBUFFERS.UNIT unit = ship.GetUnits(index);
				if (unit != null)
					Units.Add(new EmperorUnit(unit));
			}
		}
	}

	public class EmperorUnit
	{
		public int Kind = 0;
		public int Count = 0;

		public EmperorUnit(PROTOCOL.FLATBUFFERS.UNIT unit)
		{
			this.Kind = unit.UnitKind;
			this.Count = unit.UnitCount;
		}
	}
		
	public class LegendEmperorInfo
	{
		private static bool isLoaded = false;
		private static List<LegendEmperorInfoData> datas = new List<LegendEmperorInfoData>();
		/// <summary>
		/// Filled only by Add, keyed by emperor kind; it is independent of the loaded table.
		/// </summary>
		private static Dictionary<int, LegendEmperorArmy> _emperorArmy = new Dictionary<int, LegendEmperorArmy>();
		/// <summary>
		/// Built in Load from datas: each Group maps to a Kind-to-row dictionary.
		/// </summary>
		private static Dictionary<int, Dictionary<int, LegendEmperorInfoData>> _periodEmperorArmyDic = new Dictionary<int, Dictionary<int, LegendEmperorInfoData>>(); //<그룹, <제국킨드, 데이타>

		public LegendEmperorInfo()
		{
		}

		public static void Load()
		{
			UnityEngine.TextAsset binAsset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/LegendEmperorInfo.bytes");
			ByteBuffer bu = new ByteBuffer(binAsset.bytes);
			LegendEmperorInfoDatas buGraph = LegendEmperorInfoDatas.GetRootAsLegendEmperorInfoDatas(bu);
			
			for (int i=0; i<buGraph.LegendEmperorInfosLength; ++i)
			{
				LegendEmperorInfoData data = buGraph.GetLegendEmperorInfos(i);
				datas.Add(data);
			}

			for (int i = 0; i < datas.Count; ++i)
			{
				var data = datas[i];

				Dictionary<int, LegendEmperorInfoData> legends = null;
				if (_periodEmperorArmyDic.TryGetValue(data.Group, out legends) == false)
				{
					legends = new Dictionary<int, LegendEmperorInfoData>();
					_periodEmperorArmyDic.Add(data.Group, legends);
				}

				// A Kind must appear once per Group, as Dictionary.Add throws on a repeated key.
				legends.Add(data.Kind, data);
			}

			isLoaded = true;

		}

		public static LegendEmperorInfoData Find(int kind)
		{
			if (!isLoaded)
				Load();

			for (int i=0; i<Length; ++i)
			{
				LegendEmperorInfoData data = Get(i);
				if (data.Kind == kind)
				    return data;
			}

			return null;
		}

		public static LegendEmperorInfoData Get(int index)
		{
			if (!isLoaded)
				Load();

			if (index >= Length)
				return null;

			return datas[index];
		}

		public static int Length
		{
			get
			{
				if (!isLoaded)
					Load();

				return datas.Count;
			}
		}

		public static LegendEmperorInfoData Get(int period, int kind)
		{
			LegendEmperorInfoData legendInfo = null;
			// Goes through GetLegendsFromPeriod, which performs the lazy load; an unknown period
			// or kind gives null.
			var dic = GetLegendsFromPeriod(period);
			if (dic != null)
			{
				dic.TryGetValue(kind, out legendInfo);
			}

			return legendInfo;
		}

		public static Dictionary<int, LegendEmperorInfoData> GetLegendsFromPeriod(int period)
		{
			if (!isLoaded)
				Load();

			Dictionary<int, LegendEmperorInfoData> dic = null;
			if (_periodEmperorArmyDic.TryGetValue(period, out dic) == false)
			{
				// The empty dictionary is returned but not stored, so adding to it does not change
				// the index.
				dic = new Dictionary<int, LegendEmperorInfoData>();
			}

			return dic;
		}

		public static void Add(int kind, LegendEmperorArmy army)
		{
			// The first army stored for a kind is kept; later calls with the same kind are
			// ignored.
			if (_emperorArmy.ContainsKey(kind) == false)
			{
				_emperorArmy.Add(kind, army);
			}
		}

		public static LegendEmperorArmy GetArmy(int kind)
		{
			LegendEmperorArmy army = null;
			_emperorArmy.TryGetValue(kind, out army);
			return army;
		}

		public static bool IsEmperor(int monsterKind)
		{
			// Relies on 0 meaning no match in MonsterKindToEmperorKind, so only emperor kinds
			// above zero count.
			return MonsterKindToEmperorKind(monsterKind) > 0;
		}

		//몬스터 킨드에 대한 정보없이 이미 몬스터 종료가 제국인게 파악되었을 경우
		public static int MonsterKindToEmperorKind(int monsterKind)
		{
			for (int i = 0; i < Length; ++i)
			{
				var data = Get(i);
				if (data == null)
					continue;

				if (data.MonsterKind == monsterKind)
					return data.Kind;
			}

			return 0;
		}

		//레전드 제국 데이타의 최대 그룹값을 반환
		public static int MaxPeriod()
		{
			// With no rows the result stays int.MinValue.
			int period = int.MinValue;
			for (int i = 0; i < Length; ++i)
			{
				var data = Get(i);
				if (data == null)
					continue;

				period = System.Math.Max(period, data.Group);
			}

			return period;
		}

		public static bool HasArmyOfPeriod(int period)
		{
			var enumer = _emperorArmy.GetEnumerator();
			while (enumer.MoveNext())
			{
				// Each army key costs a linear scan through GetPeriod, and a key absent from the
				// table maps to period 0.
				if (GetPeriod(enumer.Current.Key) == period)
					return true;
			}

			return false;
		}

		//레전드 제국 킨드와 제국기간 얻기
		public static int GetPeriod(int emperorKind)
		{
			for (int i = 0; i < Length; ++i)
			{
				var data = Get(i);
				if (data == null)
					continue;

				if (data.Kind == emperorKind)
					return data.Group;
			}

			return 0;
		}
	}
}
