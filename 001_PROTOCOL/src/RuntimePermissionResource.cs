using UnityEngine;
using ValtaNix;

/// <summary>
/// What the permission pages (RuntimePermissionDlg, GridItem_Page) show: the picture of each
/// permission, shipped under Resources/RuntimePermission, and the pages' texts by their keys.
/// </summary>
public static class RuntimePermissionResource
{
	private const string FOLDER = "RuntimePermission/";

	public static Texture GetWriteStorageImg()
	{
		return Resources.Load<Texture>(FOLDER + "permission_writestore");
	}

	public static Texture GetReadPhoneImg()
	{
		return Resources.Load<Texture>(FOLDER + "permission_readphone");
	}

	public static string GetText(string key)
	{
		return NTextManager.Instance.GetText(key);
	}
}
