using UnityEngine;
using System.Collections.Generic;

namespace Datas
{
	/// <summary>
	/// Static tier colour table: per tier, the colour and text colour as hex strings, a name and an
	/// effect. Written from its callers in the form of CommonUiColorInfo beside it.
	/// </summary>
	public class TierColorInfo
	{
        static private bool isLoaded = false;
        static private List< TierColorInfoData > datas = new List< TierColorInfoData >();

        static public void Load()
        {
            var asset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/TierColorInfo.bytes");
            FlatBuffers.ByteBuffer buffer = new FlatBuffers.ByteBuffer(asset.bytes);
            TierColorInfoDatas data = TierColorInfoDatas.GetRootAsTierColorInfoDatas(buffer);
            for (int i = 0; i < data.TierColorInfosLength; i++)
            {
                datas.Add( data.GetTierColorInfos(i) );
            }
            isLoaded = true;
        }

        /// <summary>
        /// The row of the given tier, or null.
        /// </summary>
        static public TierColorInfoData Find(int tier)
        {
            for (int i = 0; i < TierColorInfo.Length; i++)
            {
                var find = TierColorInfo.Get(i);
                if ( find.Tier == tier )
                    return find;
            }
            return null;
        }

        /// <summary>
        /// The tier's colour hex string; empty when the tier is absent.
        /// </summary>
        static public string GetColorString(int tier)
        {
            var find = Find(tier);
            return find != null ? find.Color : string.Empty;
        }

        /// <summary>
        /// The tier's effect name; empty when the tier is absent.
        /// </summary>
        static public string GetEffect(int tier)
        {
            var find = Find(tier);
            return find != null ? find.Effect : string.Empty;
        }

        /// <summary>
        /// Returns white when the tier is absent.
        /// </summary>
        static public Color GetColor(int tier)
        {
            Color outColor = Color.white;
            var find = Find(tier);
            if ( find != null )
                ColorUtility.TryParseHtmlString( find.Color, out outColor);
            return outColor;
        }

        /// <summary>
        /// Returns white when the tier is absent.
        /// </summary>
        static public Color GetTextColor(int tier)
        {
            Color outColor = Color.white;
            var find = Find(tier);
            if ( find != null )
                ColorUtility.TryParseHtmlString( find.TextColor, out outColor);
            return outColor;
        }

        static public TierColorInfoData Get(int index)
        {
            if (!isLoaded)
                Load();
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
