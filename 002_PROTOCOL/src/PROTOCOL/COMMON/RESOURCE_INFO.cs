/*
 * Converts a flatbuffer resource entry into a plain object holding owner, kind, cell position,
 * amount and status.
 */
using System;
using DEFINE;
using PROTOCOL.FLATBUFFERS;

namespace PROTOCOL.COMMON
{
	/// <summary>
	/// 자원 정보 클래스
	/// </summary>
	public class RESOURCE_INFO
	{
		public long UserID;
		public int StoryID;
		public short Cell_X;
		public short Cell_Y;
		public int Kind;
		public int Num;
		public byte Status;
		public RESOURCE_INFO( FIELD_RESOURCE i_info )
		{
			UserID = i_info.UserID;
			// StoryID is not read from the flatbuffer and is always 0.
			StoryID = 0;
			Kind = i_info.Kind;
			Cell_X = i_info.PosX;
			Cell_Y = i_info.PosY;
			Num = i_info.Num;
			Status = Convert.ToByte(i_info.Status);
		}
	}
}
