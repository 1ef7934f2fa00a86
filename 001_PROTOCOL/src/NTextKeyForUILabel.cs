using ValtaNix;

/// <summary>
/// Keeps the label of its object showing a text table key: setting Key shows that key's text in the
/// present language, also each time the object is enabled again.
/// </summary>
public class NTextKeyForUILabel : UnityEngine.MonoBehaviour
{
	private string _key = string.Empty;

	public string Key
	{
		get { return _key; }
		set
		{
			_key = value;
			ShowText();
		}
	}

	void OnEnable()
	{
		ShowText();
	}

	private void ShowText()
	{
		if (string.IsNullOrEmpty(_key))
			return;

		UILabel label = GetComponent<UILabel>();
		if (label != null)
			label.text = NTextManager.Instance.GetText(_key);
	}
}
