using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    /// <summary>
    /// Static table of StatDefine rows, filled from StatDefine.bytes on first access; written from its
    /// callers in the form of the loaders beside it.
    /// </summary>
    public class StatDefine
    {
        private static bool isLoaded = false;
        private static List<StatDefineData> datas = new List<StatDefineData>();

        public static void Load()
        {
            var handle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/StatDefine.bytes");
            var byteBuffer = new FlatBuffers.ByteBuffer(handle.bytes);
            var loaded = StatDefineDatas.GetRootAsStatDefineDatas(byteBuffer);
            for (var i = 0; i < loaded.StatDefinesLength; i++)
            {
                datas.Add(loaded.GetStatDefines(i));
            }

            isLoaded = true;
        }

        /// <summary>
        /// Returns the first row with the given Kind, or null when none matches.
        /// </summary>
        public static StatDefineData Find(int kind)
        {
            if (false == isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; ++i)
            {
                StatDefineData q = Get(i);
                if (q.Kind == kind) { return q; }
            }

            return null;
        }

        public static StatDefineData Get(int index)
        {
            if (false == isLoaded)
            {
                Load();
            }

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
                if (false == isLoaded)
                {
                    Load();
                }

                return datas.Count;
            }
        }
    }
}

public static class StatDefineDataExtensions
{
    /// <summary>
    /// The value as the screens print it: scaled by the stat's DeclineType, with the sign flipped
    /// for buffs aimed at enemies, so a lowered enemy stat reads as a gain.
    /// </summary>
    public static double GetPrintedValue(this Datas.StatDefineData data, double value, int targetType)
    {
        int declineType = data.DeclineType;
        if (targetType == (int)DEFINE.GameDefine.eSTAT_TARGET_TYPE.ENEMY)
            declineType *= -1;
        return value * declineType;
    }

    /// <summary>
    /// The printed value as text: percentage and BP values are kept in hundredths and shown with
    /// a percent sign (1500 shows "15%"); other values show as they are.
    /// </summary>
    public static string GetPrintedString(this Datas.StatDefineData data, double value, int targetType, bool isBPValue, bool isPercentage)
    {
        double printed = data.GetPrintedValue(value, targetType);
        if (isPercentage || isBPValue)
            return string.Format("{0}%", printed * 0.01);
        return printed.ToString();
    }
}
