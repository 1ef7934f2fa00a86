/*
 * Sets a label to localized text looked up by key, on Start and on each later enable. An empty key
 * takes the label's current text as the key. A result containing "noTextGroup" triggers a second
 * lookup with "FirstLoading". When the label belongs to a UIInput, the value setter fills that
 * input's default text instead.
 */
using UnityEngine;

public class UITextLocalize : MonoBehaviour
{
	/// <summary>
	/// Set the value of the text.
	/// </summary>
	public string value { set { if (!string.IsNullOrEmpty(value)) { UIWidget w = GetComponent<UIWidget>(); UILabel lbl = w as UILabel; if (lbl != null) { UIInput input = NGUITools.FindInParents<UIInput>(lbl.gameObject); if (input != null && input.label == lbl) { input.defaultText = value; } else { lbl.text = value; } }} } }
	/// <summary>
	/// External key overrides the localization value.
	/// </summary>

	public string key;

	/// <summary>
	/// Prevents OnEnable from localizing before Start, so the first activation does not run twice.
	/// </summary>
	bool _started = false;

	void OnEnable()
	{
		if (_started)
			OnLocalize();
	}

	void Start()
	{
		_started = true;
		OnLocalize();
	}

	void OnLocalize()
	{
		if (string.IsNullOrEmpty(key))
		{
			UILabel lbl = GetComponent<UILabel>();

			if (lbl != null)
				key = lbl.text;
		}

		if(!string.IsNullOrEmpty(key))
		{
			string result = ValtaNix.NTextManager.Instance.GetText(key);
			if (!string.IsNullOrEmpty(result) && result.Contains("noTextGroup"))
				this.value = ValtaNix.NTextManager.Instance.GetText("FirstLoading", key, string.Empty);
			else
				this.value = result;
		}
	}

	public void SetKey(string key)
	{
		this.key = key;
		OnLocalize();
	}
	/// <summary>
	/// Returns the existing component of type T, adding one only when none is present.
	/// </summary>
	public static T AddOrCreateComponent<T>(GameObject go) where T: Component
	{
		T component = go.GetComponent<T>();

		if (component==null)
			component = go.AddComponent<T>();

		return component;
	}
}
