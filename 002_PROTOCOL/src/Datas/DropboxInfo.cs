/*
 * Loads the dropbox table from its bundled bytes file into a static list and answers reward
 * lookups by castle level. Each public member calls Load first while isLoaded is false, so
 * whichever is called first triggers the load. Reward queries use the first entry whose
 * RewardLevel range, from Key to Value inclusive, contains the castle level.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Datas
{
	public class DropboxInfo
	{
		static bool isLoaded = false;
		static List<DropboxInfoData> datas = new List<DropboxInfoData>();
		public static void Load()
		{
			TextAsset bundle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/DropboxInfo.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(bundle.bytes);
			DropboxInfoDatas dropboxinfos = DropboxInfoDatas.GetRootAsDropboxInfoDatas(bb);
			for (int i = 0; i < dropboxinfos.DropboxInfosLength; i++)
			{
				DropboxInfoData data = dropboxinfos.GetDropboxInfos(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		public static DropboxInfoData Find()
		{
			if (!isLoaded)
			{
				Load();
			}
			for (int i = 0; i < Length; i++)
			{
				DropboxInfoData data = Get(i);
				if(data != null)
					return data;
			}
			return null;
		}
		public static DropboxInfoData Get(int index)
		{
			if (!isLoaded)
			{
				Load();
			}
			if (index >= Length)
			{		
				return null;
			}
			return datas[index];
		}
		public static int Length
		{
			get {
				if (!isLoaded)
				{
					Load();
				}
				return datas.Count;
			}
		}

		/// <summary>
		/// Returns reward number DropCount of the matching entry. For example, with range 5 to 10,
		/// CastleLevel 7 and three rewards, DropCount 2 gives GetReward(2) and DropCount 3 gives
		/// null. A null entry met before the match ends the search with null. The break stops at
		/// the first matching range even if it yields no reward.
		/// </summary>
		public static IntPair GetDropboxInfo(int DropCount, int CastleLevel)
		{
			if (!isLoaded)
			{
				Load();
			}
			for (int i =0 ; i < datas.Count ; i++)
			{
				DropboxInfoData data = datas[i];
				if (data == null)
					return null;
				if (data.RewardLevel.Key <= CastleLevel && data.RewardLevel.Value >= CastleLevel)
				{
					for (int j =0 ; j < data.RewardLength ; j++)
					{
						 if (j == DropCount)
						{
							IntPair intpair = data.GetReward(j);
							if (intpair != null)
								return intpair;
						}
					}
					break;
				}
			}

			return null;
		}

		public static int DropboxItemLength(int CastleLevel)
		{
			if (!isLoaded)
			{
				Load();
			}
			for (int i =0 ; i < datas.Count ; i++)
			{
				DropboxInfoData data = datas[i];
				if (data == null)
					continue;
				if (data.RewardLevel.Key <= CastleLevel && data.RewardLevel.Value >= CastleLevel)
				{
					return data.RewardLength;
				}
			}
			// -1 means no range contains the castle level. Null entries are skipped here rather
			// than ending the search.
			return -1;
		}

	}

}
