/*
 * Hub scene that logs the current static settings and routes each button to a tracker call or
 * another scene. Some buttons send an event at once, such as level up, play timer start and end,
 * and logout. Others load the scene for a detailed form. It also hooks application pause and quit
 * so that play time is closed on quit and restarted on resume.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DradevoTrackerEvent : MonoBehaviour {
	/// <summary>
	/// Set when the app goes to the background, so that only a resume following a recorded pause
	/// restarts the play timer.
	/// </summary>
	private bool bPaused;

	/// <summary>
	/// Logs the statics so the values set on the setting scene can be checked after the scene
	/// change.
	/// </summary>
	void Start () {
		Debug.Log("logServer : " + DradevoTrackerSettingData.logServer);
		Debug.Log("GameID: " + DradevoTrackerSettingData.gameID);
		Debug.Log("MarketID: " + DradevoTrackerSettingData.marketID);
		Debug.Log("AuthTypeID: " + DradevoTrackerSettingData.authytpeID);
		Debug.Log("GCode: " + DradevoTrackerSettingData.gCode);
		Debug.Log("trackerID: " + DradevoTrackerSettingData.trackerID);
		Debug.Log("gameBuildVersion: " + DradevoTrackerSettingData.gameBuildVersion);
	}

	void Update () {
		
	}
	
	public void GoEvent()
	{
		Debug.Log("GoEvent!");
	}

	public void Funnel()
	{
		Debug.Log("Funnel!");
		SceneManager.LoadScene("DradevoTrackerFunnel");
	}

	public void Access()
	{
		Debug.Log("Access!");
		SceneManager.LoadScene("DradevoTrackerAccess");
	}

	public void Payment()
	{
		Debug.Log("Payment!");
		SceneManager.LoadScene("DradevoTrackerPayment");
	}

	public void Goods()
	{
		Debug.Log("Goods!");
		SceneManager.LoadScene("DradevoTrackerGoods");
	}

	public void Contents()
	{
		Debug.Log("Contents!");
		SceneManager.LoadScene("DradevoTrackerContents");
	}

	public void LevelUp()
	{
		Debug.Log("LevelUp!");
		// Always reports level 11, whatever value the setting scene holds.
		DradevoTracker.TrackerEventLevelUp(11);
	}

	public void Item()
	{
		Debug.Log("Item!");
		SceneManager.LoadScene("DradevoTrackerItem");
	}
	
	public void Medium()
	{
		Debug.Log("Medium!");
	}
	
	public void TimerStart()
	{
		Debug.Log("TimerStart!");
		DradevoTracker.TrackerEventGamePlayStart();
	}
	
	public void TimerEnd()
	{
		Debug.Log("TimerEnd!");
		DradevoTracker.TrackerEventGamePlayEnd();
	}
	
	public void LogOut()
	{
		Debug.Log("LogOut!");
		DradevoTracker.TrackerEventLogout();
	}

	public void ChangeUserInfo()
	{
		Debug.Log("ChangeUserInfo!");
		SceneManager.LoadScene("DradevoTrackerChangeUserInfo");
	}
	
	public void Setting()
	{
		Debug.Log("Setting!");
		SceneManager.LoadScene("DradevoTrackerSetting");
	}

	/// <summary>
	/// On resume, bPaused ensures TrackerEventGamePlayStart fires once per pause. It does not fire
	/// for an unpause callback with no matching pause.
	/// </summary>
	void OnApplicationPause( bool pause ){
		if (pause) {
			bPaused = true;
			Debug.Log("DradevoTracker Background!" );
		} else {
			if (bPaused) {
				bPaused = false;
				Debug.Log("DradevoTracker Forground!" );
				DradevoTracker.TrackerEventGamePlayStart();
			}
		}
	}

	/// <summary>
	/// Sends the play end event on quit, pairing with the start sent by TimerStart or by a resume.
	/// </summary>
	void OnApplicationQuit( ){
		Debug.Log("DradevoTracker Quit!" );
		DradevoTracker.TrackerEventGamePlayEnd();
	}
}
