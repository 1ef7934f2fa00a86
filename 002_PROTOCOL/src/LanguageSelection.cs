/*
 * Fills the required popup list with Localization.knownLanguages on Awake and selects the current
 * language; from Start on, each change of the popup's value is written back to
 * Localization.language.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Language Selection"), RequireComponent(typeof(UIPopupList))]
public class LanguageSelection : MonoBehaviour
{
	public LanguageSelection()
	{
	}

	private void Awake()
	{
		this.mList = base.GetComponent<UIPopupList>();
		this.Refresh();
	}

	private void Start()
	{
		EventDelegate.Add(this.mList.onChange, delegate()
		{
			Localization.language = UIPopupList.current.value;
		});
	}

	public void Refresh()
	{
		if (this.mList != null && Localization.knownLanguages != null)
		{
			// Clearing first keeps a repeated Refresh from listing any language twice.
			this.mList.Clear();
			int i = 0;
			int languageCount = Localization.knownLanguages.Length;
			while (i < languageCount)
			{
				this.mList.items.Add(Localization.knownLanguages[i]);
				i++;
			}
			this.mList.value = Localization.language;
		}
	}

	private UIPopupList mList;
}
