/*
 * Loads guild research rows from a bundled FlatBuffers asset and indexes them two ways. A list in
 * file order serves Get and Length, and a nested dictionary from Kind to Level to row serves both
 * Find overloads. Load fills the list first and then builds the dictionary from it, and every
 * accessor triggers Load on first use. GetMaxLevel builds on Find(kind) to report the highest
 * level present for a Kind.
 */
using System.Collections.Generic;
using Assets;
using Datas;
using FlatBuffers;

namespace Datas
{
    public class GuildResearchInfo
    {
        public GuildResearchInfo () {}
		
        public static void Load () 
        {
            UnityEngine.TextAsset asset = Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/GuildResearchInfo.bytes");
            ByteBuffer bb = new ByteBuffer(asset.bytes);	
			
            GuildResearchInfoDatas infoDatas = GuildResearchInfoDatas.GetRootAsGuildResearchInfoDatas(bb);
            for (int i = 0; i < infoDatas.GuildResearchInfosLength; i++)
            {
                GuildResearchInfoData data = infoDatas.GetGuildResearchInfos(i);
                datas.Add(data);
            }

            // This second pass over the filled list groups rows by Kind, then by Level inside each
            // Kind.
            for(int i = 0; i < datas.Count; i++) 
            {
                GuildResearchInfoData data = datas[i];
                Dictionary<int, GuildResearchInfoData> kindData = null;
                // The inner dictionary for a Kind is created the first time that Kind appears and
                // is reused for its later rows.
                if (datasDictionary.TryGetValue(data.Kind, out kindData) == false) 
                {
                    kindData = new Dictionary<int, GuildResearchInfoData>();
                    datasDictionary.Add(data.Kind, kindData);
                }
                // Dictionary.Add throws on a repeated key, so each Kind and Level pair must appear
                // only once in the asset, or Load stops here before isLoaded is set.
                kindData.Add (data.Level, data);
            }

            isLoaded = true;
        }

        /// <summary>
        /// Returns the cached inner dictionary itself, keyed by Level, or null when the Kind has no
        /// rows.
        /// </summary>
        public static Dictionary<int, GuildResearchInfoData> Find (int kind) 
        {
            if (isLoaded == false) 
            {
                Load();
            }

            Dictionary<int, GuildResearchInfoData> findKind = null;
            datasDictionary.TryGetValue(kind, out findKind);

            return findKind;
        }
        
        /// <summary>
        /// Two dictionary lookups give null if the Kind is missing, and also null if the Kind
        /// exists but lacks this Level.
        /// </summary>
        public static GuildResearchInfoData Find (int kind, int level) 
        {
            if (isLoaded == false) 
            {
                Load();
            }
            
            GuildResearchInfoData findData = null;
            Dictionary<int, GuildResearchInfoData> findKind = null;
            
            if (datasDictionary.TryGetValue(kind, out findKind))
            {
                findKind.TryGetValue(level, out findData);
            }

            return findData;
        }

        public static GuildResearchInfoData Get(int index)
        {
            if (isLoaded == false) {
                Load();
            }
			
            if (index >= Length) {
                return null;
            }

            return datas[index];
        }

        public static int Length
        {
            get
            {
                if (isLoaded == false) {
                    Load();
                }
				
                return datas.Count;
            }
        }

        /// <summary>
        /// Relies on Find to trigger loading.
        /// </summary>
        public static int GetMaxLevel (int kind) {
            int maxLevel = 0;
            Dictionary<int, GuildResearchInfoData> findKind = Find(kind);
            if (findKind != null) {
                // Scans the level keys for the largest; for levels 0, 1, 2 and 5 the result is 5.
                foreach (int i in findKind.Keys) {
                    if (maxLevel < i) {
                        maxLevel = i;
                    }
                }
            }
            // Stays 0 when the Kind has no rows or no level above 0.
            return maxLevel;
        }


        private static bool isLoaded = false;
        private static List<GuildResearchInfoData> datas = new List<GuildResearchInfoData>();
        /// <summary>
        /// Maps Kind to (Level to row); filled only inside Load, alongside datas.
        /// </summary>
        private static Dictionary<int, Dictionary<int, GuildResearchInfoData>> datasDictionary = new Dictionary<int, Dictionary<int, GuildResearchInfoData>>();
    }
}
