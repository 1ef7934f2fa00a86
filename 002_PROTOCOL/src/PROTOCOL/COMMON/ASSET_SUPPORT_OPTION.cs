/*
 * Groups, for each of four resources (food, iron, oil and silver), a gold amount, a 16-bit
 * multiple and a reward item kind, together with an update count and an initial time. Clear zeroes
 * every field so the same object can be filled again.
 */
using System;


namespace PROTOCOL.COMMON
{
    public class ASSET_SUPPORT_OPTION
    {
        public Int32 i32UpdateCount;
        public Int32 i32Food_Gold_Require_Amount;
        public Int16 i16Food_Multiple;
        public Int32 i32Food_RewardItemKind;
        public Int32 i32Iron_Gold_Require_Amount;
        public Int16 i16Iron_Multiple;
        public Int32 i32Iron_RewardItemKind;
        public Int32 i32Oil_Gold_Require_Amount;
        public Int16 i16Oil_Multiple;
        public Int32 i32Oil_RewardItemKind;
        public Int32 i32Silver_Gold_Require_Amount;
        public Int16 i16Silver_Multiple;
        public Int32 i32Silver_RewardItemKind;
        public Int64 i64InitTime;

        public ASSET_SUPPORT_OPTION()
        {
        }
        /// <summary>
        /// Covers all fourteen fields, including i32UpdateCount and i64InitTime. The empty
        /// constructor leaves a new instance with these same zeros.
        /// </summary>
        public void Clear()
        {

            i32UpdateCount = 0;
            i32Food_Gold_Require_Amount = 0;
            i16Food_Multiple = 0;
            i32Food_RewardItemKind = 0;
            i32Iron_Gold_Require_Amount = 0;
            i16Iron_Multiple = 0;
            i32Iron_RewardItemKind = 0;
            i32Oil_Gold_Require_Amount = 0;
            i16Oil_Multiple = 0;
            i32Oil_RewardItemKind = 0;
            i32Silver_Gold_Require_Amount = 0;
            i16Silver_Multiple = 0;
            i32Silver_RewardItemKind = 0;
            i64InitTime = 0;
        }
    }
}
