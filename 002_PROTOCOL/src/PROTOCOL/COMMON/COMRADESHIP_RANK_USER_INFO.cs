/*
 * Holds one user's entry in a comradeship ranking: ID, nickname, image ID and profile path, with
 * empty defaults.
 */
using System;

namespace PROTOCOL.COMMON
{
	public class COMRADESHIP_RANK_USER_INFO
	{
		public long	UserID;
		public string Nickname; 		// Char[32]
		public short ImageID;				// Short
		public string ProfilePath;		// 유저 프로파일 사진 경로
		public COMRADESHIP_RANK_USER_INFO()
		{
			UserID = 0;
			Nickname = string.Empty;
			ImageID = 0;
			ProfilePath = string.Empty;
		}
	}
}
