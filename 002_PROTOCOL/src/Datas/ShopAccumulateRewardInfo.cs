using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    /// <summary>
    /// Static table of ShopAccumulateRewardInfo rows, filled from ShopAccumulateRewardInfo.bytes on first access; written from its
    /// callers in the form of the loaders beside it.
    /// </summary>
    public class ShopAccumulateRewardInfo
    {
        private static bool isLoaded = false;
        private static List<ShopAccumulateRewardInfoData> datas = new List<ShopAccumulateRewardInfoData>();

        public static void Load()
        {
            var handle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/ShopAccumulateRewardInfo.bytes");
            var byteBuffer = new FlatBuffers.ByteBuffer(handle.bytes);
            var loaded = ShopAccumulateRewardInfoDatas.GetRootAsShopAccumulateRewardInfoDatas(byteBuffer);
            for (var i = 0; i < loaded.ShopAccumulateRewardInfosLength; i++)
            {
                datas.Add(loaded.GetShopAccumulateRewardInfos(i));
            }

            isLoaded = true;
        }

        public static ShopAccumulateRewardInfoData Get(int index)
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

        /// <summary>The highest reward table step (TableStep) any row belongs to; 0 for an empty table.</summary>
        public static int GetMaxTableStep()
        {
            int max = 0;
            for (int i = 0; i < Length; ++i)
            {
                if (Get(i).TableStep > max)
                    max = Get(i).TableStep;
            }

            return max;
        }

        /// <summary>The rows of one reward table step, in table order.</summary>
        public static IEnumerator<ShopAccumulateRewardInfoData> GetDatasCurrentStep(int tableStep)
        {
            for (int i = 0; i < Length; ++i)
            {
                if (Get(i).TableStep == tableStep)
                    yield return Get(i);
            }
        }

        /// <summary>
        /// The payment point of the last reward of a table step (its largest Grade), which the
        /// reward slider takes as its full length; 0 when the step has no rows.
        /// </summary>
        public static int GetLastPaymentPointCurrentStep(int tableStep)
        {
            int last = 0;
            for (int i = 0; i < Length; ++i)
            {
                if (Get(i).TableStep == tableStep && Get(i).Grade > last)
                    last = Get(i).Grade;
            }

            return last;
        }
    }
}
