/*
 * Holds a cave icon's start time and map position, both zeroed at construction.
 */
using DEFINE;
using PROTOCOL.FLATBUFFERS;

namespace PROTOCOL.COMMON
{
	public class CaveIconInfo
	{
		public long startTime;
		public UnityEngine.Vector2 position = UnityEngine.Vector2.zero;
		
		public CaveIconInfo()
		{
			position = UnityEngine.Vector2.zero;
			startTime = 0;
		}
	}
}
