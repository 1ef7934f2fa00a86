/*
 * Holds a player's five resource balances as public 64-bit counters, which Clear sets back to zero
 * so one instance can be reused.
 */
using System;


//---------------------------------------------------------------------------------------
//플레이어 재화
//---------------------------------------------------------------------------------------
namespace PROTOCOL.COMMON
{
    public class ASSET
    {
        public Int64 i64Food;
        public Int64 i64Iron;
        public Int64 i64Oil;
        public Int64 i64Silver;
        public Int64 i64Gold;

 
        public ASSET()
        {
        }

        /// <summary>
        /// A new instance already holds zeros, because the constructor sets nothing.
        /// </summary>
        public void Clear()
        {
            i64Food = 0;
            i64Iron = 0;
            i64Oil = 0;
            i64Silver = 0;
            i64Gold = 0;
        }
    }    
}
