/*
 * Lazily loads the ship table from its FlatBuffers bundle asset into a static list and looks ships
 * up by position or by Kind; separately, GetTextureMaterial loads a ship's UI material from the
 * bundles by number without touching the table.
 */
using System.Collections.Generic;

using FlatBuffers;

using Assets;
using UnityEngine;

namespace Datas
{
    public class ShipInfo
    {
        private static bool isLoaded = false;

        private static List<Datas.ShipInfoData> datas = new List<Datas.ShipInfoData>();

        public static void Load()
        {
            TextAsset ta = Bundles.Load<TextAsset>("Assets/Bundles/Datas/ShipInfo.bytes");
            ByteBuffer bb = new ByteBuffer(ta.bytes);
            Datas.ShipInfoDatas data = Datas.ShipInfoDatas.GetRootAsShipInfoDatas(bb);
            for (int i = 0; i < data.ShipInfosLength; i++)
            {
                Datas.ShipInfoData shipInfo = data.GetShipInfos(i);
                datas.Add(shipInfo);
            }

            isLoaded = true;
        }

        public static ShipInfoData Find(int kind)
        {
            if (!isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; i++)
            {
                ShipInfoData shipInfo = Get(i);
                // The first row in file order with this Kind is returned; null if none has it.
                if (shipInfo.Kind == kind)
                {
                    return shipInfo;
                }
            }

            return null;
        }

        public static ShipInfoData Get(int index)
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
        
        public static Material GetTextureMaterial(int index)
        {
            string mat_base = "Assets/Bundles/UI/Texture/Ship_Tex/Materials/UITex_Ship_{0}.mat";
            // D2 pads the number to at least two digits: 3 gives UITex_Ship_03.mat and 12 gives
            // UITex_Ship_12.mat.
            Material mat = Bundles.Load<Material>(string.Format(mat_base, index.ToString("D2")));
            return mat;
        }
    }
}
