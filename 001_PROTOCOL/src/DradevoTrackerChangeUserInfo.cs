/*
 * Shows and edits the user details kept in the static DradevoTrackerSettingData fields, then
 * reports them to the tracker. Start finds six input fields by GameObject name and fills them from
 * the statics. Save reads the same fields back, writes the statics, sends them through
 * DradevoTracker.TrackerEventChangeUserInfo and loads the event scene. Both methods look the
 * fields up by name on every call, so the loaded scene must contain objects with exactly these
 * names. If one is missing, GameObject.Find returns null and the following GetComponent call
 * throws.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DradevoTrackerChangeUserInfo : MonoBehaviour {
	/// <summary>
	/// Fills the form from the statics, so a return visit shows whatever Save stored last.
	/// </summary>
	void Start () {
		GameObject _worldID = GameObject.Find("InputFieldWorldID");
		InputField _worldIDText = _worldID.GetComponent<InputField>();
		
		GameObject _serverID = GameObject.Find("InputFieldGameServerID");
		InputField _serverIDText = _serverID.GetComponent<InputField>();
		
		GameObject _gameUserLevel = GameObject.Find("InputFieldGameUserLevel");
		InputField _gameUserLevelText = _gameUserLevel.GetComponent<InputField>();
		
		GameObject _authKey = GameObject.Find("InputFieldAuthUserKey");
		InputField _authKeyText = _authKey.GetComponent<InputField>();
		
		GameObject _gameUserKey = GameObject.Find("InputFieldGameUserKey");
		InputField _gameUserKeyText = _gameUserKey.GetComponent<InputField>();
		
		GameObject _gameSubUserKey = GameObject.Find("InputFieldGameSubUserKey");
		InputField _gameSubUserKeyText = _gameSubUserKey.GetComponent<InputField>();
		
		// A zero number is shown as a blank field, and Save turns a blank back into 0. So a
		// worldID of 0 becomes "" here and comes back as 0 after Save.
		_worldIDText.text = DradevoTrackerSettingData.worldID == 0 ? string.Empty : DradevoTrackerSettingData.worldID.ToString();
		// An empty string stays empty. Any other text is copied into the field as it is.
		_serverIDText.text = DradevoTrackerSettingData.serverID == string.Empty ? string.Empty : DradevoTrackerSettingData.serverID.ToString();
		_gameUserLevelText.text = DradevoTrackerSettingData.gameUserLevel == 0 ? string.Empty : DradevoTrackerSettingData.gameUserLevel.ToString();
		_authKeyText.text = DradevoTrackerSettingData.authKey == string.Empty ? string.Empty : DradevoTrackerSettingData.authKey.ToString();
		_gameUserKeyText.text = DradevoTrackerSettingData.gameUserKey == string.Empty ? string.Empty : DradevoTrackerSettingData.gameUserKey.ToString();
		_gameSubUserKeyText.text = DradevoTrackerSettingData.gameSubUserKey == string.Empty ? string.Empty : DradevoTrackerSettingData.gameSubUserKey.ToString();
	}

	void Update () {
	
	}
	
	/// <summary>
	/// Leaves without saving: edits in the fields are dropped and the statics stay as they were.
	/// </summary>
	public void Back()
	{
		Debug.Log("Back!");
		SceneManager.LoadScene("DradevoTrackerEvent");
	}

	/// <summary>
	/// Works in a fixed order: update the statics, send the tracker event, then change scene. The
	/// event scene therefore sees the new values.
	/// </summary>
	public void Save()
	{
		Debug.Log("Save!");
		GameObject _worldID = GameObject.Find("InputFieldWorldID");
		InputField _worldIDText = _worldID.GetComponent<InputField>();
		
		GameObject _serverID = GameObject.Find("InputFieldGameServerID");
		InputField _serverIDText = _serverID.GetComponent<InputField>();
		
		GameObject _gameUserLevel = GameObject.Find("InputFieldGameUserLevel");
		InputField _gameUserLevelText = _gameUserLevel.GetComponent<InputField>();
		
		GameObject _authKey = GameObject.Find("InputFieldAuthUserKey");
		InputField _authKeyText = _authKey.GetComponent<InputField>();
		
		GameObject _gameUserKey = GameObject.Find("InputFieldGameUserKey");
		InputField _gameUserKeyText = _gameUserKey.GetComponent<InputField>();
		
		GameObject _gameSubUserKey = GameObject.Find("InputFieldGameSubUserKey");
		InputField _gameSubUserKeyText = _gameSubUserKey.GetComponent<InputField>();
		
		// Convert.ToInt32 throws FormatException on non-numeric text such as "1a". If the level
		// field fails, worldID and serverID have already been written, and the tracker call and
		// scene load are skipped.
		DradevoTrackerSettingData.worldID = _worldIDText.text == string.Empty ? 0 : System.Convert.ToInt32(_worldIDText.text);
		DradevoTrackerSettingData.serverID = _serverIDText.text;
		DradevoTrackerSettingData.gameUserLevel = _gameUserLevelText.text == string.Empty ? 0 : System.Convert.ToInt32(_gameUserLevelText.text);
		DradevoTrackerSettingData.authKey =_authKeyText.text;
		DradevoTrackerSettingData.gameUserKey = _gameUserKeyText.text;
		DradevoTrackerSettingData.gameSubUserKey = _gameSubUserKeyText.text;
			
		// Parses the same field text again, so the values sent always match the statics just
		// assigned.
		int _worldIDint =  _worldIDText.text == string.Empty ? 0 : System.Convert.ToInt32(_worldIDText.text);
		string _serverIDint =  _serverIDText.text;
		int _gameUserLevelint =  _gameUserLevelText.text == string.Empty ? 0 : System.Convert.ToInt32(_gameUserLevelText.text);
		string _authKeyint =  _authKeyText.text;
		string _gameUserKeyint =  _gameUserKeyText.text;
		string _gameSubUserKeyint =  _gameSubUserKeyText.text;
		// Argument order is world, server, level, auth key, user key, sub user key. Swapping any
		// of them sends values under the wrong field.
		DradevoTracker.TrackerEventChangeUserInfo (_worldIDint, _serverIDint, _gameUserLevelint, _authKeyint, _gameUserKeyint, _gameSubUserKeyint);
		SceneManager.LoadScene("DradevoTrackerEvent");
}
	
}
