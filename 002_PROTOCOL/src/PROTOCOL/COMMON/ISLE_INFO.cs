/*
 * Converts a flatbuffer island entry into a plain object with owner, kind, cell position, level
 * and two byte flags.
 */
using System;
using DEFINE;
using PROTOCOL.FLATBUFFERS;

namespace PROTOCOL.COMMON
{
	/// <summary>
	/// 섬 정보 클래스
	/// </summary>
	public class ISLE_INFO
	{
		public long UserID;
		public int StoryID;
		public int Kind;
		public short Cell_X;
		public short Cell_Y;
		public short Level;
		public byte Status;
		public byte IsPlunderEquipItem;

		/// <summary>
		/// 섬 생성자
		/// </summary>
		/// <param name="i_info">flatbuffer 섬 정보</param>
		public ISLE_INFO(FIELD_ISLE i_info)
		{
			UserID = i_info.UserID;
			// StoryID is not taken from the flatbuffer and is always 0 here.
			StoryID = 0;
			Kind = i_info.Kind;
			Cell_X = i_info.PosX;
			Cell_Y = i_info.PosY;
			Level = i_info.Level;
			// Status and the plunder flag go through Convert.ToByte to fit the byte fields.
			Status = Convert.ToByte(i_info.Status);
			IsPlunderEquipItem = Convert.ToByte(i_info.IsPlunderEquipItem);
		}
	}
}
