/*
 * Collects a goods (game money) change from eight input fields and sends it with
 * DradevoTracker.TrackerEventGoods. The id and change value fields are parsed with int.TryParse.
 * Every value is logged before sending, so the console shows exactly what the tracker received.
 * The scene is kept after sending.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Welmeza;

public class DradevoTrackerGoods : MonoBehaviour {
	
	void Start () {
		
	}

	void Update () {
		
	}

	public void Back()
	{
		Debug.Log("Back!");
		SceneManager.LoadScene("DradevoTrackerEvent");
	}

	/// <summary>
	/// Finds each field by name on every press. The scene must contain all eight, or GetComponent
	/// throws before anything is logged or sent.
	/// </summary>
	public void Send()
	{
		Debug.Log("Back!");
		GameObject _mainCategory = GameObject.Find("InputFieldMainCategory");
		InputField _mainCategoryText= _mainCategory.GetComponent<InputField>();

		GameObject _subCategory = GameObject.Find("InputFieldSubCategory");
		InputField _subCategoryText = _subCategory.GetComponent<InputField>();

		GameObject _actionName = GameObject.Find("InputFieldActionName");
		InputField _actionNameText = _actionName.GetComponent<InputField>();

		GameObject _actionId = GameObject.Find("InputFieldActionID");
		InputField _actionIDText = _actionId.GetComponent<InputField>();

		GameObject _gameMoneyID = GameObject.Find("InputFieldGameMoneyID");
		InputField _gameMoneyIDText = _gameMoneyID.GetComponent<InputField>();

		GameObject _gameMoneyCategory = GameObject.Find("InputFieldGameMoneyCategory");
		InputField _gameMoneyCategoryText = _gameMoneyCategory.GetComponent<InputField>();
		
		GameObject _gameMoneyName = GameObject.Find("InputFieldGameMoneyName");
		InputField _gameMoneyNameText = _gameMoneyName.GetComponent<InputField>();
		
		GameObject _gameMoneyChangeValue = GameObject.Find("InputFieldGameMoneyChangeValue");
		InputField _gameMoneyChangeValueText = _gameMoneyChangeValue.GetComponent<InputField>();

		// TryParse turns empty or invalid text into 0. A change value of "-50" parses to -50, and
		// "50g" becomes 0.
		int _actionID; int.TryParse(_actionIDText.text, out _actionID);
		string _actionName1 =  _actionNameText.text;
		int _gameMoneyID1; int.TryParse(_gameMoneyIDText.text, out _gameMoneyID1);
		string _gameMoneyName1= _gameMoneyNameText.text;
		int _gameMoneyChangeValue1; int.TryParse(_gameMoneyChangeValueText.text, out _gameMoneyChangeValue1);
		string _gameMoneyCategory1 = _gameMoneyCategoryText.text;
		string _mainCategoryStr = _mainCategoryText.text;
		string _subCategoryStr = _subCategoryText.text;

		// Logs the parsed numbers rather than the raw text, so a typo shows here as 0.
		Debug.Log("ActionID : " + _actionID);
		Debug.Log("ActionName : " + _actionName1);
		Debug.Log("GameMoneyID : " + _gameMoneyID1);
		Debug.Log("GameMoneyName : " + _gameMoneyName1);
		Debug.Log("GameMoneyChangeValue : " + _gameMoneyChangeValue1);
		Debug.Log("GameMoneyCategory : " + _gameMoneyCategory1);
		Debug.Log("MainCategory : " + _mainCategoryStr);
		Debug.Log("SubCategory : " + _subCategoryStr);
		// Argument order is action id, action name, money id, money name, change value, money
		// category, main category, sub category. This differs from the order in which the fields
		// are looked up.
		DradevoTracker.TrackerEventGoods(_actionID, _actionName1, _gameMoneyID1, _gameMoneyName1, _gameMoneyChangeValue1, _gameMoneyCategory1, _mainCategoryStr, _subCategoryStr);
	}
}
