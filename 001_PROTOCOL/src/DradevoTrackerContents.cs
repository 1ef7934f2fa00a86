/*
 * Reads seven input fields from the contents scene and passes them to
 * DradevoTracker.TrackerEventContents. Numeric fields go through int.TryParse, so a bad entry
 * becomes 0 instead of throwing. Send stays on the scene, so the same form can be sent again; Back
 * returns to the event scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Welmeza;

public class DradevoTrackerContents : MonoBehaviour {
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
	/// Looks up every field by name on each press. A missing field object makes GetComponent throw
	/// before anything is sent.
	/// </summary>
	public void Send()
	{
		Debug.Log("Back!");
		GameObject _mainCategory = GameObject.Find("InputFieldMainCategory");
		InputField _mainCategoryText= _mainCategory.GetComponent<InputField>();
		
		GameObject _subCategory = GameObject.Find("InputFieldSubCategory");
		InputField _subCategoryText = _subCategory.GetComponent<InputField>();
		
		GameObject _name = GameObject.Find("InputFieldContentName");
		InputField _nameText = _name.GetComponent<InputField>();
		
		GameObject _contentId = GameObject.Find("InputFieldContentID");
		InputField _contentIDText = _contentId.GetComponent<InputField>();
		
		GameObject _contentSuccess = GameObject.Find("InputFieldContentSuccess");
		InputField _contentSuccessText = _contentSuccess.GetComponent<InputField>();
		
		GameObject _contentScore = GameObject.Find("InputFieldContentScore");
		InputField _contentScoreText = _contentScore.GetComponent<InputField>();
		
		GameObject _contentPlayTime = GameObject.Find("InputFieldContentPlayTime");
		InputField _contentPlayTimeText = _contentPlayTime.GetComponent<InputField>();
		
		string _mainCategoryStr = _mainCategoryText.text;
		string _subCategoryStr = _subCategoryText.text;
		string _nameStr = _nameText.text;
		// TryParse sets 0 for empty or invalid text, for example "abc" or "" gives 0. The event is
		// still sent with that 0.
		int  _idint; int.TryParse(_contentIDText.text, out _idint);
		int _successint; int.TryParse(_contentSuccessText.text, out _successint);
		int _scoreint; int.TryParse(_contentScoreText.text, out _scoreint);
		int _playTimeint; int.TryParse(_contentPlayTimeText.text, out _playTimeint);
		// The call's order differs from the form's order: id, name, success, score, play time,
		// then main and sub category.
		DradevoTracker.TrackerEventContents(_idint, _nameStr, _successint, _scoreint, _playTimeint, _mainCategoryStr, _subCategoryStr);
	}
}
