/*
 * Pairs a missile kind with a count.
 */
using DEFINE;
using PROTOCOL.FLATBUFFERS;

namespace PROTOCOL.COMMON
{
	public class MISSILE_INFO
	{
		public int i32MissileKind;
		public int i32Cnt;
		public MISSILE_INFO()
		{
		}
	}
}
