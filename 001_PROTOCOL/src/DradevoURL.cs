/*
 * Defines the serializable data shapes for the notice, image-notice, urgent-notice and coupon
 * responses, together with a static table of service endpoints and per-region settings. Each
 * response wraps an int status, a result payload and an error object, and the notice and image
 * results carry a count beside their lists. OneDradevoSettings.Init is the entry point for setup:
 * it fills DradevoServerURL through DradevoURL.Init and then picks the region values. Everything
 * is static and shared, so any code that reads these values before Init runs gets the field
 * defaults.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Net.Sockets;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

[Serializable]
public class _NoticeInfo
{
	/// <summary>
	/// One notice entry, shared by the urgent response (a single info) and the normal response (a
	/// list).
	/// </summary>
	public long start_date;
	public long end_date;
	public long idx;
	public string title;
	public string url;
	public string content;
	public int platform;
	public int frequency_time;
	public bool frequency;
}

[Serializable]
public class ErrorResult
{
	public string errorType;
	public int errorCode;
}

[Serializable]
public class UrgentNoticeInfo
{
	public _NoticeInfo info;
}

[Serializable]
public class UrgentNotice
{
	public int status;
	public UrgentNoticeInfo result;
	public ErrorResult error;
}

[Serializable]
public class NormalNoticeInfo
{
	/// <summary>
	/// count travels beside the notice list and nothing here keeps the two equal, so use the list's
	/// own Count when iterating.
	/// </summary>
	public int count;

	public System.Collections.Generic.List<_NoticeInfo> notice;
}

[Serializable]
public class NormalNotice
{
	public int status;
	public NormalNoticeInfo result;
	public ErrorResult error;
}

[Serializable]
public class _ImageInfo
{
	public long end_time;
	public long current_time;
	public string image_path;
	public string image_path2;
	public string gserver;
	
	public long idx;
	public string title;
	public string url;
	public int platform;
	public int frequency_time;
	public bool frequency;
	
	public Texture realImageTexture1;
	public Texture realImageTexture2;
}

[Serializable]
public class ImageNoticeInfo
{
	public int count;

	public System.Collections.Generic.List<_ImageInfo> imageNotice;
}

[Serializable]
public class ImageNotice
{
	public int status;
	public ImageNoticeInfo result;
	public ErrorResult error;
}

[Serializable]
public class DradevoCouponReward
{
	public int reward_type;
	public int reward_code;
	public string user_msg;
}

[Serializable]
public class DradevoCouponError
{
	public string errorType;
	public int errorCode;
}

[Serializable]
public class DradevoCouponResult
{
	public int status;
	public DradevoCouponReward result;
	public DradevoCouponError error;
}

public static class DradevoURL
{
	/// <summary>
	/// Empty until DradevoURL.Init runs; OneDradevoSettings.Init calls that first, so read this
	/// only after setup.
	/// </summary>
	public static string DradevoServerURL = string.Empty;
	
	public const string CheckDevIpListURL = "http://203.0.113.10/GetWhiteIP.aspx";

	public static void Init()
	{
		DradevoServerURL = "http://203.0.113.20/gbranch/branch/getzone"; 												// DRADEVO Server
	}
	
	/// <summary>
	/// Returns a fresh literal on each get; the query ends with an empty lan parameter, so the
	/// language value is appended after it.
	/// </summary>
	public static string NoticeURL
	{
		get
		{
			return "http://203.0.113.21/gsys/notice/list?gcode=127&mcc=450&lan=";
		}
	}

	public static string ImageURL
	{
		get
		{
			return "http://203.0.113.21/gsys/image-notice/list?gcode=127&mcc=450&lan=";
		}
	}
	
	public static string UrgentNoticeURL
	{
		get
		{
			return "http://203.0.113.21/gsys/urgent-notice/info?gcode=127&mcc=450&lan=";
		}
	}
	/// <summary>
	/// Base path ending in a slash, so a path segment is concatenated directly after it.
	/// </summary>
	public static string ProfileURL = "http://profile-cdn.example/public/user_profile/";
	/// <summary>
	/// Built once when the class is initialized, so it carries the VERSION value at that moment.
	/// </summary>
	public static string CheckServerStatusURL = "http://203.0.113.10/GetVersionCheck.aspx?version=" + DEFINE.GameDefine.VERSION;
}

public static class OneDradevoSettings
{
	public static string MCC;

	/// <summary>
	/// Must run before CLIENT_SECRET or GAME_CODE are read, because until then they keep their
	/// defaults (string.Empty and 0).
	/// </summary>
	public static void Init()
	{
		DradevoURL.Init();
		
		// Region decides the game code: 130 when User.IsChina() is true, otherwise 127.
		if (User.IsChina())
		{
			CLIENT_SECRET = "<CLIENT_SECRET_CHINA>";
			GAME_CODE = 130;
		}
		else
		{
			CLIENT_SECRET = "<CLIENT_SECRET>";
			GAME_CODE = 127;
		}
	}

	public static bool isOneStore()
	{
		// The three market checks query the active market on every call, so their answers follow
		// any change of active market.
		return Dradevo.Settings.GetActiveMarket() == Dradevo.Common.Market.ONESTORE;
	}
	
	public static bool isGoogleStore()
	{
		return Dradevo.Settings.GetActiveMarket() == Dradevo.Common.Market.GOOGLE;
	}
	
	public static bool isAppleStore()
	{
		return Dradevo.Settings.GetActiveMarket() == Dradevo.Common.Market.APPLE_STORE;
	}

	public static string CLIENT_SECRET = string.Empty;
	public static int GAME_CODE = 0;
}

[Serializable]
public class IPList
{
	public List<string> ips;
}
