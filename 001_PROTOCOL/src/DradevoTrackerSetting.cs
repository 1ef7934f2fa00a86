/*
 * Setting scene that chooses the log server and game identity, stores them in the static
 * DradevoTrackerSettingData, and initializes the tracker. Start sets portrait mode, scales the
 * drag threshold to the screen, fills the inputs from the statics, and initializes the tracker
 * once with fixed values. GoInit reads the toggles and fields, writes the statics, then sets
 * debug, build version and log server and initializes again with the entered values. It also
 * configures AppsFlyer. The statics then carry these values to the other scenes, which read them
 * without reloading anything.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DradevoTrackerSetting : MonoBehaviour {
	public bool isLive;
	public string Name;

	void Start () {
		Screen.orientation = ScreenOrientation.Portrait;

		EventSystem buttonClickEventCheck = FindObjectOfType(typeof(EventSystem)) as EventSystem;
		if (buttonClickEventCheck != null)
		{
			// Converts a 0.5 cm drag threshold to pixels, since dpi divided by 2.54 gives pixels
			// per cm. For example, 320 dpi gives 0.5 × 320 / 2.54 ≈ 62.99, cast to 62. When
			// Screen.dpi reports 0, the threshold becomes 0.
			buttonClickEventCheck.pixelDragThreshold = (int) (0.5f * Screen.dpi / 2.54f);
		}

		GameObject _gameID = GameObject.Find("InputFieldGameID");
		InputField _gameIDText = _gameID.GetComponent<InputField>();

		GameObject _marketID = GameObject.Find("InputFieldMarketID");
		InputField _marketIDText = _marketID.GetComponent<InputField>();
		
		GameObject _authType = GameObject.Find("InputFieldAuthTypeID");
		InputField _authTypeText = _authType.GetComponent<InputField>();
		
		GameObject _gCode = GameObject.Find("InputFieldGCode");
		InputField _gCodeText = _gCode.GetComponent<InputField>();
		
		GameObject _trackerID = GameObject.Find("InputFieldTrackerID");
		InputField _trackerIDText = _trackerID.GetComponent<InputField>();

		GameObject _gameBuildVersion = GameObject.Find("InputFieldGameBuildVersion");
		InputField _gameBuildVersionText = _gameBuildVersion.GetComponent<InputField>();

		// As on the user info scene, zero numbers and empty strings show as blank fields.
		_gameIDText.text = DradevoTrackerSettingData.gameID == 0 ? string.Empty : DradevoTrackerSettingData.gameID.ToString();
		_marketIDText.text = DradevoTrackerSettingData.marketID == 0  ? string.Empty : DradevoTrackerSettingData.marketID.ToString();
		_authTypeText.text = DradevoTrackerSettingData.authytpeID == 0  ? string.Empty : DradevoTrackerSettingData.authytpeID.ToString();
		_gCodeText.text = DradevoTrackerSettingData.gCode== 0  ? string.Empty : DradevoTrackerSettingData.gCode.ToString();
		_trackerIDText.text = DradevoTrackerSettingData.trackerID == string.Empty ? string.Empty : DradevoTrackerSettingData.trackerID.ToString();
		_gameBuildVersionText.text = DradevoTrackerSettingData.gameBuildVersion == string.Empty  ? string.Empty : DradevoTrackerSettingData.gameBuildVersion.ToString();

		// Initializes the tracker once with fixed values so it is ready before GoInit. GoInit
		// calls Initialize again with the entered ones.
		DradevoTracker.Initialize (8001, Welmeza.Tracker.DRADEVO_TRACKER_MARKET.FACEBOOK_GAME_ROOM, Welmeza.Tracker.DRADEVO_TRACKER_AUTH_TYPE.DRADEVO, 8887);
		DradevoTracker.SetGameBulidVersion ("1.2.0");

		Debug.Log("GetDeviceOsVersion : " + DradevoTracker.GetDeviceOsVersion());
		Debug.Log("GetDeviceModel : " + DradevoTracker.GetDeviceModel());
		Debug.Log("GetDeviceUDID : " + DradevoTracker.GetDeviceUDID());
		Debug.Log("GetDeviceADID : " + DradevoTracker.GetDeviceADID());
	}

	void Update () {
		
	}

	/// <summary>
	/// The order is statics first, then debug flag and build version, then Initialize, then
	/// AppsFlyer.
	/// </summary>
	public void GoInit()
	{
		Debug.Log("GoInit!");
		GameObject _qa = GameObject.Find("Qa");
		GameObject _review = GameObject.Find("Review");
		GameObject _live = GameObject.Find("Live");
		Toggle isQa = _qa.GetComponent<Toggle>();
		Toggle isReview = _review.GetComponent<Toggle>();
		Toggle isLive = _live.GetComponent<Toggle>();

		GameObject _gameID = GameObject.Find("InputFieldGameID");
		InputField _gameIDText = _gameID.GetComponent<InputField>();
				
		GameObject _marketID = GameObject.Find("InputFieldMarketID");
		InputField _marketIDText = _marketID.GetComponent<InputField>();
		
		GameObject _authType = GameObject.Find("InputFieldAuthTypeID");
		InputField _authTypeText = _authType.GetComponent<InputField>();
		
		GameObject _gCode = GameObject.Find("InputFieldGCode");
		InputField _gCodeText = _gCode.GetComponent<InputField>();
		
		GameObject _trackerID = GameObject.Find("InputFieldTrackerID");
		InputField _trackerIDText = _trackerID.GetComponent<InputField>();
		
		GameObject _gameBuildVersion = GameObject.Find("InputFieldGameBuildVersion");
		InputField _gameBuildVersionText = _gameBuildVersion.GetComponent<InputField>();

		// The toggles are checked in turn. If several are on, the last one wins (Live over Review
		// over QA). If none is on, logServer and the tracker's server stay unchanged.
		if (isQa.isOn) {
			DradevoTrackerSettingData.logServer = 1;
			DradevoTracker.SetLogServer(Welmeza.Tracker.DRADEVO_TRACKER_LOG_SERVER.QA);
		}
		if (isReview.isOn) {
			DradevoTrackerSettingData.logServer = 2;
			DradevoTracker.SetLogServer(Welmeza.Tracker.DRADEVO_TRACKER_LOG_SERVER.REVIEW);
		}
		if (isLive.isOn) {
			DradevoTrackerSettingData.logServer = 3;
			DradevoTracker.SetLogServer(Welmeza.Tracker.DRADEVO_TRACKER_LOG_SERVER.LIVE);
		}
		
		// Convert.ToInt32 throws on an empty or non-numeric field. logServer is then already
		// updated, but the identity statics and Initialize are not.
		DradevoTrackerSettingData.gameID = System.Convert.ToInt32(_gameIDText.text);
		DradevoTrackerSettingData.marketID = System.Convert.ToInt32(_marketIDText.text);
		DradevoTrackerSettingData.authytpeID = System.Convert.ToInt32(_authTypeText.text);
		DradevoTrackerSettingData.gCode = System.Convert.ToInt32(_gCodeText.text);
		DradevoTrackerSettingData.trackerID = _trackerIDText.text;
		DradevoTrackerSettingData.gameBuildVersion = _gameBuildVersionText.text;

		DradevoTracker.SetIsDebug(true);
		DradevoTracker.SetGameBulidVersion(DradevoTrackerSettingData.gameBuildVersion);
		// marketID 2 picks APPLE and 23 picks FACEBOOK_GAME_ROOM. Any other number, for example 1,
		// falls to GOOGLE.
		if ( DradevoTrackerSettingData.marketID == 2 )
		{
			DradevoTracker.Initialize(DradevoTrackerSettingData.gameID, Welmeza.Tracker.DRADEVO_TRACKER_MARKET.APPLE, Welmeza.Tracker.DRADEVO_TRACKER_AUTH_TYPE.DRADEVO, DradevoTrackerSettingData.gCode);
		}
		else if ( DradevoTrackerSettingData.marketID  == 23 )
		{
			DradevoTracker.Initialize(DradevoTrackerSettingData.gameID, Welmeza.Tracker.DRADEVO_TRACKER_MARKET.FACEBOOK_GAME_ROOM, Welmeza.Tracker.DRADEVO_TRACKER_AUTH_TYPE.DRADEVO, DradevoTrackerSettingData.gCode);
		}
		else
		{
			DradevoTracker.Initialize(DradevoTrackerSettingData.gameID, Welmeza.Tracker.DRADEVO_TRACKER_MARKET.GOOGLE, Welmeza.Tracker.DRADEVO_TRACKER_AUTH_TYPE.DRADEVO, DradevoTrackerSettingData.gCode);
		}

		// Configures AppsFlyer after the tracker is initialized and requests conversion data under
		// the name "DradevoTrackerSetting".
		AppsFlyer.setAppsFlyerKey ("YOUR_APPSFLYER_KEY");
		AppsFlyer.setIsDebug (true);
		AppsFlyer.setAppID ("YOUR_APP_ID");
		AppsFlyer.loadConversionData ("DradevoTrackerSetting");
	}

	/// <summary>
	/// Moves on without calling GoInit, so the statics keep their earlier values if GoInit was not
	/// pressed.
	/// </summary>
	public void GoEvent()
	{
		Debug.Log("GoEvent!");
		SceneManager.LoadScene("DradevoTrackerEvent");
	}
}
/// <summary>
/// Holds the settings shared across scenes in static fields. They keep their values across scene
/// loads while the process runs, and start from these defaults each launch.
/// </summary>
public class DradevoTrackerSettingData{
	/// <summary>
	/// Codes 1, 2 and 3 match QA, Review and Live as set in GoInit.
	/// </summary>
	public static int logServer = 1;
	public static int gameID = 8001;
	/// <summary>
	/// The default 2 takes the APPLE branch in GoInit.
	/// </summary>
	public static int marketID = 2;
	public static int authytpeID = 1;
	public static int gCode = 8887;
	public static string trackerID = "1234567890";
	public static string gameBuildVersion = "1.2.0";
	public static int worldID = 1;
	public static string serverID = "server 1";
	public static int gameUserLevel = 10;
	public static string authKey = "100";
	public static string gameUserKey = "1000";
	public static string gameSubUserKey  = "1001";
}
