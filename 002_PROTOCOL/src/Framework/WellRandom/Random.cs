using System;

namespace Framework.WellRandom
{
    /// <summary>
    /// The battle's own random generator (WELL512): the same seed gives the same rolls on every
    /// machine, so a battle recomputed from its report replays exactly as the server fought it.
    /// Each Range or NextFloat call advances the state by one step.
    /// </summary>
    public class Random
    {
        private readonly uint[] state = new uint[16];
        private int index;
        private long draws;

        public Random(int seed)
        {
            Seed(seed);
        }

        /// <summary>Restarts the sequence from seed.</summary>
        public void Seed(int seed)
        {
            // The sixteen words of state are spread from the seed by a linear congruential step.
            uint s = (uint)seed;
            for (int i = 0; i < state.Length; ++i)
            {
                s = s * 1812433253u + (uint)i + 1u;
                state[i] = s;
            }
            index = 0;
            draws = 0;
        }

        private uint Next()
        {
            uint a = state[index];
            uint c = state[(index + 13) & 15];
            uint b = a ^ c ^ (a << 16) ^ (c << 15);
            c = state[(index + 9) & 15];
            c ^= c >> 11;
            a = state[index] = b ^ c;
            uint d = a ^ ((a << 5) & 0xDA442D24u);
            index = (index + 15) & 15;
            a = state[index];
            state[index] = a ^ b ^ d ^ (a << 2) ^ (b << 18) ^ (c << 28);
            ++draws;
            return state[index];
        }

        /// <summary>A whole number from min to max, both included.</summary>
        public int Range(int min, int max)
        {
            uint value = Next();
            if (max <= min)
                return min;
            ulong span = (ulong)((long)max - min + 1);
            return (int)(min + (long)(value % span));
        }

        /// <summary>A number from 0 up to (not including) 1.</summary>
        public float NextFloat()
        {
            return (Next() >> 8) * (1.0f / 16777216.0f);
        }

        /// <summary>The draw count and the word last drawn, as the battle log records them.</summary>
        public override string ToString()
        {
            return string.Format("draws={0} state={1:X8}", draws, state[index]);
        }
    }
}
