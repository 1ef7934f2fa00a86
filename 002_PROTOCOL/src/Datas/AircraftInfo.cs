/*
 * Loads the AircraftInfo FlatBuffers table from an asset bundle into a static list and also
 * indexes each row by Kind and then Level in datasMap. Once the map is built, Load derives the
 * highest level of each kind into aircraftMaxLevel, which GetAircraftMaxLevel reads.
 * GetTextureMaterial is separate and maps a tier number to a material asset path.
 */
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;
using Assets;
using Datas;
using ValtaNix;

namespace Datas
{
    public class AircraftInfo
    {
        static bool isLoaded = false;
        private static List<Datas.AircraftInfoData> datas = new List<Datas.AircraftInfoData>();
        public static Dictionary<int, Dictionary<short, Datas.AircraftInfoData>> datasMap = new Dictionary<int, Dictionary<short, Datas.AircraftInfoData>>();
        private static Dictionary<int, int> aircraftMaxLevel = new Dictionary<int, int>();

        public static void Load()
        {
            TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/AircraftInfo.bytes");
            ByteBuffer buf = new ByteBuffer(asset.bytes);
            Datas.AircraftInfoDatas table = Datas.AircraftInfoDatas.GetRootAsAircraftInfoDatas(buf);
            datasMap.Clear();

            for (int i = 0; i < table.AircraftInfosLength; i++)
            {
                Datas.AircraftInfoData data = table.GetAircraftInfos(i);
                datas.Add(data);

                if (!datasMap.ContainsKey(data.Kind))
                {
                    datasMap.Add(data.Kind, new Dictionary<short, Datas.AircraftInfoData>());
                }

                // Dictionary.Add throws on a repeated (Kind, Level) pair, which aborts Load before
                // isLoaded is set.
                datasMap[data.Kind].Add(data.Level, data);

            }
            isLoaded = true;
            // Runs after the loop because it walks the finished datasMap.
            SetAircraftMaxLevel();
        }

        public static Dictionary<short, Datas.AircraftInfoData> Find(int iKind)
        {
            if (isLoaded == false)
                Load();

            Dictionary<short, Datas.AircraftInfoData> dicData = null;
            datasMap.TryGetValue(iKind, out dicData);

            return dicData;
        }

        /// <summary>
        /// Returns null when the kind is missing or when that level of the kind is missing.
        /// </summary>
        public static Datas.AircraftInfoData Find(int iKind, short sLevel)
        {
            if (isLoaded == false)
                Load();

            Dictionary<short, Datas.AircraftInfoData> dicData = Find(iKind);
            Datas.AircraftInfoData data = null;

            if (dicData != null)
                dicData.TryGetValue(sLevel, out data);

            return data;
        }

        public static Datas.AircraftInfoData Get(int index)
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

        private static void SetAircraftMaxLevel()
        {
            aircraftMaxLevel.Clear();

            System.Collections.Generic.Dictionary<int, Dictionary<short, Datas.AircraftInfoData>>.Enumerator iter = datasMap.GetEnumerator();

            while (iter.MoveNext())
            {
                // The maximum starts at 1, so a kind whose levels are all 1 or lower records 1; a
                // kind with levels 1, 2 and 5 records 5.
                int iMaxLevel = 1;
                int iKey = iter.Current.Key;

                System.Collections.Generic.Dictionary<short, Datas.AircraftInfoData>.Enumerator iterData = iter.Current.Value.GetEnumerator();

                while (iterData.MoveNext())
                {
                    Datas.AircraftInfoData data = iterData.Current.Value;
                    if (data.Level > iMaxLevel)
                        iMaxLevel = data.Level;
                }

                aircraftMaxLevel.Add(iKey, iMaxLevel);
            }
        }

        public static int GetAircraftMaxLevel(int iAircraftKind)
        {
            int iMax = 1;
            // This does not trigger Load, and TryGetValue sets iMax to 0 on a miss, so an unknown
            // kind, or any kind before the table is loaded, returns 0.
            aircraftMaxLevel.TryGetValue(iAircraftKind, out iMax);
            return iMax;
        }

        /// <summary>
        /// Tiers above 100 are reduced modulo 100, then anything above 18 falls back to 1, and the
        /// result is formatted as two digits. Example: 105 becomes "05", 150 becomes 50 and then
        /// "01", and 200 becomes "00".
        /// </summary>
        public static Material GetTextureMaterial(int tier)
        {
            if (tier > 100)
            {
                tier = tier % 100;
            }
            if (tier > 18)
            {
                tier = 1;
            }

            string path = "Assets/Bundles/UI/Texture/Aircraft_Tex/Materials/UITex_Aircraft_{0}.mat";
            return Assets.Bundles.Load<Material>(string.Format(path, tier.ToString("D2")));
        }
    }
}
