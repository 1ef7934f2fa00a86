/*
 * Builds the options main screen: a user header with portrait, name and castle level, and a
 * scrolling grid of option buttons laid out in rows of four. Init prepares the grid's item
 * template and sends an option request to the server. SetOptionButtonList fills the grid, and
 * SetLordInfo fills the header. SetLordInfo runs again on each language change. The Click_
 * handlers open the push, system, language and account sub-dialogs and pass each one its starting
 * data. Closing the screen raises the static OnChangeLanguage event before the base close runs.
 */
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;

public class OptionMainDlg : UIForm
{
	public enum Components
	{
		Button_Return,
		Grid_List,
		Sprite_UserPortrait,
		Label_UserName,
		Label_CastleLevel,
		Label_AccountState,
		Texture_UserPortrait,
		END
	}

	/// <summary>
	/// The sprite and the texture share one portrait slot, and SetProfileImage keeps only one of
	/// them shown.
	/// </summary>
	private UISprite _sprUserPortrait;

	private UITexture _txUserPortrait;

	private UILabel _labelUserName;

	private UILabel _labelCastlLevel;

	private InfinityGrid _gridList;

	/// <summary>
	/// Backing list handed to the grid in Init; rows are later swapped through RemoveRange and
	/// InsertRange rather than by editing this list.
	/// </summary>
	private List<object> _objList = new List<object>();

