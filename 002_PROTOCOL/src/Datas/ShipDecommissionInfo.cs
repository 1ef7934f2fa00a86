/*
 * Loads the ship decommission table from its FlatBuffers bundle asset and keeps it both as a flat
 * list for Get and Length and as rapperDatas, a map from ShipKind to that kind's rows in file
 * order. Find, GetNextLevelPoint and GetMaxLevel search only rapperDatas, so a row reaches them
 * only if it was non-null at load time. Every accessor loads lazily through isLoaded.
 */
using System.Collections.Generic;

using FlatBuffers;

using Assets;
using UnityEngine;


namespace Datas
{
    public class ShipDecommissionInfo
    {
        private static bool isLoaded = false;

        private static List<Datas.ShipDecommissionInfoData> datas = new List<Datas.ShipDecommissionInfoData>();

        /// <summary>
        /// Per ship kind, the rows in file order; null rows are in datas but never here.
        /// </summary>
        private static Dictionary<int, List<Datas.ShipDecommissionInfoData>> rapperDatas = new Dictionary<int, List<Datas.ShipDecommissionInfoData>>();

        public static void Load()
        {
            TextAsset ta = Bundles.Load<TextAsset>("Assets/Bundles/Datas/ShipDecommissionInfo.bytes");
            ByteBuffer bb = new ByteBuffer(ta.bytes);
            Datas.ShipDecommissionInfoDatas data = Datas.ShipDecommissionInfoDatas.GetRootAsShipDecommissionInfoDatas(bb);

            // Clearing both collections first means a second Load rebuilds them instead of
            // appending duplicate rows.
            rapperDatas.Clear();
            datas.Clear();
            for (int i = 0; i < data.ShipDecommissionInfosLength; i++)
            {
                Datas.ShipDecommissionInfoData decomInfo = data.GetShipDecommissionInfos(i);
                datas.Add(decomInfo);

                if (decomInfo != null)
                {
                    if (!rapperDatas.ContainsKey(decomInfo.ShipKind))
                    {
                        List<Datas.ShipDecommissionInfoData> datalist = new List<Datas.ShipDecommissionInfoData>();
                        rapperDatas.Add(decomInfo.ShipKind, datalist);
                    }
                    rapperDatas[decomInfo.ShipKind].Add(decomInfo);
                }
            }

            isLoaded = true;
        }

        public static ShipDecommissionInfoData Find(int shipKind, int level)
        {
            if (!isLoaded)
            {
                Load();
            }

            // An unknown shipKind returns null; otherwise the first row of that kind whose Level
            // equals level is returned.
            if (rapperDatas.ContainsKey(shipKind))
            {
                for (int i = 0; i < rapperDatas[shipKind].Count; i++)
                {
                    ShipDecommissionInfoData decom = rapperDatas[shipKind][i];
                    if (decom != null)
                    {
                        if (decom.Level == level)
                        {
                            return decom;
                        }
                    }
                }
            }

            return null;
        }

        public static ShipDecommissionInfoData Get(int index)
        {
            if (!isLoaded)
            {
                Load();
            }

            // Indexes of Length or more return null rather than throwing.
            if (index >= Length)
            {
                return null;
            }
            return datas[index];
        }

        public static int Length
        {
            get
            {
                if (!isLoaded)
                {
                    Load();
                }
                return datas.Count;
            }
        }

        //必要課題値を返す感じ
        public static long GetNextLevelPoint(int shipKind, int curLevel)
        {
            if (!isLoaded)
            {
                Load();
            }

            // Example: rows for a kind at levels 1 to 5 and curLevel 2 give the RequirePoint of
            // the level 3 row; curLevel 5 finds no level 6 row and falls through to the last row's
            // RequirePoint; an unknown kind gives 0.
            if (rapperDatas.ContainsKey(shipKind))
            {
                for (int i = 0; i < rapperDatas[shipKind].Count; i++)
                {
                    ShipDecommissionInfoData decom = rapperDatas[shipKind][i];
                    if (decom != null)
                    {
                        if (decom.Level == curLevel + 1) //レベルと要求値の表は要求値が常に次のレベルの値なので、現行レベル+1で調査してね
                        {
                            return decom.RequirePoint;
                        }
                    }
                }

                //見つからなかったら最後のやつを返して、まあ内部エラー
                int checker = rapperDatas[shipKind].Count - 1;
                if (checker >= 0)
                {
                    ShipDecommissionInfoData data = rapperDatas[shipKind][checker];
                    if (data != null)
                    {
                        return data.RequirePoint;
                    }
                }
            }

            // Reached only when shipKind has no entry in rapperDatas.
            return 0;
        }

        public static int GetMaxLevel(int shipKind)
        {
            if (!isLoaded)
            {
                Load();
            }

            if (rapperDatas.ContainsKey(shipKind))
            {
                int checker = rapperDatas[shipKind].Count - 1;
                if (checker >= 0)
                {
                    ShipDecommissionInfoData data = rapperDatas[shipKind][checker];
                    // Level of the kind's last row in file order, which is the highest only when
                    // the table lists each kind's levels in ascending order; an unknown kind gives
                    // 0.
                    return data.Level;
                }
            }
            return 0;
        }
    }
}
