/*
 * Collects an item change from nine input fields and sends it with
 * DradevoTracker.TrackerEventItem. There are two pairs of categories, one for the action and one
 * for the item. Ids and the change value use int.TryParse, so bad text becomes 0. The scene stays
 * loaded after sending.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Welmeza;

public class DradevoTrackerItem : MonoBehaviour {
	void Start () {
		
	}

	void Update () {
		
	}

	public void Back()
	{
		Debug.Log("Back!");
		SceneManager.LoadScene("DradevoTrackerEvent");
	}

	public void Send()
	{
		Debug.Log("Back!");
		// The category field names here carry an "Action" prefix, unlike the contents and goods
		// scenes. The item scene must use these exact names.
		GameObject _mainCategory = GameObject.Find("InputFieldActionMainCategory");
		InputField _mainCategoryText= _mainCategory.GetComponent<InputField>();
		
		GameObject _subCategory = GameObject.Find("InputFieldActionSubCategory");
		InputField _subCategoryText = _subCategory.GetComponent<InputField>();
		
		GameObject _actionName = GameObject.Find("InputFieldActionName");
		InputField _actionNameText = _actionName.GetComponent<InputField>();
		
		GameObject _actionId = GameObject.Find("InputFieldActionID");
		InputField _actionIDText = _actionId.GetComponent<InputField>();
		
		GameObject _itemMainCategory = GameObject.Find("InputFieldItemMainCategory");
		InputField _itemMainCategoryText = _itemMainCategory.GetComponent<InputField>();
		
		GameObject _itemSubCategory = GameObject.Find("InputFieldItemSubCategory");
		InputField _itemSubCategoryText = _itemSubCategory.GetComponent<InputField>();
		
		GameObject _itemName = GameObject.Find("InputFieldItemName");
		InputField _itemNameText = _itemName.GetComponent<InputField>();
		
		GameObject _itemID = GameObject.Find("InputFieldItemID");
		InputField _itemIDText = _itemID.GetComponent<InputField>();
		
		GameObject _itemChangeValue = GameObject.Find("InputFieldItemChangeValue");
		InputField _itemChangeValueText = _itemChangeValue.GetComponent<InputField>();
		
		string _mainCategoryStr = _mainCategoryText.text;
		string _subCategoryStr = _subCategoryText.text;
		string _actionName1 = _actionNameText.text;
		int _actionID; int.TryParse(_actionIDText.text, out _actionID);
		string _itemMainCategoryStr = _itemMainCategoryText.text;
		string _itemSubCategoryStr = _itemSubCategoryText.text;
		string _itemName1 = _itemNameText.text;
		// An empty or invalid item id or change value is sent as 0, for example "x5" gives 0.
		int _itemIDint; int.TryParse(_itemIDText.text, out _itemIDint);
		int _itemChangeValueint; int.TryParse(_itemChangeValueText.text, out _itemChangeValueint);

		// The action categories go before the item categories in the call, though the item name
		// and id come earlier.
		DradevoTracker.TrackerEventItem(_actionID, _actionName1, _itemIDint, _itemName1, _itemChangeValueint, _mainCategoryStr, _subCategoryStr, _itemMainCategoryStr, _itemSubCategoryStr);
	}
}
