/*
 * Language options dialog. Init sets up the grid of base-language buttons and records the current
 * language code in _eCurLanguage. SetLanguage changes _eCurLanguage and applies it with both
 * Language flags false. Close calls SaveLanguageOption, which raises the static OnChangeLanguage
 * event and applies _eCurLanguage again with both flags true. SetBaseLanguageItem rebuilds the
 * grid, with the current language first and three languages per row.
 */
using UnityEngine;
using System.Collections.Generic;
using Datas;
using ValtaNix;

using ScrollGrid;

public class OptionLanguageDlg : UIForm
{
	public enum Components
	{
		Button_Return,
		
		Button_Translation,
		Label_Translation,		
		Label_Explanation,
		
		Label_All,
		Button_All,
		Slider_All,

		Infinity_Grid_Script_Country,

		Infinity_Grid_Script,
		
		Language_Tab,
		
		END,
	}
	
	/// <summary>
	/// Static event raised on every close through SaveLanguageOption, whether or not the language
	/// changed.
	/// </summary>
	public static event System.Action OnChangeLanguage;
	
	private ScrollGrid.InfinityGrid	_gridBaseLanguage;
	
	private List<object> 			_baseLanguageList 		= new List<object>();
	
	/// <summary>
	/// Set from Language in Init and by SetLanguage; this is the value applied on close.
	/// </summary>
	private short					_eCurLanguage			= 0;			// 원본 언어
	
	private bool					_bAllTranslation		= false;		// 전체번역
	
	public bool IsAllTranslation
	{
		get
		{
			return _bAllTranslation;
		}
	}
	
	public OptionLanguageDlg(){}
	
	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();
		
		_gridBaseLanguage = GetControl<InfinityGrid>(Components.Infinity_Grid_Script_Country);
	}
	
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		
		this.BindEvent<UIButton>(Components.Button_Return, Click_Return);
		this.BindEvent<UIButton>(Components.Button_All, Click_AllTrans);
		
		UIButton kAll = GetControl<UIButton>(Components.Button_All);
		if(null != kAll)
			kAll.option = UIButton.ButtonOptions.None;
	}
	
	public override void Init()
	{
		base.Init();
		
		_gridBaseLanguage._serializeInfo.item.name = "GridItem_BaseLanguageInfo";
		_gridBaseLanguage._serializeInfo.item.AddComponent<GridItem_BaseLanguage>();
		_gridBaseLanguage._serializeInfo.item.SetActive(false);
		_gridBaseLanguage.Init(_baseLanguageList, _gridBaseLanguage._serializeInfo.item);
		
		_eCurLanguage = NrTSingleton<Language>.Instance.GetLanguageCode();
	}
	
	public override void Open()
	{
		base.Open ();
		SetActive(Components.Language_Tab, false);
	}
	
	public override void Close()
	{
		// Saving runs first, so every close that goes through this override, including
		// Click_Return, applies the language.
		SaveLanguageOption();
		base.Close();
	}
	
	public void SaveLanguageOption()
	{
		if (null != OnChangeLanguage)
		{
			OnChangeLanguage();
		}

		NrTSingleton<Language>.Instance.SetLanguage(_eCurLanguage, true, true);
	}
	
	public override void Close_End()
	{
		base.Close_End();
	}	

	public override void CloseProcess()
	{
		base.CloseProcess();
	}
	
	public void SetBaseLanguageItem()
	{
		_gridBaseLanguage.RemoveRange(0, _gridBaseLanguage._dataManager._TotalDataCount);
		
		List<LanguageInfoData> _listLanguageInfo = new List<LanguageInfoData>();
		for(int i=0;i<LanguageInfo.Length;i++)
		{
			_listLanguageInfo.Add(LanguageInfo.Get(i));
		}		
		
		// Orders the current language first and all others by Sequence. Entries with equal Kind
		// compare as equal.
		_listLanguageInfo.Sort((left, right) => {
			
			if(left.Kind == right.Kind)
				return 0;
			
			if(left.Kind == NrTSingleton<Language>.Instance.GetLanguageCode())
				return -1;
			
			else if(right.Kind == NrTSingleton<Language>.Instance.GetLanguageCode())
				return 1;
			
			else
				return left.Sequence.CompareTo(right.Sequence);
		});
		
		List<object> _listItem = new List<object>();
		
		int iGroupIndex = 0;
		int iPrevCount = 0;
		
		// Null entries and entries with Use 0 are skipped. Each row holds three slots, and slot =
		// count % 3 starts a new row at 0. Five usable languages give row 0 with slots 0-2 and row
		// 1 with slots 0-1, leaving row 1's third slot unset.
		foreach(var ele in _listLanguageInfo)
		{
			if(ele == null)
				continue;
			
			if(ele.Use == 0)
				continue;

			int iGridCnt = iPrevCount % 3;

			if(iGridCnt == 0)
			{
				//이전카운션 + 1
				if(iPrevCount != 0)
					iGroupIndex++;

				BaseLanguageInfo language = new BaseLanguageInfo();
				language._iIndex = iGroupIndex;
				_listItem.Add(language);
			}

			// iGroupIndex always points at the row most recently added, since rows are appended in
			// order.
			BaseLanguageInfo data = _listItem[iGroupIndex] as BaseLanguageInfo;
			if(data != null)
			{
				data._iLanguageCode[iGridCnt] = ele.Kind;
				data._strBtnTextKey[iGridCnt] = ele.Type;
			}

			iPrevCount++;
		}
		
		_gridBaseLanguage.InsertRange (0, _listItem);
	}
	
	public void SetTranslationItem(List<object> _listObj)
	{
		SetLanguage(_eCurLanguage);
		CheckAllTrans();
	}
	
	public TranslationLanguageInfo GetTranslationInfoByIndex(int iIndex)
	{		
		return null;
	}
	
	public void CheckAllTrans(bool bAni = false)
	{

	}
	
	void Click_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
	
	private void Click_AllTrans()
	{

	}
	
	private void UpdateGridItem()
	{
		
	}
	
	public void SetLanguage(short languageCode)
	{
		_eCurLanguage = languageCode;
		CheckAllTrans();
		// Applies with both flags false, unlike the true, true call made on close.
		NrTSingleton<Language>.Instance.SetLanguage(_eCurLanguage, false, false);
	}
}
