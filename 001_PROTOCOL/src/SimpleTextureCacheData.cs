using UnityEngine;

/// <summary>
/// Written from its caller: one texture cached by its URL. tex stays null until the download
/// for url has filled it.
/// </summary>
public class SimpleTextureCacheData
{
	public string url;
	public Texture tex;
}
