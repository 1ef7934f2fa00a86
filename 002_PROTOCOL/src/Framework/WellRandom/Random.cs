namespace Framework.WellRandom
{
	/// <summary>
	/// The battle's own random numbers: a WELL512 generator, so a battle seeded with its id draws
	/// the same numbers on every replay. Range includes both ends; NextFloat runs from 0 to 1, both
	/// included.
	/// </summary>
	public class Random
	{
		private readonly uint[] state = new uint[16];
		private int index;

		public Random(int seed)
		{
			Seed(seed);
		}

		/// <summary>Starts the sequence over from seed.</summary>
		public void Seed(int seed)
		{
			state[0] = (uint)seed;
			for (int i = 1; i < state.Length; ++i)
			{
				state[i] = 1812433253u * (state[i - 1] ^ (state[i - 1] >> 30)) + (uint)i;
			}
			index = 0;
		}

		/// <summary>The next 32 random bits.</summary>
		public uint Next()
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
			return state[index];
		}

		/// <summary>A whole number from min to max, both included; min when max is not above it.</summary>
		public int Range(int min, int max)
		{
			if (max <= min) return min;
			return min + (int)(Next() % (uint)(max - min + 1));
		}

		public float NextFloat()
		{
			return (float)(Next() / (double)uint.MaxValue);
		}
	}
}
