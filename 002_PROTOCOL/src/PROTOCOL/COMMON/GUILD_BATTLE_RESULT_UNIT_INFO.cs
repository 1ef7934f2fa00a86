/*
 * Builds a guild battle report unit from its flatbuffer form. Names are decoded from bytes and the
 * numeric fields are copied directly.
 */
using DEFINE;
using ValtaNix;
using PROTOCOL.FLATBUFFERS;
using System;

namespace PROTOCOL.COMMON
{
	public class GUILD_BATTLE_RESULT_UNIT_INFO
	{
		public short ImgID = 0;
		public string Name = string.Empty;
		public string NickName = string.Empty;
		public long kind = 0;
		public short type = 0;
		public short level = 0;

		public GUILD_BATTLE_RESULT_UNIT_INFO(GUILD_BATTLE_REPORT_UNIT unit)
		{
			// Each name is decoded only when its byte vector is present; otherwise the field keeps
			// its string.Empty initializer.
			if (unit.GetNameBytes().HasValue == true)
			{
				Name = TKString.BytesStringDiscard0(unit.GetNameBytes());
			}
			if (unit.GetNickNameBytes().HasValue == true)
			{
				NickName = TKString.BytesStringDiscard0(unit.GetNickNameBytes());
			}
			ImgID = unit.ImageID;
			kind = unit.Kind;
			type = unit.Type;
			level = unit.Level;
		}
	}
}