	/// <summary>
	/// Static, so any subscriber hears every close of any instance, whether or not the language
	/// changed.
	/// </summary>
	public static event Action OnChangeLanguage;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		_sprUserPortrait = GetControl<UISprite>(Components.Sprite_UserPortrait);
		_txUserPortrait = GetControl<UITexture>(Components.Texture_UserPortrait);
		// The texture portrait starts hidden, so the sprite shows until a real profile texture
		// arrives.
		SetActive(Components.Texture_UserPortrait, false);
		_labelUserName = GetControl<UILabel>(Components.Label_UserName);
		_labelCastlLevel = GetControl<UILabel>(Components.Label_CastleLevel);
		_gridList = GetControl<InfinityGrid>(Components.Grid_List);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, Click_Return);
	}

	public override void Init()
	{
		base.Init();
		// The template object is renamed, given its row component and hidden before the grid uses
		// it to build its rows.
		_gridList._serializeInfo.item.name = "GridItem_OptionItem";
		_gridList._serializeInfo.item.AddComponent<GridItem_OptionMain>();
		_gridList._serializeInfo.item.SetActive(false);
		_gridList.Init(_objList, _gridList._serializeInfo.item);
		// Sent after the grid is ready.
		NrTSingleton<User>.Instance.SendGS_OPTION_GET_REQ();
	}

	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		if (OptionMainDlg.OnChangeLanguage != null)
		{
			OptionMainDlg.OnChangeLanguage();
		}
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
	}

	public override void OnLanguageChange()
	{
		base.OnLanguageChange();
		SetLordInfo();
	}

	private void Click_Push()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		OptionPushDlg optionPushDlg = UIFormManager.Instance.OpenUIForm<OptionPushDlg>("OptionPushDlg", "UI Root", true);
		if (null != optionPushDlg)
		{
			optionPushDlg.SetPushItemList();
		}
	}

	private void Click_System()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		UIFormManager.Instance.OpenUIForm<OptionSystemDlg>("OptionSystemDlg", "UI Root", true);
	}

	private void Click_Language()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		OptionLanguageDlg optionLanguageDlg = UIFormManager.Instance.OpenUIForm<OptionLanguageDlg>("OptionLanguageDlg", "UI Root", true);
		if (null != optionLanguageDlg)
		{
			// Packs languages two per row. With three entries, row 0 gets codes [0,1] and row 1
			// gets [2,-1]. The -1 marks an empty second slot.
			List<object> rowList = new List<object>();
			int rowIndex = 0;
			for (int i = 0; i < NrTSingleton<Language>.Instance.AutoTranslationList.Count; i++)
			{
				// Even indices open a new row, and every row after the first advances rowIndex.
				int slotIndex = i % 2;
				if (slotIndex == 0)
				{
					if (i != 0)
					{
						rowIndex++;
					}
					TranslationLanguageInfo translationLanguageInfo = new TranslationLanguageInfo();
					translationLanguageInfo._iIndex = rowIndex;
					rowList.Add(translationLanguageInfo);
					translationLanguageInfo._iLanguageCode[0] = (translationLanguageInfo._iLanguageCode[1] = -1);
				}
				TranslationLanguageInfo rowInfo = rowList[rowIndex] as TranslationLanguageInfo;
				if (rowInfo != null)
				{
					// The language code stored is the list position i itself.
					rowInfo._iLanguageCode[slotIndex] = i;
					rowInfo._bTranslation[slotIndex] = NrTSingleton<Language>.Instance.AutoTranslationList[i];
				}
			}
			optionLanguageDlg.SetBaseLanguageItem();
			optionLanguageDlg.SetTranslationItem(rowList);
		}
	}

	private void Click_Account()
	{
		OptionAccountDlg optionAccountDlg = UIFormManager.Instance.OpenUIForm<OptionAccountDlg>("OptionAccountDlg", "UI Root", true);
		if (null != optionAccountDlg)
		{
			optionAccountDlg.SetLordInfo();
			optionAccountDlg.SetAccountMenuList();
		}
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
	}

	private void Click_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	public void SetOptionButtonList()
	{
		// Clears all existing rows first, so repeated calls rebuild the list instead of appending
		// to it.
		_gridList.RemoveRange(0, _gridList._dataManager._TotalDataCount);
		List<object> rowList = new List<object>();
		int firstType = 1;
		int endType = 10;
		int rowIndex = 0;
		int skippedCount = 0;
		// Button types 1 to 9, four per row. Types that are skipped raise skippedCount, which pulls the
		// following types back so rows stay packed.
		for (int i = firstType; i < endType; i++)
		{
			OptionMainInfo.OptionButtonType optionButtonType = (OptionMainInfo.OptionButtonType)i;
			// The slot is computed before the skip tests, but skipped types continue before using
			// it. With China rules and the version skip, types 1,3,4,6 fill row 0 and type 7 lands
			// at (7-1-2)%4=0, opening row 1.
			int slotIndex = (i - firstType - skippedCount) % 4;
			if (VersionChecker.IsMajorVersionOver || VersionChecker.IsAppVersionOver)
			{
				if (i == 5)
				{
					skippedCount++;
					continue;
				}
			}
			if (User.IsChina() && i == 2)
			{
				skippedCount++;
				continue;
			}
			if (slotIndex == 0)
			{
				// The first kept type reuses row 0; any later slot-0 type opens a new row.
				if (rowList.Count != 0)
				{
					rowIndex++;
				}
				OptionMainInfo optionMainInfo = new OptionMainInfo();
				optionMainInfo._iIndex = rowIndex;
				rowList.Add(optionMainInfo);
			}
			OptionMainInfo rowInfo = rowList[rowIndex] as OptionMainInfo;
			if (rowInfo != null)
			{
				rowInfo._eOptionType[slotIndex] = optionButtonType;
			}
		}
		_gridList.InsertRange(0, rowList);
	}

	public void SetLordInfo()
	{
		Character.Lord lord = NrTSingleton<User>.Instance.LORD;
		if (lord == null)
		{
			return;
		}
		UserProfile.ProfileImageManager profileImageManager = new UserProfile.ProfileImageManager();
		// The portrait is set inside the callback, which may run after the name and level below
		// are written.
		profileImageManager.GetMyProfileImage(delegate(UserProfile.ProfileImage image)
		{
			Texture2D tex = null;
			// An imageID of 0 keeps tex null, so SetProfileImage falls back to the named sprite.
			if (image.imageID != 0)
			{
				tex = image.profileTexutre;
			}
			string imageName = UserProfile.Common.GetSmallImageName2(image.imageID);
			SetProfileImage(tex, imageName);
		});
		_labelUserName.text = lord.GetName();
		int buildLevelFromKind = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1);
		// Only the castle-level label is null-checked; the name label above is written
		// unconditionally.
		if (null != _labelCastlLevel)
		{
			_labelCastlLevel.text = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_CASTLE_LEVEL_FORMAT"), buildLevelFromKind);
		}
	}

	public void SetProfileImage(Texture2D tex, string iamgeName)
	{
		if (tex != null)
		{
			_txUserPortrait.mainTexture = tex;
			SetActive(Components.Texture_UserPortrait, true);
			SetActive(Components.Sprite_UserPortrait, false);
		}
		else
		{
			_sprUserPortrait.spriteName = iamgeName;
			SetActive(Components.Texture_UserPortrait, false);
			SetActive(Components.Sprite_UserPortrait, true);
		}
	}
}
