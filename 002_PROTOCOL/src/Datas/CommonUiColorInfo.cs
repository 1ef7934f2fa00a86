/*
 * Rows that map a COLOR_INDEX to an HTML color string are read from a FlatBuffers asset on first
 * use. Find turns the matching string into a Unity Color.
 */
using UnityEngine;
using System.Collections.Generic;


namespace Datas
{
	public class CommonUiColorInfo
	{
        static private bool isLoaded = false;
        static private List< CommonUiColorInfoData > datas = new List< CommonUiColorInfoData >();
    	
        /// <summary>
        /// Appends without clearing; isLoaded keeps Find, Get and Length from running it twice.
        /// </summary>
        static public void Load()
        {
            var asset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/CommonUiColorInfo.bytes");
            FlatBuffers.ByteBuffer buffer = new FlatBuffers.ByteBuffer(asset.bytes);
            CommonUiColorInfoDatas data = CommonUiColorInfoDatas.GetRootAsCommonUiColorInfoDatas(buffer);
            for (int i = 0; i < data.CommonUiColorInfosLength; i++)
            {
                var ChatpointInfoData = data.GetCommonUiColorInfos(i);
                datas.Add( ChatpointInfoData );
            }
            isLoaded = true;
        }

        static public Color Find(COLOR_INDEX index)
        {
            if (!isLoaded)
                Load();
            // White is what the caller gets when no row has this index.
            Color outColor = Color.white;
            for (int i = 0; i < CommonUiColorInfo.Length; i++)
            {
                var find = CommonUiColorInfo.Get(i);
                if ( find.Index == index)
                {
                    // TryParseHtmlString takes strings such as #RRGGBB and writes outColor; its
                    // bool result is not used, and the loop stops at the first matching row.
                    ColorUtility.TryParseHtmlString( find.ColorHex, out outColor);
                    break;
                }
            }
            return outColor;
        }

        static public CommonUiColorInfoData Get(int index)
        {
            if (!isLoaded)
                Load();
            // Indexes at or past Length give null; a negative index reaches the list indexer,
            // which throws.
            if (index >= Length)
                return null;
            return datas[index];
        }

        static public int Length
        {
            get
            {
                if (!isLoaded)
                    Load();
                return datas.Count;
            }
        }
	}
}
