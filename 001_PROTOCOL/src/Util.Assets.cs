using System.Collections.Generic;

/// <summary>
/// The assets a packet carries, and whether the depot takes them.
/// </summary>
public partial class Util
{
    /// <summary>
    /// The one resource an asset carries, as (resource type, amount): the first of food, iron,
    /// oil, silver and gold that is not 0 (eRESOURCE_TYPE 1 to 5); (0, 0) for none or no asset.
    /// </summary>
    public static KeyValuePair<int, long> GetKeyValueByAsset(PROTOCOL.FLATBUFFERS.ASSET asset)
    {
        if (asset != null)
        {
            long[] values = { asset.Food, asset.Iron, asset.Oil, asset.Silver, asset.Gold };
            for (int i = 0; i < values.Length; ++i)
            {
                if (values[i] != 0)
                    return new KeyValuePair<int, long>(i + 1, values[i]);
            }
        }
        return new KeyValuePair<int, long>(0, 0);
    }

    /// <summary>
    /// Taking value of a resource (eRESOURCE_TYPE 1 food, 2 iron, 3 oil, 4 silver) would go past
    /// what the depot holds. Gold and other kinds have no cap.
    /// </summary>
    public static bool IsFullAsset(int assetKind, long value)
    {
        switch (assetKind)
        {
            case 1: return NrTSingleton<Territory>.Instance.IsOverResouce(value, 0, 0, 0);
            case 2: return NrTSingleton<Territory>.Instance.IsOverResouce(0, value, 0, 0);
            case 3: return NrTSingleton<Territory>.Instance.IsOverResouce(0, 0, value, 0);
            case 4: return NrTSingleton<Territory>.Instance.IsOverResouce(0, 0, 0, value);
        }
        return false;
    }
}
