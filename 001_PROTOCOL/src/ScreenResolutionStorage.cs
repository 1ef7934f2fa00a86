/*
 * Chooses a reduced render resolution from the device DPI and from lists of allowed resolutions
 * grouped by aspect ratio. Each asset holds one x:y aspect and its candidate sizes. AddStorage
 * merges assets with matching aspects into a static registry and normalizes their lists.
 * Initialize must run first, because the static queries read the device and factory state it
 * stores. OptimizeLowestResolution turns the DPI downscale into a listed resolution, or scales the
 * device size directly when no storage matches.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class ScreenResolutionStorage : ScriptableObject
{
	[SerializeField]
	private Vector2 m_resolutionAspect;
	[SerializeField]
	private bool m_useLongAxis;
	[SerializeField]
	private List<Vector2> m_resolutions;


	private const float DENSITY_LDPI = 120f; // 0.75f 안드로이드 LDPI 
	private const float DENSITY_MDPI = 160f; // 1f 안드로이드 MDPI 
	private const float DENSITY_HDPI = 240f; // 1.5f 안드로이드 HDPI 
	private const float DENSITY_XHDPI = 320f; // 2f 안드로이드 XHDPI 

	private const float INCH_MOBILE_TABLET = 6f; // 모바일과 태블릿 구분하는 기준인치 [6.0, ) 
	/// <summary>
	/// This is compared with width² + height² in inches, so 36 corresponds to a 6-inch diagonal.
	/// </summary>
	private const float CALC_MOBILE_TABLET = 36f; // 모바일과 태블릿 구분하는 기준값 [36.0, ) 

	/// <summary>
	/// Filled by Initialize. While width or height is zero the aspect properties return 0, which
	/// Initialize reads as not yet set.
	/// </summary>
	private static Resolution m_deviceResolution;
	private static float m_deviceDPI = 0f;
	private static bool m_lowDensityDevice = false;

	private static Resolution m_factoryResolution;

	private static float m_defaultDPI = 0f;

	#region public interface

	public static Resolution deviceResolution { get { return m_deviceResolution; } }
	public static float deviceDPI { get { return m_deviceDPI; } }
	public static float deviceAspect { get { return m_deviceResolution.width > 0 ? m_deviceResolution.height / (float)m_deviceResolution.width : 0f; } }
	public static float inverseDeviceAspect { get { return m_deviceResolution.height > 0 ? m_deviceResolution.width / (float)m_deviceResolution.height : 0f; } }
	public static bool lowDensityDevice { get { return m_lowDensityDevice; } }

	public static Resolution factoryResolution { get { return m_factoryResolution; } }
	public static float factoryAspect { get { return m_factoryResolution.width > 0 ? m_factoryResolution.height / (float)m_factoryResolution.width : 0f; } }
	public static float inverseFactoryAspect { get { return m_factoryResolution.height > 0 ? m_factoryResolution.width / (float)m_factoryResolution.height : 0f; } }

	public static float defaultDPI { get { return m_defaultDPI; } }

	public float aspectRatio { get { return m_resolutionAspect.y / m_resolutionAspect.x; } }
	public float inverseAspectRatio { get { return m_resolutionAspect.x / m_resolutionAspect.y; } }
	public bool useLongAxis { get { return m_useLongAxis; } }
	public int resolutionsCount { get { return m_resolutions.Count; } }

	/// <summary>
	/// Compares width/height with x/y within ±0.008. For example, aspect (16, 9) accepts 1280x720
	/// (1.7778) but rejects 1280x800 (1.6).
	/// </summary>
	public bool IsCorrectAspectRatio(int width, int height)
	{
		if (width <= 0 || height <= 0)
			return false;

		float invAspect = inverseAspectRatio;
		if (invAspect <= 0f)
			return false;

		float srcAspect = width / (float)height;
		float residual = srcAspect - invAspect;
		return -0.008f <= residual && residual < 0.008f;
	}

	public bool IsCorrectAspectRatio(float aspect, bool inverse)
	{
		if (aspect <= 0f)
			return false;

		float aspectRatio = inverse ? inverseAspectRatio : this.aspectRatio;
		if (aspectRatio <= 0f)
			return false;

		float residual = aspect - aspectRatio;
		return -0.008f <= residual && residual < 0.008f;
	}

	/// <summary>
	/// Scales the width (when useLongAxis is set) or the height by downscale and rounds it up to
	/// even. It returns the first entry whose same axis is at least that long, relying on the
	/// height-ascending order left by NormalizeResolutions. For example, height 1440 at 0.5 gives
	/// 720, so heights 540, 720 and 1080 yield index 1. Returns -1 for invalid input or when every
	/// entry is smaller.
	/// </summary>
	public int FindClosedResolutionIndex(Resolution resolution, float downscale)
	{
		if (resolution.width <= 0 || resolution.height <= 0)
			return -1;

		if (downscale <= 0f || downscale > 1f)
			return -1;

		int nlen = NormalizeAxisLength((int)((m_useLongAxis ? resolution.width : resolution.height) * downscale));

		int index = 0;
		for (; index < m_resolutions.Count; ++index)
		{
			Vector2 res = m_resolutions[index];
			float len = m_useLongAxis ? res.x : res.y;
			if (len - nlen >= 0f)
				break;
		}

		return index < m_resolutions.Count ? index : -1;
	}

	/// <summary>
	/// Drops entries with a non-positive size or the wrong aspect. Then, of entries sharing a width
	/// or height, it keeps only the first. Finally it sorts by height ascending. RemoveAt(i--) and
	/// RemoveAt(j--) step back so the element that shifts into place is not skipped.
	/// </summary>
	private void NormalizeResolutions()
	{
		for (int i = 0; i < m_resolutions.Count; ++i)
		{
			Vector2 res = m_resolutions[i];
			if (res.x <= 0f || res.y <= 0f)
			{
				m_resolutions.RemoveAt(i--);
				continue;
			}

			if(!IsCorrectAspectRatio((int)res.x, (int)res.y))
			{
				m_resolutions.RemoveAt(i--);
				continue;
			}
		}

		for (int i=0; i<m_resolutions.Count - 1; ++i)
		{
			Vector2 res = m_resolutions[i];
			for (int j=i + 1; j < m_resolutions.Count; ++j)
			{
				Vector2 res1 = m_resolutions[j];
				if (res.x == res1.x || res.y == res1.y)
				{
					m_resolutions.RemoveAt(j--);
					continue;
				}
			}
		}

		m_resolutions.Sort(
			(Vector2 l, Vector2 r) =>
			{				
				return l.y - r.y < 0f ? -1 : l.y - r.y > 0f ? 1 : 0;
			}
		);
	}


	public Vector2 GetResolution(int index)
	{
		return 0 <= index && index < m_resolutions.Count ? m_resolutions[index] : Vector2.zero;
	}

	#endregion



	#region static methods

	/// <summary>
	/// Once a positive width and height are stored, later calls return false without changing
	/// anything. The low-density flag is computed after resolution and DPI are set because it reads
	/// them, and that flag then picks which default DPI applies.
	/// </summary>
	public static bool Initialize(int width, int height, float dpi, int factorywidth, int factoryheight, float defaultdpihigh, float defaultdpilow)
	{
		if (deviceAspect > 0f)
			return false;

		m_deviceResolution.width = width;
		m_deviceResolution.height = height;
		m_deviceDPI = dpi;
		m_lowDensityDevice = CanSupposeAsLowDensityDevice();

		m_factoryResolution.width = factorywidth;
		m_factoryResolution.height = factoryheight;

		m_defaultDPI = m_lowDensityDevice ? defaultdpilow : defaultdpihigh;

		return true;
	}

	private static List<ScreenResolutionStorage> m_storages = new List<ScreenResolutionStorage>(10);

	/// <summary>
	/// Ignores null or already registered assets. If a registered storage has an aspect within
	/// tolerance, the new entries are appended to it and the new asset is not registered. Whichever
	/// storage holds the entries is then normalized.
	/// </summary>
	public static void AddStorage(ScreenResolutionStorage storage)
	{
		if (storage == null || m_storages.Contains(storage))
			return;

		float aspect = storage.aspectRatio;
		ScreenResolutionStorage dest = m_storages.Find((ScreenResolutionStorage v) => v.IsCorrectAspectRatio(aspect, false));

		if (dest == null)
			m_storages.Add(storage);
		else
			dest.m_resolutions.AddRange(storage.m_resolutions);

		dest = dest ?? storage;
		dest.NormalizeResolutions();
	}

	public static ScreenResolutionStorage GetStorage(float aspect)
	{
		return m_storages.Find((ScreenResolutionStorage v) => v.IsCorrectAspectRatio(aspect, false));
	}




	/// <summary>
	/// Multiplies by width/height. For example, on a 1920x1080 device 720 becomes 1280.
	/// </summary>
	public static int MakeScreenLongAxis(int shortAxis)
	{
		float inverseAspect = inverseDeviceAspect;
		float longLen = shortAxis * inverseDeviceAspect;
		return NormalizeAxisLength((int)longLen);
	}

	public static int MakeScreenShortAxis(int longAxis)
	{
		float aspect = deviceAspect;
		float shortLen = longAxis * deviceAspect;
		return NormalizeAxisLength((int)shortLen);
	}
	
	/// <summary>
	/// resolution starts as the device size, so the early returns of 1 leave it unchanged. The DPI
	/// downscale is raised to the ratio that maps the factory width onto the device aspect. For
	/// example, 2560x1440 at 480 DPI with default 160 gives 0.333. Factory width 1280 gives
	/// 720/1440 = 0.5, so 0.5 wins, and with no storage the result is 1280x720. With a storage, the
	/// chosen entry's width over the device width is returned.
	/// </summary>
	public static float OptimizeLowestResolution(out Resolution resolution)
	{
		resolution = m_deviceResolution;

		float downscale = CalcLowestDownscaleByDeviceDPI();
		if (downscale >= 1f)
			return 1f;

		float aspect = deviceAspect;
		int resizeLen = NormalizeAxisLength((int)(m_factoryResolution.width * aspect));
		float scale = resizeLen / (float)m_deviceResolution.height;
		if (scale < 1f)
			downscale = Mathf.Max(downscale, scale);

		ScreenResolutionStorage storage = GetStorage(aspect);
		if (storage == null)
		{
			resolution.width = NormalizeAxisLength((int)(m_deviceResolution.width * downscale));
			resolution.height = NormalizeAxisLength((int)(m_deviceResolution.height * downscale));
			return downscale;
		}

		int resIndex = storage.FindClosedResolutionIndex(m_deviceResolution, downscale);
		if (resIndex < 0)
			return 1f;

		Vector2 res = storage.m_resolutions[resIndex];
		resolution.width = (int)res.x;
		resolution.height = (int)res.y;

		return res.x / m_deviceResolution.width;
	}

	/// <summary>
	/// With unknown DPI the scale is 0, so resolution stays unchanged and 0 is returned.
	/// </summary>
	public static float CalcLowestResolutionByDeviceDPI(ref Resolution resolution)
	{
		float downscale = CalcLowestDownscaleByDeviceDPI();
		if (downscale >= 1f)
			return 1f;

		CalcResolutionByScale(downscale, ref resolution);

		return downscale;
	}


	public static void CalcResolutionByScale(float scale, ref Resolution resolution)
	{
		if (scale <= 0f)
			return;
		resolution.width = NormalizeAxisLength((int)(resolution.width * scale));
		resolution.height = NormalizeAxisLength((int)(resolution.height * scale));
	}

	/// <summary>
	/// Uses the default DPI from Initialize, or else 120 or 160 by density, divided by the device
	/// DPI and clamped to [0, 1]. For example, 160/480 = 0.333. Returns 0 when the device DPI is
	/// unknown.
	/// </summary>
	public static float CalcLowestDownscaleByDeviceDPI()
	{
		if (m_deviceDPI <= 0f)
			return 0f;

		float defaultDpi = m_defaultDPI > 0f ? m_defaultDPI : (m_lowDensityDevice ? DENSITY_LDPI : DENSITY_MDPI);

		return Mathf.Clamp01(defaultDpi / m_deviceDPI);
	}

	/// <summary>
	/// Odd lengths round up to even, so 721 becomes 722.
	/// </summary>
	public static int NormalizeAxisLength(int len)
	{ return ((len & 1) == 1) ? ++len : len; }

	private static StringBuilder localstr = new StringBuilder(64);

	private static float[] RATIO_SCREEN_DOWNSCALINGS = new float[] { 0.5f, 0.6667f, 0.75f, 0.8889f };
	private static float[] RATIO_DPI_DENSITIES = new float[] { 1f, 1.5f, 2f, 2.5f, 3f };

	/// <summary>
	/// Dividing pixels by DPI gives inches. For example, 1280x800 at 160 DPI is 8x5 inches; 64 + 25
	/// ≥ 36 and 160 ≤ 240, so it counts as low density.
	/// </summary>
	private static bool CanSupposeAsLowDensityDevice()
	{
		if (deviceAspect <= 0f || m_deviceDPI <= 0f)
			return false;

		float oneInchPixs = 1f / m_deviceDPI;
		float width = m_deviceResolution.width * oneInchPixs;
		float height = m_deviceResolution.height * oneInchPixs;

		bool mobileTablet = width * width + height * height >= CALC_MOBILE_TABLET;
		return mobileTablet && m_deviceDPI <= DENSITY_HDPI;
	}

	#endregion
}
