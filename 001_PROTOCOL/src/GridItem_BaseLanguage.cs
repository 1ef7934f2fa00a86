/*
 * Shows a row of up to three language buttons for the language options dialog. BaseLanguageInfo
 * holds each slot's language code, where -1 means empty, and the text key for its label.
 * SetGridData stores the info and calls UpdateData, which shows or hides buttons and sets labels.
 * Update then marks the slot whose code matches the current language, and it also runs every
 * frame. A click passes that slot's code to OptionLanguageDlg if the dialog is open.
 */
using System;
using ValtaNix;
using UnityEngine;

public class BaseLanguageInfo
{
	public int _iIndex = -1;		// 이 인포가 들어있는 그리드아이템의 인덱스
	public int[] _iLanguageCode = new int[3];
	public bool[] _bSelected = new bool[3];

	public string[] _strBtnTextKey = new string[3];

	public BaseLanguageInfo()
	{
		for (int i = 0; i < 3; ++i)
		{
			// -1 marks an unused slot: UpdateData hides its button and Update skips it.
			_iLanguageCode[i] = -1;
			_bSelected[i] = false;
		}
	}
}

/// <summary>
/// GridItem Class
/// </summary>
public class GridItem_BaseLanguage : InfinityGridItem
{
	public enum Components
	{
		Button_Language_0 = 0,
		Button_item_Visibility_0,
		Label_item_0,
		Button_Language_1,
		Button_item_Visibility_1,
		Label_item_1,
		Button_Language_2,
		Button_item_Visibility_2,
		Label_item_2,
	}

    #region 변수
	private BaseLanguageInfo _info = null;
	
	private UIButton[] _btnLanguage = new UIButton[3];
	private UISprite[] _sprSelected = new UISprite[3];
	private UILabel[] _lblLanguage = new UILabel[3];
    #endregion

	/// <summary>
	/// Constructor
	/// </summary>
	public GridItem_BaseLanguage()
	{
	}

	#region override
	public override void BindControls()
	{
		base.BindControls();

		this.BindControl<Components>();
		
		for (int i = 0; i < 3; ++i)
		{
			// Each control is found by building its enum name from the index, e.g. i = 1 gives
			// "Button_Language_1". Enum.Parse throws if an enum entry is renamed away from this
			// pattern.
			_btnLanguage[i] = this.GetControl<UIButton>((Components)(Enum.Parse(typeof(Components), string.Format("Button_Language_{0}", i))));
			_sprSelected[i] = this.GetControl<UISprite>((Components)(Enum.Parse(typeof(Components), string.Format("Button_item_Visibility_{0}", i))));
			_lblLanguage[i] = this.GetControl<UILabel>((Components)(Enum.Parse(typeof(Components), string.Format("Label_item_{0}", i))));
		}
	}

	protected override void BindEvents()
	{
		base.BindEvents();

		BindEvent(GetControl<UIButton>(Components.Button_Language_0), Click_Language0);
		BindEvent(GetControl<UIButton>(Components.Button_Language_1), Click_Language1);
		BindEvent(GetControl<UIButton>(Components.Button_Language_2), Click_Language2);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as BaseLanguageInfo;

		UpdateData();
	}
	#endregion
	//매 프레임 업데이트
	public void Update()
	{
		// Used as the current code only when the Language singleton is null.
		short sLanguage = 2;
		if (null != NrTSingleton<Language>.Instance)
		{
			sLanguage = NrTSingleton<Language>.Instance.GetLanguageCode();
		}

		for (int i = 0; i < 3; ++i)
		{
			if (null == _sprSelected[i])
				continue;
			if (_info._iLanguageCode[i] < 0)
				continue;

			// The selection marker is only toggled when the slot's label also exists.
			if (null != _lblLanguage[i])
			{
				if (sLanguage == _info._iLanguageCode[i])
				{
					_sprSelected[i].gameObject.SetActive(true);
				}
				else
				{
					_sprSelected[i].gameObject.SetActive(false);
				}
			}
		}
	}

	private void Click_Language0()
	{
		SetLanguage(0);
	}

	private void Click_Language1()
	{
		SetLanguage(1);
	}

	private void Click_Language2()
	{
		SetLanguage(2);
	}

	public void UpdateData(bool bUpdate = false)
	{
		for (int i = 0; i < 3; ++i)
		{
			if (_info._iLanguageCode[i] < 0)
			{
				if (null != _btnLanguage[i])
				{
					_btnLanguage[i].gameObject.SetActive(false);
				}
			}
			else
			{
				if (null != _btnLanguage[i])
				{
					_btnLanguage[i].gameObject.SetActive(true);
				}

				if (null != _lblLanguage[i])
				{
					_lblLanguage[i].text = NTextManager.Instance.GetText(_info._strBtnTextKey[i]);
				}

				// Runs once per visible slot, and each run refreshes the markers of all three
				// slots.
				Update();
			}
		}
	}

	private void SetLanguage(int iIndex)
	{
		PublicSoundMethod.PlayClickCommon();

		// Without an open options dialog the click only plays its sound.
		OptionLanguageDlg optionDlg = UIFormManager.Instance.FindUIForm<OptionLanguageDlg>("OptionLanguageDlg");
		if (null == optionDlg)
			return;

		// 인덱스가 범위를 벗어날 경우 예외 처리
		if (iIndex < 0 || 3 <= iIndex)
			return;

		// A slot code of 0 is never passed to the dialog; other codes are narrowed to short.
		if (_info._iLanguageCode[iIndex] != 0)
		{
			optionDlg.SetLanguage((short)_info._iLanguageCode[iIndex]);
		}
	}
}
