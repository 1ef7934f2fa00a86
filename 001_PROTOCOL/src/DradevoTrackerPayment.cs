using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Welmeza;

public class DradevoTrackerPayment : MonoBehaviour {
	/// <summary>
	/// Clears the category fields and prefills the rest, so Send can be pressed at once with
	/// parseable values.
	/// </summary>
	void Start () {
		GameObject _mainCategory = GameObject.Find("InputFieldMainCategory");
		InputField _mainCategoryText= _mainCategory.GetComponent<InputField>();
		_mainCategoryText.text = string.Empty;

		GameObject _subCategory = GameObject.Find("InputFieldSubCategory");
		InputField _subCategoryText = _subCategory.GetComponent<InputField>();
		_subCategoryText.text = string.Empty;

		GameObject _productName = GameObject.Find("InputFieldProductName");
		InputField _productNameText = _productName.GetComponent<InputField>();
		_productNameText.text = "product1";

		GameObject _productCode = GameObject.Find("InputFieldProductCode");
		InputField _productCodeText = _productCode.GetComponent<InputField>();
		_productCodeText.text = "code1";

		GameObject _currencyCode = GameObject.Find("InputFieldCurrencyCode");
		InputField _currencyCodeText = _currencyCode.GetComponent<InputField>();
		_currencyCodeText.text = "USD";
		
		GameObject _pgID = GameObject.Find("InputFieldPgID");
		InputField _pgIDText = _pgID.GetComponent<InputField>();
		_pgIDText.text = "1";

		GameObject _orderID = GameObject.Find("InputFieldOrderID");
		InputField _orderIDText = _orderID.GetComponent<InputField>();
		_orderIDText.text = "123456780";

		GameObject _price = GameObject.Find("InputFieldPrice");
		InputField _priceText = _price.GetComponent<InputField>();
		// Written with a dot so it parses under the invariant culture that Send uses.
		_priceText.text = "0.77";
	}

	void Update () {
	}

	public void Back()
	{
		Debug.Log("Back!");
		SceneManager.LoadScene("DradevoTrackerEvent");
	}

	/// <summary>
	/// Looks each field up by name again instead of keeping the references from Start.
	/// </summary>
	public void Send()
	{
		Debug.Log("Send!");
		GameObject _mainCategory = GameObject.Find("InputFieldMainCategory");
		InputField _mainCategoryText= _mainCategory.GetComponent<InputField>();

		GameObject _subCategory = GameObject.Find("InputFieldSubCategory");
		InputField _subCategoryText = _subCategory.GetComponent<InputField>();

		GameObject _productName = GameObject.Find("InputFieldProductName");
		InputField _productNameText = _productName.GetComponent<InputField>();

		GameObject _productCode = GameObject.Find("InputFieldProductCode");
		InputField _productCodeText = _productCode.GetComponent<InputField>();

		GameObject _currencyCode = GameObject.Find("InputFieldCurrencyCode");
		InputField _currencyCodeText = _currencyCode.GetComponent<InputField>();

		GameObject _pgID = GameObject.Find("InputFieldPgID");
		InputField _pgIDText = _pgID.GetComponent<InputField>();

		GameObject _orderID = GameObject.Find("InputFieldOrderID");
		InputField _orderIDText = _orderID.GetComponent<InputField>();

		GameObject _price = GameObject.Find("InputFieldPrice");
		InputField _priceText = _price.GetComponent<InputField>();

		// Throws FormatException on "" or "1a". The tracker call is then skipped.
		int _pgIDint =  System.Convert.ToInt32(_pgIDText.text);
		string _currencyCodeStr = _currencyCodeText.text;
		string _productCodeStr = _productCodeText.text;
		string _productNameStr = _productNameText.text;
		// The invariant culture reads "0.77" as 0.77 on any device locale. A locale that uses a
		// comma for decimals would not change the result.
		double _priceNum =  System.Convert.ToDouble(_priceText.text, System.Globalization.CultureInfo.InvariantCulture);
		string _orderIDStr =  _orderIDText.text;
		string _mainCategoryStr = _mainCategoryText.text;
		string _subCategoryStr = _subCategoryText.text;

		// Sends pg id, currency, product code, product name, price and order id in that order.
		DradevoTracker.TrackerEventPay(_pgIDint, _currencyCodeStr, _productCodeStr, _productNameStr, _priceNum, _orderIDStr, null, null);
	}
}
