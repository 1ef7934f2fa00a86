/*
 * Holds a field monster's owner, cell, kind, level, index and battle flag. It can be built empty,
 * from a flatbuffer entry or from another instance, and Set overwrites an existing one in place.
 * Clear resets every field to zero.
 */
using System;
using DEFINE;
using PROTOCOL.FLATBUFFERS;

namespace PROTOCOL.COMMON
{
	/// <summary>
	/// 몬스터 정보 클래스
	/// </summary>
	public class MONSTER_INFO
	{
		public long UserID;
		public int StoryID;
		public short Cell_X;
		public short Cell_Y;
		public int Kind;
		public short Level;
		public int Index;
		public byte IsBattle;

		public MONSTER_INFO()
		{
			// Default construction just delegates to Clear, so all eight fields start at zero.
			Clear();
		}
		/// <summary>
		/// 몬스터 생성자
		/// </summary>
		/// <param name="i_info">flatbuffer 몬스터 정보</param>
		public MONSTER_INFO(FIELD_MONSTER i_info)
		{
			UserID = i_info.UserID;
			// StoryID and Level are not read from the flatbuffer and start at zero.
			StoryID = 0;
			Cell_X = i_info.PosX;
			Cell_Y = i_info.PosY;
			Kind = i_info.Kind;
			Level = 0;
			Index = i_info.Index;
			// The battle value is converted to a byte for storage.
			IsBattle = Convert.ToByte(i_info.IsBattle);
		}

		/// <summary>
		/// Copies the same eight fields as Set, but into a new object instead of reusing one.
		/// </summary>
		public MONSTER_INFO(MONSTER_INFO i_rhs)
		{
			UserID = i_rhs.UserID;
			StoryID = i_rhs.StoryID;
			Cell_X = i_rhs.Cell_X;
			Cell_Y = i_rhs.Cell_Y;
			Kind = i_rhs.Kind;
			Level = i_rhs.Level;
			Index = i_rhs.Index;
			IsBattle = i_rhs.IsBattle;
		}

		public void Set(MONSTER_INFO i_rhs)
		{
			UserID = i_rhs.UserID;
			StoryID = i_rhs.StoryID;
			Cell_X = i_rhs.Cell_X;
			Cell_Y = i_rhs.Cell_Y;
			Kind = i_rhs.Kind;
			Level = i_rhs.Level;
			Index = i_rhs.Index;
			IsBattle = i_rhs.IsBattle;
		}

		public void Clear()
		{
			UserID = 0;
			StoryID = 0;
			Cell_X = 0;
			Cell_Y = 0;
			Kind = 0;
			Level = 0;
			Index = 0;
			IsBattle = 0;
		}
	}
}
