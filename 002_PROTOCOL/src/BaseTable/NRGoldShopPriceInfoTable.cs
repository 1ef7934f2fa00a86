/*
 * Keeps gold shop price rows and indexes each one twice, by base KRW price and by kind, with both
 * maps pointing at the same object. Add rejects anything that is not a price row and logs an
 * error. In each map the first row for a key wins, and later rows with that key are dropped
 * silently. Get and GetByType return null when no key matches, and Clear empties both maps
 * together.
 */
using ValtaNix;
using System.Collections.Generic;

namespace BaseTable
{
    public class NrGoldShopPriceInfoData : ISetRow
    {
        public int Kind;
        public int BaseKrw;
        public double CommonUsd;
        public int AosKrw;
        public int AosJpy;
        public double AosCny;
        public double IosKrw;
        public double IosJpy;
        public double IosCny;

        public void SetData(NDataReader.Row row)
        {
            // Columns are read in field order, so moving a field shifts every later column.
            int idx = 0;

            row.GetColumn(idx++, out Kind);
            row.GetColumn(idx++, out BaseKrw);
            row.GetColumn(idx++, out CommonUsd);
            row.GetColumn(idx++, out AosKrw);
            row.GetColumn(idx++, out AosJpy);
            row.GetColumn(idx++, out AosCny);
            row.GetColumn(idx++, out IosKrw);
            row.GetColumn(idx++, out IosJpy);
            row.GetColumn(idx++, out IosCny);
        }
    }

    public class TableGoldShopPriceInfo : NrTSingleton<TableGoldShopPriceInfo>, ITable
    {
        Dictionary<int, NrGoldShopPriceInfoData> _data = new Dictionary<int, NrGoldShopPriceInfoData>();
        Dictionary<int, NrGoldShopPriceInfoData> _dataWithType = new Dictionary<int, NrGoldShopPriceInfoData>();

        private TableGoldShopPriceInfo() { }

        public void Clear()
        {
            _data.Clear();
            _dataWithType.Clear();
        }

        public void Add(ISetRow data)
        {
            NrGoldShopPriceInfoData ssData = data as NrGoldShopPriceInfoData;

            if (ssData == null)
            {
                NDebug.LogError("Casting Error. NrGoldShopPriceInfoData");
                return;
            }

            // A row whose BaseKrw repeats an earlier row can be reached only through GetByType,
            // and only if its kind is new.
            Add(ssData.BaseKrw, ssData);
            AddWithType(ssData.Kind, ssData);
        }

        public NrGoldShopPriceInfoData Get(int baseprice)
        {
            NrGoldShopPriceInfoData ret = null;

            // On a miss TryGetValue sets ret to null, which callers then receive.
            _data.TryGetValue(baseprice, out ret);

            return ret;
        }

        public NrGoldShopPriceInfoData GetByType(int PriceType)
        {
            NrGoldShopPriceInfoData ret = null;

            _dataWithType.TryGetValue(PriceType, out ret);

            return ret;
        }

        void Add(int key, NrGoldShopPriceInfoData data)
        {
            // Duplicate keys are skipped rather than thrown on, so the first row loaded keeps the
            // key.
            if (!_data.ContainsKey(key))
            { _data.Add(key, data); }
        }
        void AddWithType(int key, NrGoldShopPriceInfoData data)
        {
            if (!_dataWithType.ContainsKey(key))
            { _dataWithType.Add(key, data); }
        }
    }
}
