using UnityEngine;

namespace DEFINE
{
	public static class PatchDefine
	{
		public static string localRoot = Application.persistentDataPath;
		public static string localAndroid = Application.persistentDataPath;

		public static string GetLocalRoot(){ return localRoot; }
		public static string GetRemoteRoot(){ return HTTP_PATH_OUTTER; }

		public static string HTTP_PATH_OUTTER
		{
			get
			{
				return string.Format("{0}://{1}", new object[]
				{
					NBuildSettings.Instance.GetApplier<BS_NPatch>().type,
					NBuildSettings.Instance.GetApplier<BS_NPatch>().rootPath
				});
			}
		}
	}
}
