/*
 * Wraps a private XOR cipher that masks packet bodies with the decimal digits of a key; encoding
 * runs only while the static switch shared by all instances is on.
 */
using System.Text;

namespace MELLARO
{
	public sealed class Encrypter
	{
		public Encrypter()
		{
		}

		public static void SetIsEncrypt(bool enable)
		{
			IsEncrypt = enable;
		}

		public void SetKey(int s)
		{
			this.enc.SetKey(s);
		}

		public void ResetKey()
		{
			this.enc.ResetKey();
		}

		public int GetKey()
		{
			return this.enc.Key;
		}

		public void Encode(ref byte[] buffer, int headerSize, int length)
		{
			if (!IsEncrypt)
			{
				return;
			}

			this.enc.Encode(ref buffer, headerSize, length);
		}

		public void Decode(ref byte[] buffer)
		{
			this.enc.Decode(ref buffer);
		}
		
		sealed class LHEcnrypt
		{
			private int seed;
			private int nkey;
			private readonly int rate = 100000000;// 8자리 fix
			internal LHEcnrypt()
			{
			}

			public int Key { get { return seed; } }

			internal void SetKey(int s)
			{
				// A zero seed is ignored and leaves the key unchanged.
				if (s == 0)
				{
					return;
				}

				seed = s;
				// Mixes the new seed into the previous key, so the result depends on every SetKey
				// since the last ResetKey; e.g. from 0 with seed 5, nkey becomes 5.
				nkey = ((nkey ^ s) + rate) % rate; // 8자리 
			}

			internal void ResetKey()
			{
				seed = 0; nkey = 0;
			}

			internal void Encode(ref byte[] buffer, int headerSize, int length)
			{
				byte[] strKey = Encoding.Default.GetBytes(nkey.ToString());
				int keyLength = strKey.Length;
				// Only bytes after the header are masked; with nkey 123 and header 4, buffer[4] ^=
				// '1', buffer[5] ^= '2', buffer[6] ^= '3', then the digits repeat.
				for (int i = 0; i < length; ++i)
				{
					buffer[i + headerSize] ^= strKey[i % keyLength];
				}
			}

			internal void Decode(ref byte[] buffer)
			{

			}

		}

		private LHEcnrypt enc = new LHEcnrypt();
		static bool IsEncrypt = false;
	}
}
